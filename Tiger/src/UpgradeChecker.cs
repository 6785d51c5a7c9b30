using System;
using System.Diagnostics;
using System.IO;

namespace Tiger
{
	/// <summary>
	/// Looks for a newer installer of this program already downloaded to the download folder.
	/// </summary>
	public class UpgradeChecker
	{
		private static UpgradeChecker _checker;

		/// <summary>
		/// The folder the installers are downloaded to: Downloads in the working folder.
		/// </summary>
		public static string DownloadFolder = Path.Combine(Environment.CurrentDirectory, "Downloads");

		public static UpgradeChecker GetChecker()
		{
			if (_checker == null)
				_checker = new UpgradeChecker();
			return _checker;
		}

		/// <summary>
		/// The version details of the newest downloaded installer (*.exe) whose file version is
		/// above this program's, or null when there is none.
		/// </summary>
		public FileVersionInfo NewVersion
		{
			get
			{
				if (!Directory.Exists(DownloadFolder))
					return null;
				FileVersionInfo newest = null;
				Version newestVersion = typeof(UpgradeChecker).Assembly.GetName().Version;
				foreach (string file in Directory.GetFiles(DownloadFolder, "*.exe"))
				{
					FileVersionInfo info = FileVersionInfo.GetVersionInfo(file);
					Version version;
					if (Version.TryParse(info.FileVersion, out version) && version > newestVersion)
					{
						newest = info;
						newestVersion = version;
					}
				}
				return newest;
			}
		}

		public bool isNewVersionDownloaded()
		{
			return NewVersion != null;
		}
	}
}
