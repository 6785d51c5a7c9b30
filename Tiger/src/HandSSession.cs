using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;

namespace Tiger
{
	/// <summary>
	/// One health-and-safety (HandS) log session. The HandS log is a run of blocks in the family of
	/// the HandS record:
	/// <code>
	/// HANDLOG,version,session no,zone,start,STEL alarm,TWA alarm[,STEL s,TWA s]
	/// gas name
	/// Units,units
	/// Columns,Date Time,STEL,TWA
	/// time,STEL,TWA   (one line a second)
	/// </code>
	/// </summary>
	public class HandSSession : ISession
	{
		public const string Marker = "HANDLOG,";

		public int index { get; set; }
		public string sessionNo { get; set; } = "";
		public string zoneName { get; set; } = "";
		public DateTime startTime { get; set; } = DateTime.MinValue;
		public DateTime EndTime { get; set; } = DateTime.MinValue;
		public string gases { get; set; } = "";
		public string GasUOM { get; set; } = "";
		public double STELAlarm { get; set; }
		public double TWAAlarm { get; set; }
		public string FinalSTEL { get; set; } = "";
		public string FinalTWA { get; set; } = "";
		public DataTable Data { get; set; } = new DataTable();
		public bool valid { get; set; }
		public double minReading { get; set; }
		public double maxReading { get; set; }

		/// <summary>
		/// The log holds a reading a second.
		/// </summary>
		public int interval
		{
			get { return 1; }
		}

		/// <summary>
		/// Splits the HandS log text into sessions, numbered by index in the order they come. With
		/// validOnly false every block is kept, an empty or unreadable one with valid false.
		/// </summary>
		public static List<HandSSession> GetSessions(string text, bool validOnly)
		{
			List<HandSSession> sessions = new List<HandSSession>();
			foreach (List<string> block in Session.SplitBlocks(text, Marker))
			{
				HandSSession s = new HandSSession();
				s.Parse(block);
				if (s.valid || !validOnly)
				{
					s.index = sessions.Count;
					sessions.Add(s);
				}
			}
			return sessions;
		}

		private void Parse(List<string> lines)
		{
			Data = new DataTable();
			Data.Columns.Add("Date Time", typeof(string));
			Data.Columns.Add("STEL", typeof(double));
			Data.Columns.Add("TWA", typeof(double));
			Data.Columns.Add("DateTime", typeof(DateTime));
			try
			{
				string[] h = lines[0].Split(',');
				if (h.Length < 7)
				{
					throw new Exception("Insufficient columns " + lines[0]);
				}
				sessionNo = h[2];
				zoneName = h[3];
				startTime = DateTime.Parse(h[4]);
				EndTime = startTime;
				STELAlarm = Session.ParseNumber(h[5]);
				TWAAlarm = Session.ParseNumber(h[6]);

				for (int i = 1; i < lines.Count; i++)
				{
					string[] p = lines[i].Split(',');
					if (i == 1)
					{
						gases = lines[i];
					}
					else if (i == 2)
					{
						if (p.Length < 2 || p[0] != "Units")
						{
							throw new Exception("Incorrect units line " + lines[i]);
						}
						GasUOM = p[1];
					}
					else if (i == 3)
					{
						if (p.Length < 3 || p[0] != "Columns")
						{
							throw new Exception("Incorrect columns line " + lines[i]);
						}
					}
					else
					{
						AddRow(DateTime.Parse(p[0]), p[1], p[2]);
					}
				}
				valid = _readings > 0;
			}
			catch (Exception ex)
			{
				log.Error("HandS session " + sessionNo + " not valid", ex);
				valid = false;
			}
		}

