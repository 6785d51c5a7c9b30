using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using OfficeOpenXml;

namespace Tiger
{
	/// <summary>
	/// One datalog session. The datalog text is a run of blocks in the family of the HandS record:
	/// <code>
	/// Session,version,session no,zone,start,interval s,upper alarm,lower alarm[,lamp type,record mode,average period s,event threshold]
	/// gas name
	/// Units,units
	/// type line (version 2 on): Tiger, TigerSelect, TigerSelect,Tube or TAC
	/// Calibration,current,factory date,user date,select date,due date (version 4 on; earlier the line is kept as it is)
	/// Columns,Date Time,Reading[,ADC,mV]
	/// time,reading[,adc,mv]   (one line a reading; a negative interval means single readings)
	/// Final value,time,reading / STEL,value / Total,reading (optional closing lines)
	/// </code>
	/// </summary>
	public class Session : ISession
	{
		public const string Marker = "Session,";

		public int index { get; set; }
		public int version { get; set; }
		public string sessionNo { get; set; } = "";
		public string zoneName { get; set; } = "";
		public DateTime startTime { get; set; } = DateTime.MinValue;
		public DateTime EndTime { get; set; } = DateTime.MinValue;
		public int interval { get; set; }
		public double upperAlarm { get; set; }
		public double lowerAlarm { get; set; }
		public string lamptype { get; set; } = "";
		public string RecordMode { get; set; } = "";
		public int AveragePeriod { get; set; }
		public bool eventLogging { get; set; }
		public double eventThreshold { get; set; }
		public string gases { get; set; } = "";
		public string GasUOM { get; set; } = "";
		public bool isTigerSelect { get; set; }
		public bool isTubeFitted { get; set; }
		public bool isTACMode { get; set; }
		public string calibration { get; set; } = "";
		public string CurrentCalibration { get; set; } = "";
		public DateTime FactoryDate { get; set; } = DateTime.MinValue;
		public DateTime UserDate { get; set; } = DateTime.MinValue;
		public DateTime SelectDate { get; set; } = DateTime.MinValue;
		public DateTime CalDueDate { get; set; } = DateTime.MinValue;
		public string Stel { get; set; } = "";
		public DataTable Data { get; set; } = new DataTable();
		public bool valid { get; set; }
		public double minReading { get; set; }
		public double maxReading { get; set; }
		public string maxReadingAsString { get; set; } = "";
		public DateTime maxReadingTime { get; set; } = DateTime.MinValue;
		private int _readings;

		public bool isAverage
		{
			get { return RecordMode == "Average"; }
		}

		public bool isSingleShot
		{
			get { return interval < 0; }
		}

		/// <summary>
		/// Splits the datalog text into sessions, numbered by index in the order they come. With
		/// validOnly false every block is kept, an empty or unreadable one with valid false.
		/// </summary>
		public static List<Session> GetSessions(string text, bool validOnly)
		{
			List<Session> sessions = new List<Session>();
			foreach (List<string> block in SplitBlocks(text, Marker))
			{
				Session s = new Session();
				s.Parse(block);
				if (s.valid || !validOnly)
				{
					s.index = sessions.Count;
					sessions.Add(s);
				}
			}
			return sessions;
		}

		/// <summary>
		/// The blocks of lines that each start at a line beginning with marker; lines before the
		/// first marker belong to none.
		/// </summary>
		internal static List<List<string>> SplitBlocks(string text, string marker)
		{
			List<List<string>> blocks = new List<List<string>>();
			StringReader sr = new StringReader(text ?? "");
			string line;
			while ((line = sr.ReadLine()) != null)
			{
				if (line.StartsWith(marker))
				{
					blocks.Add(new List<string>());
				}
				if (blocks.Count > 0 && line.Trim().Length > 0)
				{
					blocks[blocks.Count - 1].Add(line);
				}
			}
			return blocks;
		}

		internal static double ParseNumber(string s)
		{
			double d;
			if (double.TryParse(s.Trim(), NumberStyles.Float, NumberFormatInfo.InvariantInfo, out d))
			{
				return d;
			}
			return double.NaN;
		}

		private static DateTime ParseDate(string s)
		{
			return s.Trim().Length == 0 ? DateTime.MinValue : DateTime.Parse(s.Trim());
		}

