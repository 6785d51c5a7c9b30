using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace InstrumentStatus
{
	/// <summary>
	/// What the instrument reports about itself (status.iss): one "Name=Value" line per field,
	/// named as the fields below. Unknown names are skipped and missing ones stay empty.
	/// Dates are yyyy-MM-dd.
	/// </summary>
	public class Status
	{
		public string SerialNo = "";
		public string InstrumentName = "";
		public string RunTime = "";
		public string Clock = "";
		public string LampType = "";
		public string FirmwareVersion = "";
		public string DatalogCapacity = "";
		public string DatalogSize = "";
		public string HandSSize = "";
		public string FileSystemCapacity = "";
		public string FileSystemFree = "";
		public string FactCalDate = "";
		public string FactCalAt0Low = "";
		public string FactCalAt0High = "";
		public string FactCalAt100Low = "";
		public string FactCalAt100High = "";
		public string FactCalAt5000 = "";
		public string FactCalSpan1 = "";
		public string FactCalSpan2 = "";
		public string UserCalDate = "";
		public string UserCalAt0Low = "";
		public string UserCalAt0High = "";
		public string UserCalAtSpan1Low = "";
		public string UserCalAtSpan1High = "";
		public string UserCalAtSpan2 = "";
		public string UserCalTemp = "";
		public string UserCalRH = "";
		public string UserCalPressure = "";
		public string UserCalGas = "";
		public string UserCalSpan1 = "";
		public string UserCalSpan2 = "";
		public string SelectCalDate = "";
		public string SelectCalGas = "";
		public string SelectCalSpan1 = "";
		public string SelectCalAt0 = "";
		public string SelectCalAtSpan1 = "";
		public string SelectCalAt0Low = "";
		public string SelectCalAtSpan1Low = "";

		/// <summary>
		/// Set while the instrument's own setup lock is on: the views then allow no change.
		/// </summary>
		public bool InhibitSetup;

		/// <summary>
		/// The oldest program version that can handle this instrument.
		/// </summary>
		public Version NeededPCVersion = new Version(0, 0);

		/// <summary>
		/// Sets the fields named in the text (Windows-1252 bytes), leaving the others as they are.
		/// </summary>
		public void Parse(byte[] data)
		{
			StringReader sr = new StringReader(Encoding.GetEncoding(1252).GetString(data));
			string line;
			while ((line = sr.ReadLine()) != null)
			{
				int eq = line.IndexOf('=');
				if (eq <= 0)
				{
					continue;
				}
				string name = line.Substring(0, eq).Trim();
				string value = line.Substring(eq + 1).Trim();
				if (name == "InhibitSetup")
				{
					InhibitSetup = (value == "1") || value.Equals("true", StringComparison.OrdinalIgnoreCase);
				}
				else if (name == "NeededPCVersion")
				{
					NeededPCVersion = new Version(value);
				}
				else
				{
					FieldInfo field = typeof(Status).GetField(name);
					if ((field != null) && (field.FieldType == typeof(string)))
					{
						field.SetValue(this, value);
					}
				}
			}
		}

		/// <summary>
		/// The later of the factory and user calibration dates; MinValue when neither is known.
		/// </summary>
		public DateTime LastCalDate()
		{
			DateTime last = DateTime.MinValue;
			foreach (string text in new string[] { FactCalDate, UserCalDate })
			{
				DateTime date;
				if (DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date) && (date > last))
				{
					last = date;
				}
			}
			return last;
		}
	}
}
