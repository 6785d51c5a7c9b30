using System;
using System.IO;
using System.Threading;
using Configuration;
using InstrumentStatus;

namespace Tiger
{
	/// <summary>
	/// The instrument being read: online through T1Dll, or offline from the files its last read
	/// left under Instruments/&lt;serial&gt;/ (the same file names the instrument holds). Each
	/// XxxBegin runs its command on a worker thread, holds IsBusy meanwhile, and raises XxxCompleted
	/// with the command's result: below 0 a failure (-1 the part is not there, -2 no instrument,
	/// -4 the data could not be used, -1000 no space on the instrument).
	/// </summary>
	public partial class Instrument
	{
		/// <summary>
		/// A file written to the instrument beside a firmware upgrade.
		/// </summary>
		public struct FileWriteConfig
		{
			public string FileName;
			public byte[] Data;
		}

		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(Instrument));

		/// <summary>
		/// The files a read leaves in the instrument's folder, which a snapshot copies.
		/// </summary>
		private static readonly Func<string, string>[] SavedFiles =
		{
			Folders.StatusFile, Folders.ConfigFile, Folders.FeatureFile, Folders.LogoFile, Folders.GasTableFile,
			Folders.AdditionalGasTableFile, Folders.DatalogFile, Folders.HandSFile, Folders.HandSLogFile
		};

		private readonly object _commandLock = new object();
		private byte[] _statusData;
		private byte[] _firmwareData;

		/// <summary>
		/// Where an offline instrument's files are: a snapshot's folder, else Instruments/&lt;serial&gt;/.
		/// </summary>
		private string _folder;

		public string SerialNo { get; private set; }
		public bool online { get; private set; }
		public Version Firmware { get; private set; }
		public Status Status { get; private set; } = new Status();
		public Config Config { get; private set; } = new Config();
		public Gastable Gastable { get; private set; } = new Gastable();
		public InstrumentLicence InstrumentLicence { get; set; } = new InstrumentLicence();
		public bool IsBusy { get; private set; }

		public byte[] ConfigData { get; private set; }
		public byte[] FeatureData { get; private set; }
		public byte[] LogoData { get; private set; }
		public byte[] HandSData { get; private set; }
		public byte[] HandSLogData { get; private set; }
		public byte[] DatalogData { get; private set; }

		public string FirmwareVersion
		{
			get { return Status.FirmwareVersion; }
		}

		public event CommandCompletedHandler OpenCompleted;
		public event CommandCompletedHandler FeaturesReadCompleted;
		public event CommandCompletedHandler ConfigReadCompleted;
		public event CommandCompletedHandler ConfigWriteCompleted;
		public event CommandCompletedHandler LogoReadCompleted;
		public event CommandCompletedHandler GastableReadCompleted;
		public event CommandCompletedHandler GastableWriteCompleted;
		public event CommandCompletedHandler ReadFactoryCalCompleted;
		public event CommandCompletedHandler ReadUserCalCompleted;
		public event CommandCompletedHandler ReadSelectCalCompleted;
		public event CommandCompletedHandler ReadFlowCalCompleted;
		public event CommandCompletedHandler DatalogReadCompleted;
		public event CommandCompletedHandler DatalogDeleteCompleted;
		public event CommandCompletedHandler HandSReadCompleted;
		public event CommandCompletedHandler FirmwareWriteCompleted;
		public event CommandCompletedHandler FileWriteCompleted;

		/// <summary>
		/// Below 0 when no instrument answers on that interface.
		/// </summary>
		public static int Ping(bool cdc)
		{
			return T1Dll.Ping(cdc);
		}

		#region Commands

		public void OpenBegin(string serial, bool online, bool cdc)
		{
			Begin(() => Open(serial, online, cdc), () => OpenCompleted);
		}

		public void FeaturesReadBegin() { Begin(FeaturesReadCommand, () => FeaturesReadCompleted); }
		public void ConfigReadBegin() { Begin(ConfigReadCommand, () => ConfigReadCompleted); }
		public void ConfigWriteBegin() { Begin(ConfigWrite, () => ConfigWriteCompleted); }
		public void LogoReadBegin() { Begin(LogoRead, () => LogoReadCompleted); }
		public void GastableReadBegin() { Begin(GastableRead, () => GastableReadCompleted); }
		public void GastableWriteBegin() { Begin(GastableWrite, () => GastableWriteCompleted); }
		public void ReadFactoryCalBegin() { Begin(() => ReadCal("FactCal"), () => ReadFactoryCalCompleted); }
		public void ReadUserCalBegin() { Begin(() => ReadCal("UserCal"), () => ReadUserCalCompleted); }
		public void ReadSelectCalBegin() { Begin(() => ReadCal("SelectCal"), () => ReadSelectCalCompleted); }
		public void ReadFlowCalBegin() { Begin(() => ReadCal("FlowCal"), () => ReadFlowCalCompleted); }
		public void DatalogReadBegin() { Begin(DatalogRead, () => DatalogReadCompleted); }
		public void DatalogDeleteBegin() { Begin(DatalogDeleteCommand, () => DatalogDeleteCompleted); }
		public void HandSReadBegin() { Begin(HandSRead, () => HandSReadCompleted); }
		public void FirmwareWriteBegin() { Begin(FirmwareWrite, () => FirmwareWriteCompleted); }

