using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

namespace Tiger
{
	/// <summary>
	/// The instrument's gas table: a row a gas, with its lamp factors, exposure limits and alarms.
	/// The .isg file is the instrument's own form of it, and the bytes the instrument holds: UTF-8
	/// text, a record a line, fields split by tabs, lines starting with '#' ignored. The first record
	/// is "ISG", table version, time stamp (yyyy-MM-dd), lamp ("8.4" or "10.0") and language; every
	/// further record is a gas with the fields of MainColumns in that order (bools 1/0, numbers in
	/// invariant form). The additional table is the same form with "ISA" first and a record a gas:
	/// the gas name, then the fields of AdditionalColumns (the French and German names and limits).
	/// In a table that is not an 8.4 table the 8.4 lamp column holds the 10.0 lamp factor.
	/// </summary>
	public class Gastable
	{
		private static readonly string[] MainColumns =
		{
			Language.GT_COL_Select, Language.Favourite, Language.GT_COL_Gas_name, Language.GT_COL_Abbreviation,
			Language.GT_COL_Formula, Language.GT_COL_Molecular_weight, Language.GT_COL_8_4_lamp, Language.GT_COL_9_8_lamp,
			Language.GT_COL_10_6_lamp, Language.GT_COL_11_7_lamp,
			Language.GT_COL_EH40_STEL_mg, Language.GT_COL_EH40_STEL_ppm, Language.GT_COL_EH40_TWA_mg, Language.GT_COL_EH40_TWA_ppm,
			Language.GT_COL_NIOSH_STEL_mg, Language.GT_COL_NIOSH_STEL_ppm, Language.GT_COL_NIOSH_TWA_mg, Language.GT_COL_NIOSH_TWA_ppm,
			Language.GT_COL_OSHA_STEL_mg, Language.GT_COL_OSHA_STEL_ppm, Language.GT_COL_OSHA_TWA_mg, Language.GT_COL_OSHA_TWA_ppm,
			Language.GT_COL_high_alarm_mg, Language.GT_COL_high_alarm_ppm, Language.GT_COL_low_alarm_mg, Language.GT_COL_low_alarm_ppm,
			"F0", "F1", "F2", "F3", "LEL", "GAIN", "LEL_Halarm", "LEL_Lalarm", "ISL"
		};

		private static readonly string[] AdditionalColumns =
		{
			Language.GC_COL_FRENCH_NAME, Language.GC_COL_GERMAN_NAME, Language.GC_COL_VME_PPM, Language.GC_COL_VME_MG,
			Language.GC_COL_VLE_PPM, Language.GC_COL_VLE_MG, Language.GC_COL_AGW_MG, Language.GC_COL_AGW_PPM
		};

		/// <summary>
		/// The STEL columns of each list beside the TWA column of the same unit.
		/// </summary>
		private static readonly string[,] StelTwa =
		{
			{ Language.GT_COL_EH40_STEL_mg, Language.GT_COL_EH40_TWA_mg }, { Language.GT_COL_EH40_STEL_ppm, Language.GT_COL_EH40_TWA_ppm },
			{ Language.GT_COL_NIOSH_STEL_mg, Language.GT_COL_NIOSH_TWA_mg }, { Language.GT_COL_NIOSH_STEL_ppm, Language.GT_COL_NIOSH_TWA_ppm },
			{ Language.GT_COL_OSHA_STEL_mg, Language.GT_COL_OSHA_TWA_mg }, { Language.GT_COL_OSHA_STEL_ppm, Language.GT_COL_OSHA_TWA_ppm }
		};

		/// <summary>
		/// From this firmware on the instrument takes the 10.0 table; before it, the 8.4 table.
		/// </summary>
		private static readonly Version TenPointZeroFirmware = new Version(0, 4, 3);

		private string _Lamp = "";
		private string _Language = "";

		public DataTable DataTable { get; private set; }
		public bool Valid { get; private set; }
		public string TableVersion { get; private set; } = "";
		public DateTime TimeStamp { get; private set; } = DateTime.MinValue;
		public bool HasFrenchHS { get; private set; }
		public bool HasGermanHS { get; private set; }

		public bool is8point4Table()
		{
			return _Lamp == "8.4";
		}

		/// <summary>
		/// Loads a table file in place of the current table. Returns null, leaving the current
		/// table as it was, when the file cannot be read.
		/// </summary>
		public DataTable LoadISG(string path)
		{
			return LoadISG(path, null);
		}

