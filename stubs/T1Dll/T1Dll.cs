// Stand-in for T1Dll, the instrument's USB library, together with the instrument itself.
// The instrument's memory is the folder named by the TIGER_INSTRUMENT environment variable: each
// file in it is one file on the instrument (status.iss, config.iss, gastable.isg, datalog.isd ...).
// With no such folder no instrument is attached. Feature licences are refused, as the maker's
// licence check can't be had here.
using System;
using System.IO;

namespace Tiger
{
	/// <summary>
	/// Talks to the attached instrument. Calls return a value below 0 on failure: -1 when the file
	/// is not on the instrument, -2 when no instrument answers, -3 when it refuses, -1000 when its
	/// memory is full.
	/// </summary>
	public static class T1Dll
	{
		public delegate int LogCommandDelegate(string msg);
		public delegate int LogAppendDelegate(string msg);
		public delegate int StatusDelegate(string msg, int code);
		public delegate int ProgressDelegate(int total, int sofar);

		/// <summary>
		/// The environment variable that names the instrument's folder.
		/// </summary>
		public const string FolderSetting = "TIGER_INSTRUMENT";

		private static LogCommandDelegate _logCommand;
		private static LogAppendDelegate _logAppend;
		private static StatusDelegate _status;
		private static ProgressDelegate _progress;
		private static string _logFile;

		/// <summary>
		/// Sets the callbacks. With logToFile every command is also appended to logFile.
		/// </summary>
		public static int InitWithCallback(string logFile, bool logToFile, LogCommandDelegate logCommand, LogAppendDelegate logAppend, StatusDelegate status, ProgressDelegate progress)
		{
			_logFile = logToFile ? logFile : null;
			_logCommand = logCommand;
			_logAppend = logAppend;
			_status = status;
			_progress = progress;
			return 0;
		}

		private static string Folder()
		{
			string folder = Environment.GetEnvironmentVariable(FolderSetting);
			return (!string.IsNullOrEmpty(folder) && Directory.Exists(folder)) ? folder : null;
		}

		private static void Log(string command)
		{
			_logCommand?.Invoke(command);
			_logAppend?.Invoke(command);
			if (_logFile != null)
			{
				File.AppendAllText(_logFile, DateTime.Now.ToString("s") + " " + command + Environment.NewLine);
			}
		}

		/// <summary>
		/// 0 when an instrument answers on the given interface. This instrument is attached as a
		/// bulk device, so it never answers as CDC.
		/// </summary>
		public static int Ping(bool cdc)
		{
			return (!cdc && Folder() != null) ? 0 : -2;
		}

		public static int ReadFile(string name, out byte[] data)
		{
			data = null;
			string folder = Folder();
			Log("Read " + name);
			if (folder == null)
			{
				return -2;
			}
			string path = Path.Combine(folder, name);
			if (!File.Exists(path))
			{
				_status?.Invoke(name + " not found", -1);
				return -1;
			}
			data = File.ReadAllBytes(path);
			_progress?.Invoke(data.Length, data.Length);
			_status?.Invoke("Read " + name, 0);
			return data.Length;
		}

		/// <summary>
		/// Stores the data as the named file. The memory holds FileSystemCapacity bytes (from its
		/// status.iss) at most.
		/// </summary>
		public static int WriteFile(string name, byte[] data, int length)
		{
			string folder = Folder();
			Log("Write " + name);
			if (folder == null)
			{
				return -2;
			}
			string path = Path.Combine(folder, name);
			long used = length;
			foreach (string file in Directory.GetFiles(folder))
			{
				if (!string.Equals(Path.GetFileName(file), name, StringComparison.OrdinalIgnoreCase))
				{
					used += new FileInfo(file).Length;
				}
			}
			if (used > Capacity(folder))
			{
				_status?.Invoke("No space for " + name, -1000);
				return -1000;
			}
			byte[] bytes = new byte[length];
			Array.Copy(data, bytes, length);
			File.WriteAllBytes(path, bytes);
			_progress?.Invoke(length, length);
			_status?.Invoke("Written " + name, 0);
			return 0;
		}

		private static long Capacity(string folder)
		{
			string status = Path.Combine(folder, "status.iss");
			if (File.Exists(status))
			{
				foreach (string line in File.ReadAllLines(status))
				{
					long capacity;
					if (line.StartsWith("FileSystemCapacity=") && long.TryParse(line.Substring(19).Trim(), out capacity))
					{
						return capacity;
					}
				}
			}
			return long.MaxValue;
		}

		/// <summary>
		/// Writes a new firmware image and takes it up: a "FirmwareVersion=x.y.z" line in the image
		/// becomes the version the instrument's status reports.
		/// </summary>
		public static int FirmwareWrite(byte[] data, int length)
		{
			int result = WriteFile("firmware.bin", data, length);
			string status = (result < 0) ? null : Path.Combine(Folder(), "status.iss");
			if (status != null && File.Exists(status))
			{
				string version = null;
				foreach (string line in System.Text.Encoding.ASCII.GetString(data, 0, length).Split('\n'))
				{
					if (line.StartsWith("FirmwareVersion="))
					{
						version = line.Trim();
					}
				}
				if (version != null)
				{
					string[] lines = File.ReadAllLines(status);
					for (int i = 0; i < lines.Length; i++)
					{
						if (lines[i].StartsWith("FirmwareVersion="))
						{
							lines[i] = version;
						}
					}
					File.WriteAllLines(status, lines);
				}
			}
			return result;
		}

		/// <summary>
		/// The instrument checks a feature licence against the maker's key before taking it. That
		/// check can't be had here, so every licence is refused.
		/// </summary>
		public static int FeatureWrite(byte[] data, int length)
		{
			Log("FeatureWrite");
			if (Folder() == null)
			{
				return -2;
			}
			_status?.Invoke("Feature licence refused", -3);
			return -3;
		}
	}
}