		/// <summary>
		/// Reads one block. A fault is logged and leaves the session not valid with what was read
		/// before it.
		/// </summary>
		private void Parse(List<string> lines)
		{
			try
			{
				string[] h = lines[0].Split(',');
				if (h.Length < 8)
				{
					throw new Exception("Insufficient columns " + lines[0]);
				}
				version = int.Parse(h[1]);
				sessionNo = h[2];
				zoneName = h[3];
				startTime = DateTime.Parse(h[4]);
				EndTime = startTime;
				interval = int.Parse(h[5]);
				upperAlarm = ParseNumber(h[6]);
				lowerAlarm = ParseNumber(h[7]);
				if (h.Length > 8) lamptype = h[8].Trim();
				if (h.Length > 9) RecordMode = h[9].Trim();
				if (h.Length > 10 && h[10].Trim().Length > 0) AveragePeriod = int.Parse(h[10]);
				if (h.Length > 11 && h[11].Trim().Length > 0)
				{
					eventLogging = true;
					eventThreshold = ParseNumber(h[11]);
				}

				bool columns = false;
				for (int i = 1; i < lines.Count; i++)
				{
					string line = lines[i];
					string[] p = line.Split(',');
					if (i == 1)
					{
						gases = line;
					}
					else if (i == 2)
					{
						if (p.Length < 2 || p[0] != "Units")
						{
							throw new Exception("Incorrect units line " + line);
						}
						GasUOM = p[1];
					}
					else if (i == 3 && version > 1)
					{
						isTigerSelect = p[0] == "TigerSelect";
						isTubeFitted = isTigerSelect && p.Length > 1 && p[1] == "Tube";
						isTACMode = p[0] == "TAC";
					}
					else if (!columns && p[0] == "Calibration")
					{
						ReadCalibration(line, p);
					}
					else if (!columns)
					{
						if (p.Length < 3 || p[0] != "Columns")
						{
							throw new Exception("Incorrect columns line " + line);
						}
						CreateTable(Array.IndexOf(p, "ADC") > 0, Array.IndexOf(p, "mV") > 0);
						columns = true;
					}
					else if (p[0] == "STEL")
					{
						Stel = p.Length > 1 ? p[1] : "";
					}
					else if (p[0] == "Total")
					{
						AddRow("Total", null, p.Length > 1 ? p[1] : "", p);
					}
					else if (p[0] == "Final value")
					{
						AddRow("Final value", DateTime.Parse(p[1]), p.Length > 2 ? p[2] : "", p);
					}
					else
					{
						DateTime t = DateTime.Parse(p[0]);
						AddRow(t.ToString(), t, p.Length > 1 ? p[1] : "", p);
					}
				}
				valid = _readings > 0;
			}
			catch (Exception ex)
			{
				log.Error("Session " + sessionNo + " not valid", ex);
				valid = false;
			}
		}

		private void ReadCalibration(string line, string[] p)
		{
			if (version < 4)
			{
				calibration = line;
				return;
			}
			CurrentCalibration = p.Length > 1 ? p[1] : "";
			if (p.Length > 2) FactoryDate = ParseDate(p[2]);
			if (p.Length > 3) UserDate = ParseDate(p[3]);
			if (p.Length > 4) SelectDate = ParseDate(p[4]);
			if (p.Length > 5) CalDueDate = ParseDate(p[5]);
		}

		private void CreateTable(bool adc, bool mv)
		{
			Data = new DataTable();
			Data.Columns.Add("Date Time", typeof(string));
			Data.Columns.Add(GasUOM, typeof(string));
			Data.Columns.Add("DateTime", typeof(DateTime));
			Data.Columns.Add("Reading", typeof(double));
			if (adc) Data.Columns.Add("ADC", typeof(string));
			if (mv) Data.Columns.Add("mV", typeof(string));
		}

		/// <summary>
		/// Adds a row; a timed reading row also counts towards the end time and the reading range
		/// the chart fits to.
		/// </summary>
		private void AddRow(string first, DateTime? time, string shown, string[] p)
		{
			DataRow r = Data.NewRow();
			r[0] = first;
			r[1] = shown.Trim();
			if (time.HasValue)
			{
				r["DateTime"] = time.Value;
			}
			double reading = ParseNumber(shown);
			r["Reading"] = reading;
			int extra = 2;
			foreach (string name in new string[] { "ADC", "mV" })
			{
				if (Data.Columns.Contains(name))
				{
					r[name] = p.Length > extra ? p[extra] : "";
					extra++;
				}
			}
			Data.Rows.Add(r);

			if (first == "Total" || first == "Final value")
			{
				return;
			}
			EndTime = time.Value;
			if (double.IsNaN(reading))
			{
				return;
			}
			// The range is kept at the chart's float precision, so the lowest and highest readings
			// lie on the axis ends rather than just past them.
			if (_readings == 0 || reading > maxReading)
			{
				maxReading = (float)reading;
				maxReadingAsString = shown.Trim();
				maxReadingTime = time.Value;
			}
			if (_readings == 0 || reading < minReading)
			{
				minReading = (float)reading;
			}
			_readings++;
		}

		public DateTime GetRowTime(int row)
		{
			if (row < 0 || row >= Data.Rows.Count || Data.Rows[row]["DateTime"] == DBNull.Value)
			{
				return EndTime;
			}
			return (DateTime)Data.Rows[row]["DateTime"];
		}

		/// <summary>
		/// A datalog has one series, so every column gives the row's reading.
		/// </summary>
		public float GetRowValue(int column, int row)
		{
			if (row < 0 || row >= Data.Rows.Count)
			{
				return float.NaN;
			}
			DataRow r = Data.Rows[row];
			if ("Total".Equals(r[0]) || "Final value".Equals(r[0]))
			{
				return float.NaN;
			}
			return (float)(double)r["Reading"];
		}

