using System;
using System.IO;
using InstrumentStatus;

namespace Tiger
{
	public partial class Instrument
	{
		/// <summary>
		/// Takes the instrument as a snapshot folder holds it (the files a read leaves, see
		/// CreateSnapshot), offline. With no folder only the serial number is set; a part whose file
		/// is missing stays empty.
		/// </summary>
		public void LoadSnapshot(string serial, string folder)
		{
			SerialNo = serial;
			online = false;
			_statusData = SnapshotPart(folder, "status.iss");
			Status = new Status();
			if (_statusData != null)
			{
				Status.Parse(_statusData);
			}
			Version firmware;
			Firmware = Version.TryParse(Status.FirmwareVersion, out firmware) ? firmware : null;
			Config = new Config();
			ConfigData = SnapshotPart(folder, "config.iss");
			if (ConfigData != null)
			{
				Config.SetBin(ConfigData);
			}
			Gastable = new Gastable();
			if ((folder != null) && File.Exists(Path.Combine(folder, "gastable.isg")))
			{
				Gastable.LoadISG(Path.Combine(folder, "gastable.isg"));
				if (File.Exists(Path.Combine(folder, "additional.isg")))
				{
					Gastable.LoadAdditionalISG(Path.Combine(folder, "additional.isg"));
				}
			}
			FeatureData = SnapshotPart(folder, "features.iss");
			ProcessFeatureData();
			LogoData = SnapshotPart(folder, "logo.bmp");
			HandSData = SnapshotPart(folder, "hands.isd");
			HandSLogData = SnapshotPart(folder, "handlog.isd");
			DatalogData = SnapshotPart(folder, "datalog.isd");
		}

		private static byte[] SnapshotPart(string folder, string name)
		{
			string path = (folder == null) ? null : Path.Combine(folder, name);
			return ((path != null) && File.Exists(path)) ? File.ReadAllBytes(path) : null;
		}
	}
}
