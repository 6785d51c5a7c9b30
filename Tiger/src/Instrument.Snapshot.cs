namespace Tiger
{
	public partial class Instrument
	{
		/// <summary>
		/// Takes the instrument as a snapshot folder holds it (the files a read leaves, see
		/// CreateSnapshot), through the reads of an offline open. With no folder only the serial
		/// number is set; a part whose file is missing stays empty.
		/// </summary>
		public void LoadSnapshot(string serial, string folder)
		{
			_folder = folder;
			Run(() => Open((folder == null) ? null : serial, false, false));
			SerialNo = serial;
			if (folder != null)
			{
				Run(ConfigReadCommand);
				Run(GastableRead);
				Run(FeaturesReadCommand);
				ProcessFeatureData();
				Run(LogoRead);
				Run(HandSRead);
				Run(DatalogRead);
			}
		}
	}
}