		/// <summary>
		/// Writes the session as one sheet of an Excel file, its header as label and value rows,
		/// then its table: into a new workbook, or with append as one more sheet of the workbook
		/// there. A failure is shown and gives false.
		/// </summary>
		public bool ExportExcel(string file, Instrument instrument, bool append)
		{
			List<string[]> header = new List<string[]>();
			header.Add(new string[] { Language.CSV_Instrument_IRN, instrument != null ? instrument.SerialNo : "" });
			header.Add(new string[] { Language.CSV_Session_Number, sessionNo });
			header.Add(new string[] { Language.CSV_Zone, zoneName });
			header.Add(new string[] { Language.Gas, gases.Trim() });
			header.Add(new string[] { Language.Units, GasUOM });
			header.Add(new string[] { Language.LogStart, startTime.ToString() });
			header.Add(new string[] { Language.LogEnd, EndTime.ToString() });
			if (isAverage)
			{
				header.Add(new string[] { Language.Average, AveragePeriod.ToString(), Language.short_second });
			}
			else
			{
				header.Add(new string[] { Language.CSV_Interval, interval < 0 ? Language.Singlereading : interval.ToString() });
			}
			header.Add(new string[] { Language.CSV_Upper_Alarm, upperAlarm.ToString(), GasUOM });
			header.Add(new string[] { Language.CSV_Lower_Alarm, lowerAlarm.ToString(), GasUOM });
			header.Add(new string[] { Language.Max_Reading, maxReadingAsString, GasUOM, maxReadingTime.ToString() });
			return SaveSheet(file, append, Language.Session + " " + sessionNo, header, Data, ShownColumns());
		}

		/// <summary>
		/// The table's columns that the grid shows, in order after the time: ADC and mV only with
		/// licence feature X or CubDiagnosticsX.
		/// </summary>
		private List<string> ShownColumns()
		{
			bool diagnostics = Global.SoftwareLicence != null &&
				(Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.X) || Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.CubDiagnosticsX));
			List<string> names = new List<string>();
			foreach (DataColumn c in Data.Columns)
			{
				if (c.Ordinal > 0 && c.ColumnName != "DateTime" && c.ColumnName != "Reading" &&
					(diagnostics || (c.ColumnName != "ADC" && c.ColumnName != "mV")))
				{
					names.Add(c.ColumnName);
				}
			}
			return names;
		}

		/// <summary>
		/// Writes a sheet to file, as ExportExcel. Column 0 of the table (the time) becomes a date
		/// and a time cell.
		/// </summary>
		internal static bool SaveSheet(string file, bool append, string sheetName, List<string[]> header, DataTable data, List<string> columns)
		{
			try
			{
				if (!append && File.Exists(file))
				{
					File.Delete(file);
				}
				using (ExcelPackage package = new ExcelPackage(new FileInfo(file)))
				{
					string name = sheetName;
					for (int n = 2; package.Workbook.Worksheets[name] != null; n++)
					{
						name = sheetName + " (" + n + ")";
					}
					ExcelWorksheet ws = package.Workbook.Worksheets.Add(name);
					int row = 1;
					foreach (string[] line in header)
					{
						for (int c = 0; c < line.Length; c++)
						{
							ws.Cells[row, c + 1].Value = line[c];
						}
						row++;
					}
					row++;
					string[] first = data.Columns[0].ColumnName.Split(new char[] { ' ', '-' });
					ws.Cells[row, 1].Value = first[0];
					ws.Cells[row, 2].Value = first.Length > 1 ? first[first.Length - 1] : "";
					for (int c = 0; c < columns.Count; c++)
					{
						ws.Cells[row, c + 3].Value = columns[c];
					}
					foreach (DataRow r in data.Rows)
					{
						row++;
						if (r["DateTime"] == DBNull.Value || "Final value".Equals(r[0]))
						{
							ws.Cells[row, 1].Value = r[0];
						}
						else
						{
							DateTime t = (DateTime)r["DateTime"];
							ws.Cells[row, 1].Value = t.Date;
							ws.Cells[row, 1].Style.Numberformat.Format = "yyyy-mm-dd";
							ws.Cells[row, 2].Value = t.TimeOfDay.TotalDays;
							ws.Cells[row, 2].Style.Numberformat.Format = "hh:mm:ss";
						}
						for (int c = 0; c < columns.Count; c++)
						{
							object v = r[columns[c]];
							double d = v is double ? (double)v : ParseNumber(v.ToString());
							ws.Cells[row, c + 3].Value = double.IsNaN(d) ? (object)v.ToString() : d;
						}
					}
					ws.Cells[ws.Dimension.Address].AutoFitColumns();
					package.Save();
				}
				return true;
			}
			catch (Exception ex)
			{
				log.Error("Exception exporting " + sheetName + " to " + file, ex);
				CubMessageBox.Show(Language.Export + ": " + ex.Message);
				return false;
			}
		}

		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(Session));
	}
}