		private void AddRow(DateTime time, string stel, string twa)
		{
			double s = Session.ParseNumber(stel);
			double t = Session.ParseNumber(twa);
			DataRow r = Data.NewRow();
			r[0] = time.ToString();
			r["STEL"] = s;
			r["TWA"] = t;
			r["DateTime"] = time;
			// The range is kept at the chart's float precision, as for Session.
			foreach (double d in new double[] { (float)s, (float)t })
			{
				if (!double.IsNaN(d) && (_readings == 0 || d > maxReading))
				{
					maxReading = d;
				}
				if (!double.IsNaN(d) && (_readings == 0 || d < minReading))
				{
					minReading = d;
				}
				if (!double.IsNaN(d))
				{
					_readings++;
				}
			}
			Data.Rows.Add(r);
			EndTime = time;
			FinalSTEL = stel.Trim();
			FinalTWA = twa.Trim();
		}

		private int _readings;

		public DateTime GetRowTime(int row)
		{
			if (row < 0 || row >= Data.Rows.Count)
			{
				return EndTime;
			}
			return (DateTime)Data.Rows[row]["DateTime"];
		}

		/// <summary>
		/// Column 0 gives the STEL, column 1 the TWA.
		/// </summary>
		public float GetRowValue(int column, int row)
		{
			if (row < 0 || row >= Data.Rows.Count || column < 0 || column > 1)
			{
				return float.NaN;
			}
			return (float)(double)Data.Rows[row][column == 0 ? "STEL" : "TWA"];
		}

		/// <summary>
		/// The header lines of the CSV and Excel exports, as label and values.
		/// </summary>
		private List<string[]> Header()
		{
			List<string[]> header = new List<string[]>();
			header.Add(new string[] { Language.CSV_Session_Number, sessionNo });
			header.Add(new string[] { Language.CSV_Zone, zoneName });
			header.Add(new string[] { Language.Gas, gases.Trim() });
			header.Add(new string[] { Language.Units, GasUOM });
			header.Add(new string[] { Language.STEL_Alarm, STELAlarm.ToString(), GasUOM });
			header.Add(new string[] { Language.TWA_Alarm, TWAAlarm.ToString(), GasUOM });
			header.Add(new string[] { Language.LogStart, startTime.ToString() });
			header.Add(new string[] { Language.LogEnd, EndTime.ToString() });
			header.Add(new string[] { Language.Final_STEL_value, FinalSTEL, GasUOM });
			header.Add(new string[] { Language.FinalTWAValue, FinalTWA, GasUOM });
			return header;
		}

		/// <summary>
		/// Writes the session after the serial line that the caller wrote: the header, then one
		/// line a reading, separated by the culture's list separator.
		/// </summary>
		public void ExportCSV(StreamWriter sw, Instrument instrument)
		{
			string sep = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
			foreach (string[] line in Header())
			{
				sw.WriteLine(string.Join(sep, Array.ConvertAll(line, v => Quote(v, sep))));
			}
			sw.WriteLine(string.Join(sep, new string[] { "Date", "Time", "STEL", "TWA" }));
			foreach (DataRow r in Data.Rows)
			{
				DateTime t = (DateTime)r["DateTime"];
				sw.WriteLine(string.Join(sep, new string[] { Quote(t.ToShortDateString(), sep), Quote(t.ToLongTimeString(), sep),
					Quote(r["STEL"].ToString(), sep), Quote(r["TWA"].ToString(), sep) }));
			}
		}

		private static string Quote(string v, string sep)
		{
			return v.IndexOf(sep) == -1 ? v : "\"" + v + "\"";
		}

		/// <summary>
		/// Writes the session as one sheet of an Excel file, as Session.ExportExcel does.
		/// </summary>
		public bool ExportExcel(string file, Instrument instrument, bool append)
		{
			List<string[]> header = Header();
			header.Insert(0, new string[] { Language.CSV_Instrument_IRN, instrument != null ? instrument.SerialNo : "" });
			return Session.SaveSheet(file, append, Language.Session + " " + sessionNo, header, Data, new List<string> { "STEL", "TWA" });
		}

		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(HandSSession));
	}
}