		public void FileWriteBegin(FileWriteConfig file)
		{
			Begin(() => WritePart(file.FileName, file.Data), () => FileWriteCompleted);
		}

		public int FeaturesRead() { return Run(FeaturesReadCommand); }
		public int ConfigRead() { return Run(ConfigReadCommand); }
		public int DatalogDelete() { return Run(DatalogDeleteCommand); }

		/// <summary>
		/// Runs the command on a worker thread; the completed event is raised there.
		/// </summary>
		private void Begin(Func<int> command, Func<CommandCompletedHandler> completed)
		{
			IsBusy = true;
			ThreadPool.QueueUserWorkItem(delegate
			{
				int result = Run(command);
				IsBusy = false;
				completed()?.Invoke(this, new CommandCompletedArgs(result));
			});
		}

		private int Run(Func<int> command)
		{
			lock (_commandLock)
			{
				try
				{
					return command();
				}
				catch (Exception x)
				{
					log.Error("Instrument command failed", x);
					return -4;
				}
			}
		}

		/// <summary>
		/// Online the attached instrument is asked (and must have the serial, when one is given);
		/// offline the status saved for the serial is loaded, and later reads take the saved files.
		/// </summary>
		private int Open(string serial, bool online, bool cdc)
		{
			SerialNo = null;
			Firmware = null;
			Status = new Status();
			Config = new Config();
			Gastable = new Gastable();
			InstrumentLicence = new InstrumentLicence();
			_statusData = ConfigData = FeatureData = LogoData = HandSData = HandSLogData = DatalogData = _firmwareData = null;
			this.online = online;
			if (online ? (T1Dll.Ping(cdc) < 0) : (serial == null))
			{
				return -2;
			}

			SerialNo = serial;
			int result;
			byte[] data = ReadPart("status.iss", out result);
			SerialNo = null;
			if (data == null)
			{
				return result;
			}
			Status status = new Status();
			status.Parse(data);
			string serialNo = online ? status.SerialNo : serial;
			if ((serialNo == "") || ((serial != null) && (serial != serialNo)))
			{
				return -4;
			}
			Version firmware;
			Firmware = Version.TryParse(status.FirmwareVersion, out firmware) ? firmware : null;
			Status = status;
			_statusData = data;
			SerialNo = serialNo;
			return 0;
		}

		private int FeaturesReadCommand()
		{
			int result;
			FeatureData = ReadPart("features.iss", out result);
			return result;
		}

		/// <summary>
		/// Config keeps its object, which the config view edits, and takes the bytes read.
		/// </summary>
		private int ConfigReadCommand()
		{
			int result;
			ConfigData = ReadPart("config.iss", out result);
			if (ConfigData != null)
			{
				Config.SetBin(ConfigData);
			}
			return result;
		}

		private int ConfigWrite()
		{
			byte[] data = Config.GetBin();
			int result = WritePart("config.iss", data);
			if (result >= 0)
			{
				ConfigData = data;
			}
			return result;
		}

		private int LogoRead()
		{
			int result;
			LogoData = ReadPart("logo.bmp", out result);
			return result;
		}

		private int GastableRead()
		{
			int result;
			byte[] table = ReadPart("gastable.isg", out result);
			if (table != null)
			{
				int additional;
				byte[] names = ReadPart("additional.isg", out additional);
				string temp = Path.GetTempFileName();
				try
				{
					File.WriteAllBytes(temp, table);
					Gastable.LoadISG(temp);
					if (names != null)
					{
						File.WriteAllBytes(temp, names);
						Gastable.LoadAdditionalISG(temp);
					}
				}
				finally
				{
					File.Delete(temp);
				}
			}
			return result;
		}

		private int GastableWrite()
		{
			string temp = Path.GetTempFileName();
			try
			{
				Gastable.SaveISG(temp);
				int result = WritePart("gastable.isg", File.ReadAllBytes(temp));
				if (result >= 0)
				{
					Gastable.SaveAdditionalISG(temp);
					result = WritePart("additional.isg", File.ReadAllBytes(temp));
				}
				return result;
			}
			finally
			{
				File.Delete(temp);
			}
		}

		/// <summary>
		/// Takes the calibration's fields (named from prefix) afresh from the instrument's status.
		/// </summary>
		private int ReadCal(string prefix)
		{
			int result;
			byte[] data = ReadPart("status.iss", out result);
			if (data != null)
			{
				Status status = new Status();
				status.Parse(data);
				foreach (System.Reflection.FieldInfo field in typeof(Status).GetFields())
				{
					if (field.Name.StartsWith(prefix))
					{
						field.SetValue(Status, field.GetValue(status));
					}
				}
			}
			return result;
		}

