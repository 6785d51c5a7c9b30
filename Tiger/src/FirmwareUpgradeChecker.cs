using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Tiger
{
	/// <summary>
	/// A firmware file kept in Instruments/Firmware, with what goes with it.
	/// </summary>
	public class FirmwareUpgradeDetail
	{
		/// <summary>
		/// The firmware file (name ending in its version, e.g. Tiger_1.0.2.bin).
		/// </summary>
		public string FilePath;
		public Version FirmwareVersion;
		/// <summary>
		/// A file written to the instrument before the firmware: the file of the same name with
		/// the extension .dat. Its Data is null when there is none.
		/// </summary>
		public Instrument.FileWriteConfig AdditionalFile;
		/// <summary>
		/// The text of the file of the same name with the extension .txt, or "" when there is none.
		/// </summary>
		public string ReleaseNotes;
	}

	/// <summary>
	/// Finds the firmware files in the Firmware folder of the instruments root, which the
	/// navigator leaves out.
	/// </summary>
	public class FirmwareUpgradeChecker
	{
		private static FirmwareUpgradeChecker _checker;

		public static FirmwareUpgradeChecker GetChecker()
		{
			if (_checker == null)
				_checker = new FirmwareUpgradeChecker();
			return _checker;
		}

		/// <summary>
		/// Reads the version a firmware version text or file name ends in (null when none).
		/// </summary>
		private static Version ParseVersion(string text)
		{
			Match match = Regex.Match(text ?? "", @"(\d+\.\d+\.\d+(\.\d+)?)\D*$");
			return match.Success ? new Version(match.Groups[1].Value) : null;
		}

		/// <summary>
		/// Every firmware in the folder, newest first.
		/// </summary>
		public List<FirmwareUpgradeDetail> ListAvailableUpgrades()
		{
			List<FirmwareUpgradeDetail> list = new List<FirmwareUpgradeDetail>();
			string folder = Path.Combine(Configuration.Folders._InstrumentsRoot, "Firmware");
			if (!Directory.Exists(folder))
				return list;
			foreach (string file in Directory.GetFiles(folder, "*.bin"))
			{
				Version version = ParseVersion(Path.GetFileNameWithoutExtension(file));
				if (version == null)
					continue;
				FirmwareUpgradeDetail detail = new FirmwareUpgradeDetail();
				detail.FilePath = file;
				detail.FirmwareVersion = version;
				string notes = Path.ChangeExtension(file, ".txt");
				detail.ReleaseNotes = File.Exists(notes) ? File.ReadAllText(notes) : "";
				detail.AdditionalFile = new Instrument.FileWriteConfig();
				string additional = Path.ChangeExtension(file, ".dat");
				if (File.Exists(additional))
				{
					detail.AdditionalFile.FileName = Path.GetFileName(additional);
					detail.AdditionalFile.Data = File.ReadAllBytes(additional);
				}
				list.Add(detail);
			}
			list.Sort((a, b) => b.FirmwareVersion.CompareTo(a.FirmwareVersion));
			return list;
		}

		/// <summary>
		/// The newest firmware above currentVersion, or null when there is none.
		/// </summary>
		public FirmwareUpgradeDetail CheckForNewFirmware(string currentVersion)
		{
			Version current = ParseVersion(currentVersion);
			List<FirmwareUpgradeDetail> list = ListAvailableUpgrades();
			if (current == null || list.Count == 0 || list[0].FirmwareVersion <= current)
				return null;
			return list[0];
		}
	}
}
