/*
 * Looks up and sets one key of an ini file. Section and key names match case-insensitively, and
 * lines are trimmed before they are compared. Reading returns the first match found under a
 * heading of that section. Writing replaces the matching line in place, or inserts a new line at
 * the end of the section, adding the section at the end of the file if there is none; in both
 * cases the whole file is rewritten.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace T1Lib
{
	/// <summary>
	/// Reads and writes "key=value" lines under "[section]" headings of an ini file.
	/// </summary>
	public static class IniFile
	{
		public static string IniReadString(string file, string section, string key, string defaultValue)
		{
			if (!File.Exists(file))
			{
				return defaultValue;
			}
			string current = null;
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.Trim();
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					// The section stays current until the next heading, so a key only matches
					// lines that sit under the section sought.
					current = line.Substring(1, line.Length - 2);
				}
				else if (string.Equals(current, section, StringComparison.OrdinalIgnoreCase))
				{
					int eq = line.IndexOf('=');
					if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
					{
						return line.Substring(eq + 1).Trim();
					}
				}
			}
			return defaultValue;
		}

		public static void IniWriteString(string file, string section, string key, string value)
		{
			List<string> lines = File.Exists(file) ? new List<string>(File.ReadAllLines(file)) : new List<string>();
			string current = null;
			int sectionEnd = -1;
			for (int i = 0; i < lines.Count; i++)
			{
				string line = lines[i].Trim();
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					current = line.Substring(1, line.Length - 2);
					if (string.Equals(current, section, StringComparison.OrdinalIgnoreCase))
					{
						// The insert point starts just after the heading and then moves past each
						// non-blank line of the section, so a new key lands after the section's
						// last entry and before any blank lines that follow it.
						sectionEnd = i + 1;
					}
				}
				else if (string.Equals(current, section, StringComparison.OrdinalIgnoreCase))
				{
					int eq = line.IndexOf('=');
					if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
					{
						// The replaced line takes the caller's spelling of the key and loses any
						// indentation it had.
						lines[i] = key + "=" + value;
						File.WriteAllLines(file, lines.ToArray());
						return;
					}
					if (line.Length > 0)
					{
						sectionEnd = i + 1;
					}
				}
			}
			if (sectionEnd < 0)
			{
				lines.Add("[" + section + "]");
				sectionEnd = lines.Count;
			}
			lines.Insert(sectionEnd, key + "=" + value);
			File.WriteAllLines(file, lines.ToArray());
		}
	}
}
