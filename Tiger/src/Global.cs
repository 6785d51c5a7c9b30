using System;
using System.Windows.Forms;

namespace Tiger
{
	/// <summary>
	/// What the views share: the main window, the open instrument and the software licence.
	/// </summary>
	public static class Global
	{
		public static FormMain FormMain;
		public static Form Main;
		public static ILockableForm MainWindow;
		public static TEvent _TEvent = new TEvent();
		public static string FeatureManageLogin;
		public static string FeatureManagePassword;
		public static Instrument MyInstrument = new Instrument();
		public static SoftwareLicence SoftwareLicence;
	}

	/// <summary>
	/// A form that disables its input while a long command runs.
	/// </summary>
	public interface ILockableForm
	{
		void LockGUI();
		void UnlockGUI();
	}

	public class TEventArgs : EventArgs
	{
		public string Text;

		public TEventArgs(string text)
		{
			Text = text;
		}
	}

	/// <summary>
	/// The program's trace messages; the debug view listens to them.
	/// </summary>
	public class TEvent
	{
		public event EventHandler<TEventArgs> Raised;

		public void Raise(TEventArgs e)
		{
			Raised?.Invoke(this, e);
		}
	}

	public class CommandCompletedArgs : EventArgs
	{
		/// <summary>
		/// Below 0 is a failure; -1000 means no space on the instrument.
		/// </summary>
		public int ResultCode;

		public CommandCompletedArgs(int resultCode)
		{
			ResultCode = resultCode;
		}
	}

	public delegate void CommandCompletedHandler(object sender, CommandCompletedArgs args);
	public delegate void ConnectEventHandler(object sender, ConnectEventArgs e);
	public delegate void DeleteEventHandler(object sender, ConnectEventArgs e);
	public delegate void SnapShotEventHandler(object sender, ConnectEventArgs e);
}