		/// <summary>
		/// As LoadISG(path), and also returns null for a table that does not suit the firmware:
		/// an 8.4 table from firmware 0.4.03 on, a 10.0 table before it.
		/// </summary>
		public DataTable LoadISG(string path, Version firmware)
		{
			string[] head = ReadHead(path);
			if ((head == null) || (head[0] != "ISG") || (head.Length < 5))
			{
				return null;
			}
			if ((firmware != null) && ((head[3] == "8.4") != (firmware < TenPointZeroFirmware)))
			{
				return null;
			}
			DataTable table = NewTable();
			DateTime stamp;
			try
			{
				stamp = DateTime.ParseExact(head[2], "yyyy-MM-dd", CultureInfo.InvariantCulture);
				foreach (string[] fields in ReadRecords(path, MainColumns.Length))
				{
					DataRow row = table.NewRow();
					for (int i = 0; i < MainColumns.Length; i++)
					{
						row[i] = Parse(fields[i], table.Columns[i].DataType);
					}
					table.Rows.Add(row);
				}
			}
			catch (Exception ex) when ((ex is FormatException) || (ex is OverflowException) || (ex is IOException))
			{
				return null;
			}
			table.AcceptChanges();
			DataTable = table;
			TableVersion = head[1];
			TimeStamp = stamp;
			_Lamp = head[3];
			_Language = head[4];
			HasFrenchHS = false;
			HasGermanHS = false;
			Valid = true;
			return table;
		}

		public void SaveISG(string path)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("#ISG\tversion\ttime stamp\tlamp\tlanguage\n");
			sb.Append("ISG\t" + TableVersion + "\t" + TimeStamp.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\t" + _Lamp + "\t" + _Language + "\n");
			sb.Append("#" + string.Join("\t", MainColumns) + "\n");
			foreach (DataRow row in DataTable.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					for (int i = 0; i < MainColumns.Length; i++)
					{
						sb.Append((i == 0 ? "" : "\t") + Format(row, MainColumns[i]));
					}
					sb.Append("\n");
				}
			}
			File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
		}

