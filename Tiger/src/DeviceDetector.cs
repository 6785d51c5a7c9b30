using System;
using System.Windows.Forms;

namespace Tiger
{
	public class DriveDetectorEventArgs : EventArgs
	{
	}

	public delegate void DriveDetectorEventHandler(object sender, DriveDetectorEventArgs e);

	/// <summary>
	/// Turns the device-change messages the form receives into DeviceArrived and DeviceRemoved,
	/// and asks the USB library whether an instrument is attached.
	/// </summary>
	public class DeviceDetector
	{
		private const int WM_DEVICECHANGE = 0x0219;
		private const int DBT_DEVICEARRIVAL = 0x8000;
		private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

		public event DriveDetectorEventHandler DeviceArrived;
		public event DriveDetectorEventHandler DeviceRemoved;

		/// <summary>
		/// The form passes every message it gets to WndProc.
		/// </summary>
		public DeviceDetector(Form form)
		{
		}

		public void WndProc(ref Message m)
		{
			if (m.Msg == WM_DEVICECHANGE)
			{
				int change = m.WParam.ToInt32();
				if (change == DBT_DEVICEARRIVAL)
				{
					DeviceArrived?.Invoke(this, new DriveDetectorEventArgs());
				}
				else if (change == DBT_DEVICEREMOVECOMPLETE)
				{
					DeviceRemoved?.Invoke(this, new DriveDetectorEventArgs());
				}
			}
		}

		public bool IsTigerPresent()
		{
			return (T1Dll.Ping(false) >= 0) || (T1Dll.Ping(true) >= 0);
		}

		public bool IsTigerCDC()
		{
			return T1Dll.Ping(true) >= 0;
		}
	}
}
