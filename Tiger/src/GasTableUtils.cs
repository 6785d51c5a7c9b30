using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Tiger
{
	/// <summary>
	/// A gas table file shipped with the program, as the picker lists it.
	/// </summary>
	public class GasTableInfo
	{
		public string FileName;
		public DateTime TimeStamp;
		public string Language;

		public override string ToString()
		{
			return Path.GetFileNameWithoutExtension(FileName) + " (" + Language + ", " + TimeStamp.ToString("dd MMM yyyy") + ")";
		}
	}

	/// <summary>
	/// Finds the gas tables shipped in the GasTables folder beside the program. The tables offered
	/// to an instrument are the 10.0 eV ones: the 8.4 eV table only suits firmware before 0.4.03,
	/// which Gastable.Load8point4Table serves.
	/// </summary>
	public static class GasTableUtils
	{
		public static string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GasTables");

		/// <summary>
		/// The newest 10.0 eV table in any language, or null.
		/// </summary>
		public static GasTableInfo FindLatestGasTable()
		{
			return FindLatest("10.0", null);
		}

		/// <summary>
		/// Every 10.0 eV table of that time stamp (several languages may share the newest one).
		/// </summary>
		public static GasTableInfo[] FindGasTablesByDate(DateTime timeStamp)
		{
			return Tables("10.0", null).FindAll(t => t.TimeStamp == timeStamp).ToArray();
		}

		public static GasTableInfo FindLatestEnglishTable()
		{
			return FindLatest("10.0", "English");
		}

		/// <summary>
		/// The newest table of that lamp (and language, unless null); of equal stamps, the first by
		/// file name. Null when there is none.
		/// </summary>
		internal static GasTableInfo FindLatest(string lamp, string language)
		{
			GasTableInfo latest = null;
			foreach (GasTableInfo info in Tables(lamp, language))
			{
				if ((latest == null) || (info.TimeStamp > latest.TimeStamp))
				{
					latest = info;
				}
			}
			return latest;
		}

		private static List<GasTableInfo> Tables(string lamp, string language)
		{
			List<GasTableInfo> tables = new List<GasTableInfo>();
			if (!Directory.Exists(Folder))
			{
				return tables;
			}
			string[] files = Directory.GetFiles(Folder, "*.isg");
			Array.Sort(files, StringComparer.Ordinal);
			foreach (string file in files)
			{
				string[] head = Gastable.ReadHead(file);
				DateTime stamp;
				if ((head != null) && (head[0] == "ISG") && (head.Length >= 5) && (head[3] == lamp)
					&& ((language == null) || (head[4] == language))
					&& DateTime.TryParseExact(head[2], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out stamp))
				{
					tables.Add(new GasTableInfo { FileName = file, TimeStamp = stamp, Language = head[4] });
				}
			}
			return tables;
		}
	}
}
