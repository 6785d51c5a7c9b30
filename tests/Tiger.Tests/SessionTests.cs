/*
 * Splits datalog and health and safety log text into sessions with Session.GetSessions and
 * HandSSession.GetSessions, then checks row parsing, GetRowValue and GetRowTime. It also exports
 * several sessions into one workbook and reads that workbook back with EPPlus. The two constant
 * logs are shared data: Datalog holds a full session, an empty one and a single-shot TigerSelect
 * session, and HandSLog holds a session with two rows and one with only a header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using OfficeOpenXml;
using Xunit;

namespace Tiger.Tests
{
	public class SessionTests
	{
		/// <summary>
		/// Text before the first Session line is skipped. Session 8 has no rows, and session 9 ends
		/// with Final value, STEL and Total lines after its readings.
		/// </summary>
		internal const string Datalog =
			"ignored line before the first session\r\n" +
			"Session,4,7,Warehouse,2026-03-02 09:00:00,60,50,25,2,Maximum,,\r\n" +
			"Isobutylene\r\nUnits,ppm\r\nTiger\r\n" +
			"Calibration,User,2026-01-10,,,2026-08-20\r\n" +
			"Columns,Date Time,Reading,ADC,mV\r\n" +
			"2026-03-02 09:00:00,5.0,1350,170\r\n" +
			"2026-03-02 09:01:00,62.5,2900,400\r\n" +
			"2026-03-02 09:02:00,,1300,160\r\n" +
			"2026-03-02 09:03:00,30.2,2200,300\r\n" +
			"Session,4,8,Yard,2026-03-03 10:00:00,10,50,25\r\n" +
			"Isobutylene\r\nUnits,ppm\r\nTiger\r\n" +
			"Columns,Date Time,Reading\r\n" +
			"Session,2,9,Tank,2026-03-04 14:30:00,-1,100,50,2,Single,,\r\n" +
			"Toluene\r\nUnits,ppm\r\nTigerSelect,Tube\r\n" +
			"Columns,Date Time,Reading\r\n" +
			"2026-03-04 14:30:00,12.4\r\n" +
			"2026-03-04 14:33:00,> 200\r\n" +
			"Final value,2026-03-04 14:40:00,16.3\r\n" +
			"STEL,14.9\r\n" +
			"Total,15.0\r\n";

		/// <summary>
		/// The second HANDLOG line has only four fields and no rows, so it decodes as an invalid
		/// session.
		/// </summary>
		internal const string HandSLog =
			"HANDLOG,1,1,Paint shop,2026-03-02 08:00:00,100,50,900,28800\r\n" +
			"Toluene\r\nUnits,ppm\r\nColumns,Date Time,STEL,TWA\r\n" +
			"2026-03-02 08:00:00,1.50,0.1\r\n" +
			"2026-03-02 08:00:01,2.25,0.2\r\n" +
			"HANDLOG,1,2,Stores\r\n";

		[Fact]
		public void LogIsSplitIntoSessionsAndRows()
		{
			List<Session> sessions = Session.GetSessions(Datalog, false);

			Assert.Equal(new[] { "7", "8", "9" }, sessions.ConvertAll(s => s.sessionNo));
			// index is each session's position in the list: 0, 1 and 2.
			Assert.Equal(new[] { 0, 1, 2 }, sessions.ConvertAll(s => s.index));
			Session first = sessions[0];
			Assert.True(first.valid);
			// The row with an empty reading still counts, so there are 4 rows. The minimum and
			// maximum (5.0 and 62.5) come only from readings that are present.
			Assert.Equal(4, first.Data.Rows.Count);
			Assert.Equal("1350", first.Data.Rows[0]["ADC"]);
			Assert.Equal(5.0, first.minReading);
			Assert.Equal(62.5, first.maxReading);
			Assert.Equal("62.5", first.maxReadingAsString);
			// EndTime is the time of the last reading row.
			Assert.Equal(new DateTime(2026, 3, 2, 9, 3, 0), first.EndTime);
			Assert.Equal(new DateTime(2026, 8, 20), first.CalDueDate);
			Assert.Equal(DateTime.MinValue, first.SelectDate);
			Assert.False(sessions[1].valid);
			Assert.Empty(sessions[1].Data.Rows);
			Session select = sessions[2];
			Assert.True(select.isTigerSelect && select.isTubeFitted && select.isSingleShot);
			Assert.Equal("14.9", select.Stel);
			Assert.Equal("> 200", select.Data.Rows[1][1]);
			// Passing true leaves out session 8, the invalid one.
			Assert.Equal(new[] { "7", "9" }, Session.GetSessions(Datalog, true).ConvertAll(s => s.sessionNo));

			List<HandSSession> hands = HandSSession.GetSessions(HandSLog, false);
			Assert.Equal(2, hands.Count);
			Assert.True(hands[0].valid);
			Assert.Equal(2, hands[0].Data.Rows.Count);
			Assert.Equal("2.25", hands[0].FinalSTEL);
			Assert.Equal(100, hands[0].STELAlarm);
			// Min and max span both value columns: 0.1 is row 1's TWA and 2.25 is row 2's STEL.
			Assert.Equal(0.1f, hands[0].minReading);
			Assert.Equal(2.25, hands[0].maxReading);
			Assert.False(hands[1].valid);
		}

		[Fact]
		public void RowTimesAndValuesFollowTheChartRules()
		{
			Session first = Session.GetSessions(Datalog, false)[0];
			// The second argument is the row. For this session both 0 and 1 as the first argument
			// give row 1's reading, while an empty reading (row 2) or a row past the end (row 4)
			// gives NaN.
			Assert.Equal(62.5f, first.GetRowValue(0, 1));
			Assert.Equal(62.5f, first.GetRowValue(1, 1));
			Assert.True(float.IsNaN(first.GetRowValue(0, 2)));
			Assert.True(float.IsNaN(first.GetRowValue(0, 4)));

			Session select = Session.GetSessions(Datalog, false)[2];
			Assert.Equal(new[] { "Final value", "Total" }, new[] { select.Data.Rows[2][0], select.Data.Rows[3][0] });
			// A text reading such as "> 200" and the Final value and Total rows all give NaN.
			Assert.True(float.IsNaN(select.GetRowValue(0, 1)));
			Assert.True(float.IsNaN(select.GetRowValue(0, 2)));
			Assert.True(float.IsNaN(select.GetRowValue(0, 3)));
			// The Final value row's reading is stored as a double, not as text.
			Assert.Equal(16.3, select.Data.Rows[2]["Reading"]);
			Assert.Equal(new DateTime(2026, 3, 4, 14, 40, 0), select.GetRowTime(2));
			// The Total row has no time of its own, so it reports EndTime, which is the last
			// ordinary row's time and not the final value's. The maximum, 12.4, ignores both ">
			// 200" and the final value.
			Assert.Equal(select.EndTime, select.GetRowTime(3));
			Assert.Equal(new DateTime(2026, 3, 4, 14, 33, 0), select.EndTime);
			Assert.Equal(12.4f, select.maxReading);

			HandSSession hands = HandSSession.GetSessions(HandSLog, false)[0];
			Assert.Equal(1.5f, hands.GetRowValue(0, 0));
			Assert.Equal(0.2f, hands.GetRowValue(1, 1));
			// For the H&S session the first argument selects the STEL (0) or TWA (1) column; row 2
			// is past the end and gives NaN.
			Assert.True(float.IsNaN(hands.GetRowValue(2, 1)));
		}
	
		[Fact]
		public void SessionsExportToOneWorkbook()
		{
			// A unique temporary path, deleted in finally whether or not the asserts pass.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
			List<Session> sessions = Session.GetSessions(Datalog, false);
			try
			{
				// Four exports go into the same file: session 9, then 7, then 9 again, then the
				// first H&S session.
				Assert.True(sessions[2].ExportExcel(file, new Instrument(), false));
				Assert.True(sessions[0].ExportExcel(file, new Instrument(), false));
				Assert.True(sessions[2].ExportExcel(file, new Instrument(), true));
				Assert.True(HandSSession.GetSessions(HandSLog, false)[0].ExportExcel(file, new Instrument(), true));
				using (ExcelPackage package = new ExcelPackage(new FileInfo(file)))
				{
					ExcelWorksheets sheets = package.Workbook.Worksheets;
					// Sheets are indexed from 1 here. Three sheets result, in the order 7, 9, 1:
					// repeating session 9 adds no second sheet, and the order does not follow the
					// calls.
					Assert.Equal(new[] { "Session 7", "Session 9", "Session 1" }, new[] { sheets[1].Name, sheets[2].Name, sheets[3].Name });
					ExcelWorksheet ws = sheets[1];
					// Row 13 is the header: date, time and the units as the reading column's
					// title. The ADC and mV columns are not exported.
					Assert.Equal(new object[] { "Date", "Time", "ppm", null }, new[] { ws.Cells[13, 1].Value, ws.Cells[13, 2].Value, ws.Cells[13, 3].Value, ws.Cells[13, 4].Value });
					// Date and time sit in separate cells; adding the time cell as a fraction of a
					// day to the date gives back row 1's time.
					Assert.Equal(new DateTime(2026, 3, 2, 9, 1, 0), ws.Cells[15, 1].GetValue<DateTime>().AddDays(ws.Cells[15, 2].GetValue<double>()));
					Assert.Equal(62.5, ws.Cells[15, 3].Value);
					// The row with an empty reading is written as an empty string.
					Assert.Equal("", ws.Cells[16, 3].Value);
					// On session 9's sheet, the third data row starts with the Final value label.
					Assert.Equal("Final value", sheets[2].Cells[16, 1].Value);
					// On the H&S sheet, the second row's STEL and TWA are written as numbers.
					Assert.Equal(2.25, sheets[3].Cells[15, 3].Value);
					Assert.Equal(0.2, sheets[3].Cells[15, 4].Value);
				}
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
