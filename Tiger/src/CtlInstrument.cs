using System;
using System.Windows.Forms;

namespace Tiger
{
	/// <summary>
	/// The view of an instrument node: whether that instrument is the one attached and read, and
	/// a snapshot of its last read.
	/// </summary>
	public class CtlInstrument : UserControl
	{
		private CtlHeader ctlHeader;
		private Label labelState;
		private Button buttonSnapshot;
		private Instrument _instrument;
		private string _serialNo;

		/// <summary>
		/// A snapshot was taken; action holds the serial number.
		/// </summary>
		public event SnapShotEventHandler SnapshotEvent;

		public CtlInstrument()
		{
			ctlHeader = new CtlHeader();
			ctlHeader.Dock = DockStyle.Top;
			labelState = new Label();
			labelState.SetBounds(8, 50, 500, 26);
			buttonSnapshot = new Button();
			buttonSnapshot.Text = Language.Take_Snapshot;
			buttonSnapshot.SetBounds(8, 80, 140, 26);
			buttonSnapshot.Click += new EventHandler(buttonSnapshot_Click);
			Controls.Add(labelState);
			Controls.Add(buttonSnapshot);
			Controls.Add(ctlHeader);
			UpdateState();
		}

		/// <summary>
		/// The instrument read while attached.
		/// </summary>
		public void DeviceArrived(Instrument instrument)
		{
			_instrument = instrument;
			UpdateState();
		}

		public void DeviceRemoved()
		{
			_instrument = null;
			UpdateState();
		}

		/// <summary>
		/// Shows the instrument of this serial number; a snapshot is offered only when it is the
		/// one attached.
		/// </summary>
		public void UpdateSnapshotSetting(string serialNo)
		{
			_serialNo = serialNo;
			ctlHeader.Init(Language.Instrument, serialNo);
			UpdateState();
		}

		private bool Attached
		{
			get { return (_instrument != null) && (_serialNo != null) && (_serialNo == _instrument.SerialNo); }
		}

		private void UpdateState()
		{
			labelState.Text = Attached ? $"{Language.Instrument_attached} - {Language.Firmware_Version} {_instrument.FirmwareVersion}" : Language.Not_attached;
			buttonSnapshot.Enabled = Attached;
		}

		private void buttonSnapshot_Click(object sender, EventArgs e)
		{
			_instrument.CreateSnapshot();
			SnapshotEvent?.Invoke(this, new ConnectEventArgs(_serialNo));
		}
	}
}
