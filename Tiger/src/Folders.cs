/*
 * Builds every per-instrument path from _InstrumentsRoot at the moment of the call. Changing that
 * public field therefore moves all of them.
 */
using System;
using System.IO;

namespace Configuration
{
	/// <summary>
	/// Where the program keeps what it reads: one folder per instrument under _InstrumentsRoot,
	/// holding the files of its last read and its Snapshots folder.
	/// </summary>
	public static class Folders
	{
		/// <summary>
		/// The root is fixed from the working directory when the class is first used; later changes
		/// to the working directory do not move it.
		/// </summary>
		public static string _InstrumentsRoot = Path.Combine(Environment.CurrentDirectory, "Instruments");
		/// <summary>
		/// Log files sit beside the program itself, not under the working directory.
		/// </summary>
		public static string LogRoot = AppDomain.CurrentDomain.BaseDirectory;

		/// <summary>
		/// The serial is used as a folder name as given, with no check.
		/// </summary>
		public static string InstrumentFolder(string serial)
		{
			return Path.Combine(_InstrumentsRoot, serial);
		}

		public static string SnapshotsRoot(string serial)
		{
			return Path.Combine(InstrumentFolder(serial), "Snapshots");
		}

		/// <summary>
		/// Each instrument's files have fixed names in its folder, so a new read of the same serial
		/// writes over the last one.
		/// </summary>
		public static string StatusFile(string serial) { return Path.Combine(InstrumentFolder(serial), "status.iss"); }
		public static string ConfigFile(string serial) { return Path.Combine(InstrumentFolder(serial), "config.iss"); }
		public static string FeatureFile(string serial) { return Path.Combine(InstrumentFolder(serial), "features.iss"); }
		public static string LogoFile(string serial) { return Path.Combine(InstrumentFolder(serial), "logo.bmp"); }
		public static string GasTableFile(string serial) { return Path.Combine(InstrumentFolder(serial), "gastable.isg"); }
		public static string AdditionalGasTableFile(string serial) { return Path.Combine(InstrumentFolder(serial), "additional.isg"); }
		public static string DatalogFile(string serial) { return Path.Combine(InstrumentFolder(serial), "datalog.isd"); }
		public static string HandSFile(string serial) { return Path.Combine(InstrumentFolder(serial), "hands.isd"); }
		public static string HandSLogFile(string serial) { return Path.Combine(InstrumentFolder(serial), "handlog.isd"); }
	}
}