		private int DatalogRead()
		{
			int result;
			DatalogData = ReadPart("datalog.isd", out result);
			return result;
		}

		/// <summary>
		/// Empties the datalog and the HandS log on the instrument.
		/// </summary>
		private int DatalogDeleteCommand()
		{
			int result = WritePart("datalog.isd", new byte[0]);
			return (result < 0) ? result : WritePart("handlog.isd", new byte[0]);
		}

		/// <summary>
		/// -1 when the instrument holds no HandS record.
		/// </summary>
		private int HandSRead()
		{
			int result;
			int logResult;
			HandSData = ReadPart("hands.isd", out result);
			HandSLogData = ReadPart("handlog.isd", out logResult);
			return (HandSData == null) ? -1 : result;
		}

		private int FirmwareWrite()
		{
			if (_firmwareData == null)
			{
				return -4;
			}
			return online ? T1Dll.FirmwareWrite(_firmwareData, _firmwareData.Length) : -2;
		}

		private byte[] ReadPart(string name, out int result)
		{
			byte[] data = null;
			if (online)
			{
				result = T1Dll.ReadFile(name, out data);
			}
			else
			{
				string path = Path.Combine(_folder ?? Folders.InstrumentFolder(SerialNo), name);
				result = File.Exists(path) ? 0 : -1;
				if (result == 0)
				{
					data = File.ReadAllBytes(path);
				}
			}
			return data;
		}

		/// <summary>
		/// Only an attached instrument can be written.
		/// </summary>
		private int WritePart(string name, byte[] data)
		{
			return online ? T1Dll.WriteFile(name, data, data.Length) : -2;
		}

		#endregion

		/// <summary>
		/// Ends the connection; what was read stays.
		/// </summary>
		public void Close()
		{
			online = false;
		}

		/// <summary>
		/// Keeps the firmware image that FirmwareWriteBegin sends.
		/// </summary>
		public void FirmwareLoad(string path)
		{
			_firmwareData = File.ReadAllBytes(path);
		}

		/// <summary>
		/// Builds the licence from the feature data read; no data gives a licence with nothing on.
		/// </summary>
		public void ProcessFeatureData()
		{
			InstrumentLicence = (FeatureData == null) ? new InstrumentLicence() : new InstrumentLicence(FeatureData);
		}

		/// <summary>
		/// Copies the files of the last read to a new folder under Snapshots, named by the time.
		/// </summary>
		public void CreateSnapshot()
		{
			string snapshot = Path.Combine(Folders.SnapshotsRoot(SerialNo), DateTime.Now.ToString("dd MMM yyyy HHmmss"));
			Directory.CreateDirectory(snapshot);
			foreach (Func<string, string> file in SavedFiles)
			{
				string path = file(SerialNo);
				if (File.Exists(path))
				{
					File.Copy(path, Path.Combine(snapshot, Path.GetFileName(path)), true);
				}
			}
		}

		/// <summary>
		/// Removes the files of the last read (not the snapshots).
		/// </summary>
		public void DeleteLastKnownFiles()
		{
			foreach (Func<string, string> file in SavedFiles)
			{
				Save(file(SerialNo), null);
			}
		}

		/// <summary>
		/// Removes the saved datalog and HandS log, after the instrument emptied its own.
		/// </summary>
		public void DeleteDatalogs()
		{
			Save(Folders.DatalogFile(SerialNo), null);
			Save(Folders.HandSLogFile(SerialNo), null);
			DatalogData = null;
			HandSLogData = null;
		}

		public void SaveStatus(string path) { Save(path, _statusData); }
		public void SaveFeatures(string path) { Save(path, FeatureData); }
		public void SaveConfig(string path) { Save(path, ConfigData); }
		public void SaveLogo(string path) { Save(path, LogoData); }
		public void SaveHandS(string path) { Save(path, HandSData); }
		public void SaveHandSLog(string path) { Save(path, HandSLogData); }
		public void SaveDatalog(string path) { Save(path, DatalogData); }
		public void SaveGastable(string path) { Gastable.SaveISG(path); }
		public void SaveAdditionalGastable(string path) { Gastable.SaveAdditionalISG(path); }

		/// <summary>
		/// Writes the data as it is; with no data, no file stays.
		/// </summary>
		private static void Save(string path, byte[] data)
		{
			if (data == null)
			{
				if (File.Exists(path))
				{
					File.Delete(path);
				}
			}
			else
			{
				File.WriteAllBytes(path, data);
			}
		}

		public void LoadDatalog(string path)
		{
			DatalogData = File.Exists(path) ? File.ReadAllBytes(path) : null;
		}

		public void LoadHandSLog(string path)
		{
			HandSLogData = File.Exists(path) ? File.ReadAllBytes(path) : null;
		}
	}
}
