/*
 * Builds health and safety records from ASCII text through DecodeBlob, then checks the decoded
 * values as ToDisplayString and Export show them. It also checks that a record refused while
 * decoding shows only the not-valid text and exports nothing.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Tiger.Tests
{
	public class HandSTests
	{
		private static HandS Decode(string text)
		{
			HandS record = new HandS();
			record.DecodeBlob(Encoding.ASCII.GetBytes(text));
			return record;
		}

		[Fact]
		public void Version3RecordIsShownAndExported()
		{
			// Times go into the text in DateTime's default format, so the export check below can
			// compare against the same format of the maximum's time.
			DateTime start = new DateTime(2026, 3, 2, 9, 0, 0);
			DateTime end = start.AddHours(8);
			// The first time and values pair after the columns line holds the final STEL and TWA
			// (12.5 and 4.25). The second pair holds the maximum STEL (30.5) and its time.
			HandS record = Decode(
				"HAND,3,Zone A," + start + ",80,50.5,25,900,28800\r\n" +
				"Toluene\r\n" +
				"Units,ppm\r\n" +
				"Tiger\r\n" +
				"Columns,STEL,TWA\r\n" +
				end + "\r\n" +
				"12.5,4.25\r\n" +
				start.AddHours(2) + "\r\n" +
				"30.5,2\r\n");

			Assert.True(record.IsValid());
			string shown = record.ToDisplayString();
			Assert.Contains(Language.Gas + ": Toluene", shown);
			// The header's 900 and 28800 appear as 15 minutes (900 / 60) and 8 hours (28800 /
			// 3600).
			Assert.Contains(Language.STEL_Time + ": 15 " + Language.minutes, shown);
			Assert.Contains(Language.TWA_Time + ": 8 " + Language.hours, shown);
			Assert.Contains(Language.Maximum_STEL_value + ": 30.5 ppm", shown);
			Assert.Contains(Language.Final_STEL_value + ": 12.5 ppm", shown);

			MemoryStream ms = new MemoryStream();
			StreamWriter sw = new StreamWriter(ms);
			record.Export(sw);
			sw.Flush();
			string csv = Encoding.UTF8.GetString(ms.ToArray());
			Assert.Contains(Language.Zone + ",Zone A", csv);
			Assert.Contains(Language.TWA_value + ",4.25", csv);
			Assert.Contains(Language.Maximum_STEL_Time + "," + start.AddHours(2), csv);
		}

		[Fact]
		public void MalformedRecordIsRefused()
		{
			string shownError = null;
			// Message boxes are routed to this delegate so the error text can be captured. The
			// finally block clears it so no later test inherits it.
			CubMessageBox.Answer = (text, caption, buttons) => { shownError = text; return DialogResult.OK; };
			try
			{
				HandS record = Decode("HAND,4,Zone A,01/01/2026 00:00:00,80,50,25\r\nToluene\r\n");
				Assert.False(record.IsValid());
				Assert.Equal(Language.Health_and_Safety_data_not_valid, record.ToDisplayString());
				Assert.Contains("version", shownError);
				// Neither it, nor one failing after its type line, nor one never decoded exports anything.
				HandS late = Decode("HAND,2,Zone A,01/01/2026 00:00:00,80,50,25\r\nToluene\r\nUnits,ppm\r\nTiger\r\nColumns,STEL\r\n");
				foreach (HandS invalid in new[] { record, late, new HandS() })
				{
					MemoryStream ms = new MemoryStream();
					StreamWriter sw = new StreamWriter(ms);
					invalid.Export(sw);
					sw.Flush();
					// An empty stream after the flush means Export wrote nothing at all, not even
					// a header.
					Assert.Equal(0, ms.Length);
				}
			}
			finally
			{
				CubMessageBox.Answer = null;
			}
		}
	}
}