		/// <summary>
		/// Writes the French and German names and limits of every gas.
		/// </summary>
		public void SaveAdditionalISG(string path)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("ISA\t" + TableVersion + "\n");
			sb.Append("#" + Language.GT_COL_Gas_name + "\t" + string.Join("\t", AdditionalColumns) + "\n");
			foreach (DataRow row in DataTable.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					sb.Append(Format(row, Language.GT_COL_Gas_name));
					foreach (string col in AdditionalColumns)
					{
						sb.Append("\t" + Format(row, col));
					}
					sb.Append("\n");
				}
			}
			File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
		}

		/// <summary>
		/// Puts the French and German names and limits of an additional file on the gases of the
		/// current table with the same name. False when the file cannot be read.
		/// </summary>
		public bool LoadAdditionalISG(string path)
		{
			string[] head = ReadHead(path);
			if ((head == null) || (head[0] != "ISA") || (DataTable == null))
			{
				return false;
			}
			try
			{
				foreach (string[] fields in ReadRecords(path, AdditionalColumns.Length + 1))
				{
					object[] values = new object[AdditionalColumns.Length];
					for (int i = 0; i < AdditionalColumns.Length; i++)
					{
						values[i] = Parse(fields[i + 1], DataTable.Columns[AdditionalColumns[i]].DataType);
					}
					foreach (DataRow row in DataTable.Rows)
					{
						if ((row.RowState != DataRowState.Deleted) && fields[0].Equals(row[Language.GT_COL_Gas_name]))
						{
							for (int i = 0; i < AdditionalColumns.Length; i++)
							{
								row[AdditionalColumns[i]] = values[i];
							}
						}
					}
					// Names first, then VME ppm/mg, VLE ppm/mg (French) and AGW mg/ppm (German).
					HasFrenchHS |= ((string)values[0] != "") || ((float)values[2] + (float)values[3] + (float)values[4] + (float)values[5] > 0);
					HasGermanHS |= ((string)values[1] != "") || ((float)values[6] + (float)values[7] > 0);
				}
			}
			catch (Exception ex) when ((ex is FormatException) || (ex is OverflowException) || (ex is IOException))
			{
				return false;
			}
			DataTable.AcceptChanges();
			return true;
		}

		/// <summary>
		/// Loads the newest 8.4 eV table shipped with the program.
		/// </summary>
		public bool Load8point4Table()
		{
			GasTableInfo info = GasTableUtils.FindLatest("8.4", "English");
			return (info != null) && (LoadISG(info.FileName) != null);
		}

		/// <summary>
		/// Loads the newest 10.0 eV table shipped with the program.
		/// </summary>
		public bool Load10point0Table()
		{
			GasTableInfo info = GasTableUtils.FindLatest("10.0", "English");
			return (info != null) && (LoadISG(info.FileName) != null);
		}

		/// <summary>
		/// TAC (total aromatic compounds) has no short-term limit of its own in the lists. Where a
		/// STEL of the TAC row is 0 while the TWA of the same list and unit is set, the STEL becomes
		/// three times that TWA (EH40's figure for a substance with no STEL), so the instrument has
		/// a STEL to alarm on.
		/// </summary>
		public void FixTACStel()
		{
			if (DataTable == null)
			{
				return;
			}
			foreach (DataRow row in DataTable.Select("[" + Language.GT_COL_Gas_name + "] = 'TAC'"))
			{
				for (int i = 0; i < StelTwa.GetLength(0); i++)
				{
					if ((row[StelTwa[i, 0]] is float stel) && (row[StelTwa[i, 1]] is float twa) && (stel <= 0) && (twa > 0))
					{
						row[StelTwa[i, 0]] = 3 * twa;
					}
				}
			}
		}

		/// <summary>
		/// A CSV cell in the current culture: quoted, with its quotes doubled, when it holds the
		/// separator, a quote or a line break; empty for no value.
		/// </summary>
		public static string GetWriteableValue(object value, string sep)
		{
			if ((value == null) || (value == DBNull.Value))
			{
				return "";
			}
			string text = Convert.ToString(value, CultureInfo.CurrentCulture);
			if (text.Contains(sep) || text.Contains("\"") || text.Contains("\n") || text.Contains("\r"))
			{
				text = "\"" + text.Replace("\"", "\"\"") + "\"";
			}
			return text;
		}

		/// <summary>
		/// The fields of a table file's first record, or null when it cannot be read.
		/// </summary>
		internal static string[] ReadHead(string path)
		{
			try
			{
				foreach (string line in File.ReadLines(path, Encoding.UTF8))
				{
					if ((line.Length > 0) && !line.StartsWith("#"))
					{
						return line.Split('\t');
					}
				}
			}
			catch (Exception ex) when ((ex is IOException) || (ex is UnauthorizedAccessException) || (ex is ArgumentException))
			{
			}
			return null;
		}

		/// <summary>
		/// The records after the first; a record with another number of fields is a FormatException.
		/// </summary>
		private static System.Collections.Generic.IEnumerable<string[]> ReadRecords(string path, int count)
		{
			bool head = true;
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				if ((line.Length == 0) || line.StartsWith("#"))
				{
					continue;
				}
				if (head)
				{
					head = false;
					continue;
				}
				string[] fields = line.Split('\t');
				if (fields.Length != count)
				{
					throw new FormatException("Gas table record of " + fields.Length + " fields: " + line);
				}
				yield return fields;
			}
		}

		private static DataTable NewTable()
		{
			DataTable table = new DataTable("Gastable");
			foreach (string name in MainColumns)
			{
				Type type = typeof(float);
				object none = 0f;
				if ((name == Language.GT_COL_Select) || (name == Language.Favourite))
				{
					type = typeof(bool);
					none = false;
				}
				else if ((name == Language.GT_COL_Gas_name) || (name == Language.GT_COL_Abbreviation) || (name == Language.GT_COL_Formula))
				{
					type = typeof(string);
					none = "";
				}
				else if (name == "ISL")
				{
					type = typeof(int);
					none = 0;
				}
				table.Columns.Add(name, type).DefaultValue = none;
			}
			table.Columns.Add(Language.GC_COL_FRENCH_NAME, typeof(string)).DefaultValue = "";
			table.Columns.Add(Language.GC_COL_GERMAN_NAME, typeof(string)).DefaultValue = "";
			for (int i = 2; i < AdditionalColumns.Length; i++)
			{
				table.Columns.Add(AdditionalColumns[i], typeof(float)).DefaultValue = 0f;
			}
			return table;
		}

		private static object Parse(string field, Type type)
		{
			if (type == typeof(bool))
			{
				return field == "1";
			}
			if (type == typeof(int))
			{
				return int.Parse(field, CultureInfo.InvariantCulture);
			}
			if (type == typeof(float))
			{
				return float.Parse(field, NumberStyles.Float, CultureInfo.InvariantCulture);
			}
			return field;
		}

		/// <summary>
		/// A field of the file: tabs and line breaks in text become spaces, and a cell left
		/// without a value is written as empty text or 0.
		/// </summary>
		private static string Format(DataRow row, string column)
		{
			object value = row[column];
			if (value == DBNull.Value)
			{
				return (row.Table.Columns[column].DataType == typeof(string)) ? "" : "0";
			}
			if (value is bool b)
			{
				return b ? "1" : "0";
			}
			if (value is float f)
			{
				return f.ToString("R", CultureInfo.InvariantCulture);
			}
			if (value is int n)
			{
				return n.ToString(CultureInfo.InvariantCulture);
			}
			if (value is string s)
			{
				return s.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
			}
			return "";
		}
	}
}
