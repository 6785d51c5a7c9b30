/*
 * Hosts the main window: a navigator tree on the left and a body panel on the right that shows one
 * view control at a time. Every view is created once in the constructor, docked and hidden, and
 * ChangeView/HideViews swap which one is visible according to the selected node, whose Name is a
 * comma-separated key such as "Instrument,<serial>". Reading an instrument runs as a state
 * machine. ReadAll sets the static _NextControllerState and locks the GUI. Each Controller call
 * then starts one step and records the next, and that step's completion handler moves to the UI
 * thread, saves data, adds a tree node and calls Controller again. Device arrival and removal, fed
 * through WndProc to DeviceDetector, toggle _device_present, and Controller stops the sequence
 * when the device is gone.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Web;
using System.IO;
using System.Collections.Generic;

namespace Tiger
{
	/// <summary>
	/// Implements ILockableForm through LockGUI and UnlockGUI, which the read sequence uses to
	/// disable the tree and body panel while it runs.
	/// </summary>
	public class FormMain : System.Windows.Forms.Form, ILockableForm
	{
		/// <summary>
		/// Held in fields rather than locals so the delegate objects handed to
		/// T1Dll.InitWithCallback stay referenced for as long as the form lives.
		/// </summary>
		private T1Dll.LogCommandDelegate 	OnLogCommand;
		private T1Dll.LogAppendDelegate		OnLogAppend;
		private T1Dll.StatusDelegate 			OnStatus;
		private T1Dll.ProgressDelegate 		OnProgress;

		/// <summary>
		/// Each view control below is created once in the constructor, parented to panelBody,
		/// docked to fill and hidden; only ChangeView shows one again.
		/// </summary>
		private CtlHome homeControl;
		private CtlConnect connectControl;
		private CtlInstrument instrumentControl;
		private CtlSummary summaryControl;
		private CtlConfig configControl;
		private CtlDatalog datalogControl;
		/// <summary>
		/// A second CtlDatalog instance used for Health and Safety sessions (LoadHandSSession,
		/// SetHandS), kept apart from datalogControl, which shows datalog sessions.
		/// </summary>
		private CtlDatalog HandSdatalogControl;
		private CtlHandS handsControl;
		private CtlGasTable gasTableControl;
		private CtlHelp	helpControl;
		private CtlFirmware firmwareControl;
		private CtlLogo logoControl;
		private CtlFeature featureControl;

		/// <summary>
		/// Session list for the datalog; shown for the "Datalog" tree node, and its Sessions are
		/// passed to datalogControl.
		/// </summary>
		private UCSessions _SessionsView;
		/// <summary>
		/// Shown instead of handsControl when the instrument has non-empty HandSLogData; see the
		/// "HandS" case in ChangeView.
		/// </summary>
		private UCHandSSessions _HandSLogSessions;
		private UCDebug _DebugView;
		private UCSnapshots _Snapshot;
		
		private UCService _ServiceView;

		private System.ComponentModel.IContainer components;


		/// <summary>
		/// One UCSnapshots per instrument serial whose snapshots have been loaded; LoadSnapshots
		/// adds to it and GetSnapshot searches it by Instrument.SerialNo. Nothing in this class
		/// removes entries.
		/// </summary>
		private ArrayList _Snapshots;

		/// <summary>
		/// Event-driven device detector
		/// </summary>
		public DeviceDetector mDetector;

		private static readonly log4net.ILog log = log4net.LogManager.GetLogger( typeof(FormMain)) ;
		private string _OpenInstrumentSerialNo;
		/// <summary>
		/// True while an instrument is taken to be attached; set only by HandleDeviceArrived and
		/// HandleDeviceRemoved, and checked together with mDetector.IsTigerPresent() before each
		/// read step.
		/// </summary>
		private bool _device_present = false;
		/// <summary>
		/// Not reassigned in this class; when false, LoadSnapshots does nothing and the read
		/// sequence goes from the service step straight to the summary.
		/// </summary>
		private bool _AllowSnapshots = true;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TreeView treeViewNavigator;
		private System.Windows.Forms.Panel panelBody;
		private System.Windows.Forms.Panel panelTitle;
		private System.Windows.Forms.Button buttonExit;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatus;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;

		/// <summary>
		/// Set in the InstrumentTreeAskSnapshot state: the instrument's snapshots folder and a
		/// per-second timestamped subfolder path, used only to test for existing folders.
		/// </summary>
		private static string snapshotsRoot;
		private static string snapshotRoot;

		public FormMain()
		{
			InitializeComponent();
			this.Load += new EventHandler(FormMain_Load);
			Global.FormMain = this;
			_Snapshots = new ArrayList();
			// Restores the placement saved by SaveSettings; a NullReferenceException from the
			// settings is swallowed, so the designer size and position stay.
			try
			{
				Point location = Tiger.Properties.Settings.Default.WindowLocation;
				Size size = Tiger.Properties.Settings.Default.WindowSize;
				this.StartPosition = FormStartPosition.Manual;
				this.Location = location;
				this.Size = size;
			}
			catch(System.NullReferenceException){}
			_DebugView = new UCDebug();
			_DebugView.Parent = this.panelBody;
			_DebugView.Hide();
			_DebugView.Dock = DockStyle.Fill;

			// Creates and hides the debug view before the licence and folders are set up, so it
			// exists for every later HideViews call.
			Global._TEvent.Raise( new TEventArgs("Initializing"));

			// The licence loaded here is what the LogoEdit and Service checks in Controller read
			// later.
			Global.SoftwareLicence = new SoftwareLicence();
			Global.SoftwareLicence.LoadFromFile( Tiger.Properties.Settings.Default.UserId, "licence.isu");

			this.panelTitle.Visible = false;
			this.button1.Visible = false;
 

			// The instruments root is relative to the current directory, not the executable
			// folder; it holds one subfolder per instrument serial. It must exist before
			// NavigatorLoad, because DirectoryInfo.GetDirectories throws on a missing folder.
			Configuration.Folders._InstrumentsRoot = Path.Combine( Environment.CurrentDirectory, "Instruments");
			Configuration.Folders.LogRoot = Path.GetDirectoryName( Application.ExecutablePath);
			
			Directory.CreateDirectory( Configuration.Folders._InstrumentsRoot);

			homeControl = new CtlHome();
			homeControl.Parent = this.panelBody;
			homeControl.Dock = DockStyle.Fill;
			homeControl.Hide();

			connectControl = new CtlConnect();
			connectControl.Parent = this.panelBody;
			connectControl.Dock = DockStyle.Fill;
			connectControl.Hide();
			// Read and Skip requests from the connect view start the read sequence through
			// connectControl_connectEvent; a delete rebuilds the tree.
			connectControl.connectEvent += new ConnectEventHandler(connectControl_connectEvent);
			connectControl.deleteEvent += new DeleteEventHandler(connectControl_deleteEvent);
			
			instrumentControl = new CtlInstrument();
			instrumentControl.Parent = this.panelBody;
			instrumentControl.Dock = DockStyle.Fill;
			instrumentControl.Hide();
			instrumentControl.SnapshotEvent += new SnapShotEventHandler(instrumentControl_SnapshotEvent);


			summaryControl = new CtlSummary();
			summaryControl.Parent = this.panelBody;
			summaryControl.Dock = DockStyle.Fill;
			summaryControl.Hide();

			configControl = new CtlConfig();
			configControl.Parent = this.panelBody;
			configControl.Dock = DockStyle.Fill;
			configControl.Hide();

			datalogControl = new CtlDatalog();
			datalogControl.Parent = this.panelBody;
			datalogControl.Hide();
			datalogControl.Dock = DockStyle.Fill;

			HandSdatalogControl = new CtlDatalog();
			HandSdatalogControl.Parent = this.panelBody;
			HandSdatalogControl.Hide();
			HandSdatalogControl.Dock = DockStyle.Fill;

			handsControl = new CtlHandS();
			handsControl.Parent = this.panelBody;
			handsControl.Hide();
			handsControl.Dock = DockStyle.Fill;
			
			_HandSLogSessions = new UCHandSSessions();
			_HandSLogSessions.Parent = this.panelBody;
			_HandSLogSessions.Hide();
			_HandSLogSessions.Dock = DockStyle.Fill;

			gasTableControl = new CtlGasTable();
			gasTableControl.Parent = this.panelBody;
			gasTableControl.Hide();
			gasTableControl.Dock = DockStyle.Fill;

			helpControl = new CtlHelp();
			helpControl.Parent = this.panelBody;
			helpControl.Dock = DockStyle.Fill;
			helpControl.Hide();

			firmwareControl = new CtlFirmware();
			firmwareControl.Parent = this.panelBody;
			firmwareControl.Hide();
			firmwareControl.Dock = DockStyle.Fill;

			logoControl = new CtlLogo();
			logoControl.Parent = this.panelBody;
			logoControl.Hide();
			logoControl.Dock = DockStyle.Fill;

			featureControl = new CtlFeature();
			featureControl.Parent = this.panelBody;
			featureControl.Hide();
			featureControl.Dock = DockStyle.Fill;
			featureControl.FeatureEvent += new FeatureEventHandler(featureControl_FeatureEvent);

			_ServiceView = new UCService();
			_ServiceView.Parent = this.panelBody;
			_ServiceView.Hide();
			_ServiceView.Dock = DockStyle.Fill;

			_SessionsView = new UCSessions();
			_SessionsView.Parent = this.panelBody;
			_SessionsView.Hide();
			_SessionsView.Dock = DockStyle.Fill;
			
			// Runs after every view is created, since it calls connectControl.ClearInstruments and
			// AddInstrument.
			NavigatorLoad();
			try
			{
				// A failure here is logged and shown, but construction carries on, so the form
				// still opens with a status strip that the library never updates.
				OnLogCommand = new T1Dll.LogCommandDelegate( LogCommandCallback);
				OnLogAppend = new T1Dll.LogAppendDelegate( LogAppendCallback);
				OnStatus = new T1Dll.StatusDelegate( StatusCallback);
				OnProgress = new T1Dll.ProgressDelegate( MyProgress);
				T1Dll.InitWithCallback( @"usblog.txt", false, OnLogCommand, OnLogAppend, OnStatus, OnProgress);
				SetIdle();
			}
			catch( Exception x)
			{
				log.Error( "Exception initialising", x);
				CubMessageBox.Show( x.Message);
			}

			// Created after all views exist, because the initial arrival or removal path below
			// calls into connectControl, instrumentControl and the snapshot views.
			mDetector = new DeviceDetector(this);

			// A negative Ping result is taken as no instrument attached and the removal path runs
			// to put the views into their disconnected state; any other result runs the arrival
			// path.
			if (Instrument.Ping(mDetector.IsTigerCDC()) < 0)
			{
				_device_present = true;
				HandleDeviceRemoved();
			}
			else
			{
				_device_present = false;
				HandleDeviceArrived();
			}

			// The handlers are attached only after the initial state is settled, so the detector
			// cannot run them during the startup check.
			mDetector.DeviceArrived += new DriveDetectorEventHandler(mDetector_DeviceArrived);
			mDetector.DeviceRemoved += new DriveDetectorEventHandler(mDetector_DeviceRemoved);
		}

		private void FormMain_Load(object sender, EventArgs e)
		{
			// Registers the form globally for other classes, including the ILockableForm user.
			Global.Main = this;
			Global.MainWindow = this; // for ILockableForm
			
			this.Text = "Tiger PC";


			// One-shot timer: timer_Tick disables it on its first tick, so the upgrade check runs
			// once, about a second after the window has loaded.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Tick += new EventHandler(timer_Tick);
			timer.Interval = 1000;
			timer.Enabled = true;
		}

		/// <summary>
		/// Disables the timer before the message box, because the box can stay open past the next
		/// interval and the check would otherwise repeat.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			(sender as System.Windows.Forms.Timer).Enabled = false;
			if (UpgradeChecker.GetChecker().isNewVersionDownloaded())
			{
				CubMessageBox.Show($"{Language.A_new_version_is_available}{Environment.NewLine}{UpgradeChecker.GetChecker().NewVersion.FileVersion}");
			}
		}

		private void instrumentControl_SnapshotEvent(object sender, ConnectEventArgs e)
		{
			NewSnapshot();
		}

		/// <summary>
		/// For "configupdate" the config view first reloads the instrument's config bytes; the
		/// feature mask is applied for every action.
		/// </summary>
		private void featureControl_FeatureEvent(object sender, FeatureEventArgs e)
		{
			if (e.action == "configupdate")
			{
				configControl.SetConfigBin(Global.MyInstrument.ConfigData);
			}

			configControl.ApplyFeatureMask();
		}

		/// <summary>
		/// Detector events can arrive off the UI thread; Invoke re-enters this method synchronously
		/// on the UI thread and the original call returns.
		/// </summary>
		private void mDetector_DeviceRemoved(object sender, DriveDetectorEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(delegate { mDetector_DeviceRemoved(sender, e); }));
				return;
			}

			// A removal is acted on only if an instrument was present and the detector no longer
			// sees one, so unrelated devices being removed change nothing.
			if (_device_present)
			{
				if (!mDetector.IsTigerPresent())
				{
					HandleDeviceRemoved();
				}
			}
		}

		/// <summary>
		/// Same marshalling as the removal handler; an arrival is handled only when the detector
		/// sees the instrument and the form did not already have it as present.
		/// </summary>
		private void mDetector_DeviceArrived(object sender, DriveDetectorEventArgs e)
		{
			try
			{
				if (this.InvokeRequired)
				{
					this.Invoke(new MethodInvoker(delegate { mDetector_DeviceArrived(sender, e); }));
					return;
				}

				if (mDetector.IsTigerPresent() == true)
				{
					if (_device_present != true)
					{
						HandleDeviceArrived();
					}
				}
			}
			catch (System.MissingMethodException X)
			{
				CubMessageBox.Show("Missing method " + X.Message);
			}
		}

		/// <summary>
		/// Only the connect view reacts to arrival; reading starts later when the user chooses Read
		/// or Skip.
		/// </summary>
		private void HandleDeviceArrived()
		{
			_device_present = true;
			connectControl.DeviceArrived();
		}

		/// <summary>
		/// Puts every view into the disconnected state, then removes the tree children that ReadAll
		/// added for the open instrument. Snapshots nodes are kept. If the selection was on a
		/// removed node, the instrument node becomes selected. When no instrument is open (SerialNo
		/// null), the tree is left alone.
		/// </summary>
		private void HandleDeviceRemoved()
		{
			_device_present = false;
			connectControl.DeviceRemoved();
			instrumentControl.DeviceRemoved();
			foreach (UCSnapshots snap in _Snapshots)
			{
				snap.DeviceRemoved();
			}
			// Tracks whether any removed node was selected, because removing the selected node
			// would leave the body showing a view for data that is gone.
			bool selected = false;
			if (Global.MyInstrument.SerialNo != null)
			{
				TreeNode tnControl = this.FindInstrumentNode(Global.MyInstrument.SerialNo);
				if (tnControl != null)
				{
					// Unlike the other children, the summary node key carries the serial, e.g.
					// "Summary,12345678".
					TreeNode tn = tnControl.Nodes[$"Summary,{Global.MyInstrument.SerialNo}"];
					if (tn != null)
					{
						if (this.treeViewNavigator.SelectedNode == tn)
						{
							selected = true;
						}
						tnControl.Nodes.Remove(tn);
					}
					tn = tnControl.Nodes["Features"];
					if (tn != null)
					{
						if (this.treeViewNavigator.SelectedNode == tn)
						{
							selected = true;
						}
						tnControl.Nodes.Remove(tn);
					}
					tn = tnControl.Nodes["Config"];
					if (tn != null)
					{
						if( this.treeViewNavigator.SelectedNode == tn) 
						{
							selected = true;
						}
						tnControl.Nodes.Remove( tn);
					}
					tn = tnControl.Nodes["Logo"];
					if (tn != null)
					{
						if (this.treeViewNavigator.SelectedNode == tn)
						{
							selected = true;
						}
						tnControl.Nodes.Remove(tn);
					}
					tn = tnControl.Nodes["GasTable"];
					if (tn != null)
					{
						if (this.treeViewNavigator.SelectedNode == tn)
						{
							selected = true;
						}
						tnControl.Nodes.Remove(tn);
					}
					tn = tnControl.Nodes["Firmware"];
					if (tn != null)
					{
						if (this.treeViewNavigator.SelectedNode == tn)
						{
							selected = true;
						}
						tnControl.Nodes.Remove(tn);
					}
					tn = tnControl.Nodes["HandS"];
					if (tn != null)
					{
						if (this.treeViewNavigator.SelectedNode == tn)
						{
							selected = true;
						}
						tnControl.Nodes.Remove(tn);
					}
					tn = tnControl.Nodes["Datalog"];
					if (tn != null)
					{
						if (this.treeViewNavigator.SelectedNode == tn)
						{
							selected = true;
						}
						tnControl.Nodes.Remove(tn);
					}
					tn = tnControl.Nodes["Service"];
					if (tn != null)
					{
						if (this.treeViewNavigator.SelectedNode == tn)
						{
							selected = true;
						}
						tnControl.Nodes.Remove(tn);
					}

					// Reselecting the instrument node fires AfterSelect, which switches the body
					// to the instrument view.
					if (selected)
					{
						this.treeViewNavigator.SelectedNode = tnControl;
						this.treeViewNavigator.Select();
						this.treeViewNavigator.Focus();
					}
					// Drops the handler OpenInstrument attached, before the instrument is closed.
					Global.MyInstrument.ConfigWriteCompleted -= new CommandCompletedHandler(MyInstrument_ConfigWriteCompleted);
					Global.MyInstrument.Close();
				}
			}
		}


		/// <summary>
		/// The base handler runs first; then the detector sees every window message so it can raise
		/// DeviceArrived and DeviceRemoved. mDetector is assigned near the end of the constructor,
		/// so the null check covers messages that come earlier.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (mDetector != null)
			{
				mDetector.WndProc(ref m);
			}
		}

		/// <summary>
		/// Rebuilds the tree after an instrument folder is deleted and selects the Connect node,
		/// which NavigatorLoad always adds, so Find(...)[0] has an element.
		/// </summary>
		private void connectControl_deleteEvent(object sender, ConnectEventArgs e)
		{
			NavigatorLoad();
			treeViewNavigator.SelectedNode = treeViewNavigator.Nodes.Find("Connect", false)[0];
			this.treeViewNavigator.Select();
			this.treeViewNavigator.Focus();
			UpdateInstrumentList();
		}


		/// <summary>
		/// Linear search by serial; returns null when LoadSnapshots has not yet run for that
		/// serial. The snapshot cases in AfterSelect rely on LoadSnapshots creating the node and
		/// the control together.
		/// </summary>
		private UCSnapshots GetSnapshot(string serialno)
		{
			foreach( UCSnapshots snap in _Snapshots)
			{
				if( snap.Instrument.SerialNo.Equals( serialno))
				{
					return( snap);
				}
			}
			return( null);
		}

		/// <summary>
		/// May be called from a library thread; BeginInvoke queues the same call on the UI thread
		/// without waiting, so this returns 0 at once and the label updates later.
		/// </summary>
		private int LogCommandCallback(string msg)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new T1Dll.LogCommandDelegate(LogCommandCallback), new object[] { msg });
			}
			else
			{
				this.toolStripStatusLabel1.Text = msg.Trim();
				this.statusStrip1.Refresh();
			}
			return (0);
		}

		/// <summary>
		/// Appended log text is discarded; only the 0 return is given back.
		/// </summary>
		private int LogAppendCallback(string msg)
		{
			return( 0);
		}

		/// <summary>
		/// Same marshalling as LogCommandCallback; code is passed along but not used when the label
		/// is set.
		/// </summary>
		public int StatusCallback( string msg, int code)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke( new T1Dll.StatusDelegate( StatusCallback), new object[] { msg, code });
			}
			else
			{
				this.toolStripStatusLabel1.Text = msg.Trim();
				this.statusStrip1.Refresh();
			}
			return( 0);
		}

		/// <summary>
		/// Maximum is set before Value so a larger total is accepted; sofar must lie within
		/// 0..total, or the progress bar rejects the value.
		/// </summary>
		public int MyProgress( int total, int sofar)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke( new T1Dll.ProgressDelegate( MyProgress), new object[] { total, sofar });
			}
			else
			{
				this.toolStripProgressBar1.Minimum = 0;
				this.toolStripProgressBar1.Maximum = total;
				this.toolStripProgressBar1.Value = sofar;
				this.statusStrip1.Refresh();
			}
			return( 0);
		}


		#region ILockableForm
		/// <summary>
		/// Disables the body panel and the navigator so the user cannot switch views or start
		/// another read while the sequence runs; UnlockGUI is called at the final state and on each
		/// abort path.
		/// </summary>
		public void LockGUI()
		{
			panelBody.Enabled = false;
			treeViewNavigator.Enabled = false;
		}


		public void UnlockGUI()
		{
			panelBody.Enabled = true;
			treeViewNavigator.Enabled = true;
		}
		#endregion


		/// <summary>
		/// Resets the status strip to the localized ready text with an empty progress bar.
		/// </summary>
		public void SetIdle()
		{
			this.toolStripStatusLabel1.Text = Language.Ready;
			toolStripProgressBar1.Value = 0;
		}

		/// <summary>
		/// Negative codes add the error number, e.g. (-3, "Read") shows "&lt;time&gt; Read (Error
		/// -3)"; zero or positive shows "&lt;time&gt; Read". The progress bar is reset either way.
		/// </summary>
		private void SetDone(int resultCode, string resultText)
		{
			if (resultCode >= 0)
			{
				this.toolStripStatusLabel1.Text = $"{DateTime.Now.ToLongTimeString()} {resultText}";
			}
			else
			{
				this.toolStripStatusLabel1.Text = $"{DateTime.Now.ToLongTimeString()} {resultText} (Error {resultCode})";
			}
			toolStripProgressBar1.Value = 0;
		}

		/// <summary>
		/// The selected node decides what is read: on the Connect node, Read runs ReadAll(null,
		/// true); on a node such as "Instrument,12345678", it runs ReadAll("12345678", true). Skip
		/// starts an offline read (online false) and needs a serial in the node name, so on the
		/// Connect node it does nothing.
		/// </summary>
		private void connectControl_connectEvent(object sender, ConnectEventArgs e)
		{
			switch (e.action)
			{
				case "Read":
					{
						string[] nameFields = treeViewNavigator.SelectedNode.Name.Split(",".ToCharArray());
						if (nameFields[0] == "Connect") // initial startup all
						{
							ReadAll(null, true);
						}
						else if ((nameFields.Length > 1))
						{
							ReadAll(nameFields[1], true);
						}
					}
					break;
				case "Skip":
					{
						string[] nameFields = treeViewNavigator.SelectedNode.Name.Split(",".ToCharArray());
						if (nameFields.Length >= 2)
						{
							ReadAll(nameFields[1], false);
						}
					}
					break;
			}
		}

		/// <summary>
		/// Hides every view, including each snapshot view, without the per-view checks of the
		/// overload below.
		/// </summary>
		private void HideViews()
		{
			_DebugView.Hide();
			homeControl.Hide();
			summaryControl.Hide();
			configControl.Hide();
			logoControl.Hide();
			datalogControl.Hide();
			HandSdatalogControl.Hide();
			handsControl.Hide();
			_HandSLogSessions.Hide();
			gasTableControl.Hide();
			helpControl.Hide();
			firmwareControl.Hide();
			featureControl.Hide();
			connectControl.Hide();
			instrumentControl.Hide();
			_ServiceView.Hide();
			_SessionsView.Hide();
			foreach( UCSnapshots snap in this._Snapshots)
			{
				snap.Hide();
			}
		}

		/// <summary>
		/// Hides every view except the one named by newView, so the target is not hidden and shown
		/// again. instrumentControl is always hidden, because its key "ConnectOrOffline" has no
		/// check; ChangeView shows it again right after. Snapshot views are kept only for the
		/// serial being shown.
		/// </summary>
		private void HideViews( string newView, string serialno)
		{
			log.Debug("HideViews but not " + newView + " " + serialno);
			if (newView != "Debug")
			{
				_DebugView.Hide();
			}
			if( newView != "Home")
			{
				homeControl.Hide();
			}
			if (newView != "Summary")
			{
				summaryControl.Hide();
			}
			if (newView != "Config")
			{
				configControl.Hide();
			}
			if (newView != "Logo")
			{
				logoControl.Hide();
			}
			if (newView != "Datalog")
			{
				datalogControl.Hide();
			}

			if (newView != "HandSDatalog")
			{
				HandSdatalogControl.Hide();
			}
			// The H and S key covers both handsControl and the session list, because ChangeView
			// picks one of the two for "HandS".
			if (newView != "HandS")
			{
				handsControl.Hide();
				_HandSLogSessions.Hide();
			}

			if (newView != "GasTable")
			{
				gasTableControl.Hide();
			}
			if (newView != "Help")
			{
				helpControl.Hide();
			}
			if (newView != "Firmware")
			{
				firmwareControl.Hide();
			}
			if (newView != "Features")
			{
				featureControl.Hide();
			}
			if (newView != "Connect")
			{
				connectControl.Hide();
			}
			instrumentControl.Hide();

			if (newView != "Service")
			{
				this._ServiceView.Hide();
			}
			if (newView != "Sessions")
			{
				this._SessionsView.Hide();
			}
			foreach (UCSnapshots snap in this._Snapshots)
			{
				// Any snapshot view not matching both the Snapshots key and the serial has its
				// inner views cleared before it is hidden.
				if ((newView != "Snapshots") || (serialno != snap.Instrument.SerialNo))
				{
					snap.HideViews("");
					snap.Hide();
				}
			}
		}

		/// <summary>
		/// Forwards a lock state change to the views that react to it.
		/// </summary>
		public void LockChanged()
		{
			gasTableControl.LockChanged();
			logoControl.LockChanged();
			firmwareControl.LockChanged();
			_SessionsView.LockChanged();
			_HandSLogSessions.LockChanged();
			featureControl.LockChanged();
		}


		private void ChangeView( string newView)
		{
			ChangeView(newView, "");
		}

		/// <summary>
		/// Hides the others first, then shows the view for the key; a key with no case here, such
		/// as "" or "Calibration", leaves every view hidden.
		/// </summary>
		private void ChangeView( string newView, string serialno)
		{
			HideViews( newView, serialno);
			switch (newView)
			{
				case "Debug":
					this._DebugView.Show();
					break;

				case "Home":
					this.homeControl.Show();
					break;

				case "Connect":
					// Offline reading is turned off in the connect view whenever the Connect node
					// is chosen.
					this.connectControl.AllowOffline(false);
					this.connectControl.ShowGrid();
					this.connectControl.Show();
					break;

				case "ConnectOrOffline":
					this.instrumentControl.Show();
					break;

				case "Summary":
					summaryControl.Show();
					break;

				case "Config":
					configControl.Show();
					break;

				case "Sessions":
					_SessionsView.Show();
					break;

				case "Datalog":
					datalogControl.Show();
					break;

				case "HandSDatalog":
					HandSdatalogControl.Show();
					break;

				case "HandS":
					// Shows the session list when H and S log data exists and is non-empty;
					// otherwise shows the plain H and S view.
					if ((Global.MyInstrument.HandSLogData != null) && (Global.MyInstrument.HandSLogData.Length != 0))
					{
						_HandSLogSessions.Show();
					}
					else
					{
						handsControl.Show();
					}
					break;

				case "GasTable":
					log.Debug("GasTable show");
					gasTableControl.Show();
					break;

				case "Help":
					helpControl.Show();
					break;

				case "Firmware":
					firmwareControl.Show();
					break;

				case "Logo":
					logoControl.Show();
					break;

				case "Features":
					featureControl.Show();
					break;

				case "Snapshots":
					// Needs a UCSnapshots for serialno; GetSnapshot returns null when none was
					// loaded.
					GetSnapshot( serialno).Show();
					break;

				case "Service":
					_ServiceView.Show();
					break;
			}
		}

		/// <summary>
		/// Ensures the instrument node has a "Snapshots,&lt;serial&gt;" child, cleared if it
		/// already exists, and one reusable UCSnapshots for the serial, which fills that child
		/// through Init. The view is told the current device state. Exceptions are logged only, so
		/// a failure leaves the node empty without any message.
		/// </summary>
		private void LoadSnapshots( TreeNode tnInstrument, string serialNo)
		{
			if (this._AllowSnapshots)
			{
				try
				{
					TreeNode tnSnapshots = null;
					if (tnInstrument != null)
					{
						tnSnapshots = tnInstrument.Nodes["Snapshots," + serialNo];
						if (tnSnapshots != null)
						{
							tnSnapshots.Nodes.Clear();
						}
						else
						{
							tnSnapshots = tnInstrument.Nodes.Add("Snapshots," + serialNo, Language.Snapshots);
						}
						UCSnapshots snap = GetSnapshot(serialNo);
						if (snap == null)
						{
							snap = new UCSnapshots();
							snap.Parent = this.panelBody;
							snap.Hide();
							snap.Dock = DockStyle.Fill;
							snap.deleteEvent += new DeleteSnapshotEventHandler(snap_deleteEvent);
							this._Snapshots.Add(snap);
						}
						// Init is given the node to populate; the "SnapshotSession" argument is
						// passed through to it unchanged.
						snap.Init(serialNo,
							Configuration.Folders.SnapshotsRoot(serialNo),
							tnSnapshots, "SnapshotSession");

						if (this._device_present)
						{
							snap.DeviceArrived(Global.MyInstrument.SerialNo);
						}
						else
						{
							snap.DeviceRemoved();
						}

						// Expands the instrument node so the rebuilt snapshot list is visible.
						tnInstrument.ExpandAll();
					}
				}
				catch (System.Exception X)
				{
					log.Error("Exception loading snapshots for " + serialNo, X);
				}
			}
		}

		/// <summary>
		/// After a snapshot is deleted, rebuilds that instrument's snapshot nodes and selects the
		/// Snapshots node, or the instrument node if it is missing, which fires AfterSelect to
		/// refresh the body.
		/// </summary>
		private void snap_deleteEvent(object sender, DeleteSnapshotEventArgs e)
		{
			string serial = e.Item.Serial;
			TreeNode tn = FindInstrumentNode(serial);
			if (tn != null)
			{
				this.LoadSnapshots(tn, serial);
				TreeNode snapshots = tn.Nodes["Snapshots," + serial];
				if (snapshots != null)
				{
					this.treeViewNavigator.SelectedNode = snapshots;
				}
				else
				{
					this.treeViewNavigator.SelectedNode = tn;
				}
				this.treeViewNavigator.Select();
				this.treeViewNavigator.Focus();
			}
		}

		private void buttonExit_Click(object sender, EventArgs e)
		{
			Close();
		}


		/// <summary>
		/// Rebuilds the tree from scratch: Home, Help and a Connect node with one child per
		/// instrument folder. The Default and Firmware folders are skipped, case-insensitively.
		/// Names are sorted, so folders "B12", "Default" and "A07" give "Instrument,A07" then
		/// "Instrument,B12". ClearInstruments is given the count of all folders, including the two
		/// skipped ones.
		/// </summary>
		void NavigatorLoad()
		{
			treeViewNavigator.Nodes.Clear();
			treeViewNavigator.Nodes.Add("Home", Language.Home);
			treeViewNavigator.Nodes.Add("Help", Language.Help);
			TreeNode Connect = treeViewNavigator.Nodes.Add("Connect", Language.Instrument_s);
			DirectoryInfo dir = new DirectoryInfo(Configuration.Folders._InstrumentsRoot);
			DirectoryInfo[] MyInstruments = dir.GetDirectories();
			this.connectControl.ClearInstruments(MyInstruments.Length);
			List<string> list = new List<string>();
			foreach (DirectoryInfo subdir in MyInstruments)
			{
				if (!(subdir.Name.Equals("Default", StringComparison.CurrentCultureIgnoreCase)) &&
					!(subdir.Name.Equals("Firmware", StringComparison.CurrentCultureIgnoreCase)))
				{
					list.Add(subdir.Name);
				}
			}

			list.Sort();
			foreach (string s in list)
			{
				Connect.Nodes.Add("Instrument," + s, s);
				connectControl.AddInstrument(s);
			}
			Connect.Expand();
		}

		/// <summary>
		/// Applies the same folder filtering and sorting as NavigatorLoad, but refreshes only the
		/// connect view's list, leaving the tree alone; it then hands the open instrument back to
		/// instrumentControl if a device is present.
		/// </summary>
		void UpdateInstrumentList()
		{
			DirectoryInfo dir = new DirectoryInfo(Configuration.Folders._InstrumentsRoot);
			DirectoryInfo[] MyInstruments = dir.GetDirectories();
			this.connectControl.ClearInstruments(MyInstruments.Length);
			List<string> list = new List<string>();
			foreach (DirectoryInfo subdir in MyInstruments)
			{
				if (!( subdir.Name.Equals("Default", StringComparison.CurrentCultureIgnoreCase)) &&
					!( subdir.Name.Equals("Firmware", StringComparison.CurrentCultureIgnoreCase)))
				{
					list.Add(subdir.Name);
				}
			}

			list.Sort();

			foreach (string s in list)
			{
				connectControl.AddInstrument(s);
			}
			if( _device_present)
			{
				this.instrumentControl.DeviceArrived( Global.MyInstrument);
			}
		}


		/// <summary>
		/// Reads the whole file into memory in one call; the length is cast to int, so the file
		/// must be under 2 GB. Then passes the bytes to the given config view.
		/// </summary>
		private void ShowConfigurationFromFile(CtlConfig control, string fileName)
		{
			BinaryReader Br = new BinaryReader(File.Open(fileName, FileMode.Open));
			byte[] Data = Br.ReadBytes((int)Br.BaseStream.Length);
			Br.Close();
			control.SetConfigBin(Data);
		}

		/// <summary>
		/// Splits the node Name on commas: field 0 picks the view, field 1 is a serial or session
		/// index, field 2 is a snapshot folder name and field 3 a session index. Split always
		/// returns at least one element, so the outer test always passes. Numeric fields go through
		/// int.Parse and throw on non-numbers.
		/// </summary>
		private void treeViewNavigator_AfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeView tree = (TreeView)sender;
			string[] nameFields = tree.SelectedNode.Name.Split(",".ToCharArray());
			if (nameFields.Length >= 1)
			{
				switch (nameFields[0])
				{
					case "Debug":
						ChangeView("Debug");
						break;

					case "Home":
						ChangeView("Home");
						break;

					case "Connect":
						ChangeView("Connect");
						break;

					// Loads snapshots before switching, so the instrument node gains its Snapshots
					// child when it is first selected.
					case "Instrument":
						LoadSnapshots(tree.SelectedNode, nameFields[1]);
						instrumentControl.UpdateSnapshotSetting(nameFields[1]);
						ChangeView("ConnectOrOffline");
						break;

					case "Summary":
						ChangeView("Summary");
						break;

					case "Config":
						ChangeView("Config");
						break;

					// The "Datalog" node shows the session list; datalogControl itself is shown
					// only for a "DatalogSession,<index>" node.
					case "Datalog":
						ChangeView("Sessions");
						break;

					case "GasTable":
						log.Debug("treeViewNavigator_AfterSelect Gastable");
						ChangeView("GasTable");
						break;

					// ChangeView has no "Calibration" case, so this leaves the body empty.
					case "Calibration":
						ChangeView("Calibration");
						break;

					case "Help":
						ChangeView("Help");
						break;

					case "Firmware":
						ChangeView("Firmware");
						break;

					case "Logo":
						ChangeView("Logo");
						break;

					case "Features":
						ChangeView("Features");
						break;

					case "DatalogSession":
						// "DatalogSession" alone, without an index, loads session 0.
						int datalogSessionIndex = 0;
						if (nameFields.Length >= 2)
						{
							datalogSessionIndex = int.Parse(nameFields[1]);
						}
						this.datalogControl.LoadSession(datalogSessionIndex);
						this.datalogControl.GotoSessionStartPoint();
						ChangeView("Datalog");
						break;

					case "HandSSession":
						int handSSessionIndex = 0;
						if (nameFields.Length >= 2)
						{
							handSSessionIndex = int.Parse(nameFields[1]);
						}
						this.HandSdatalogControl.LoadHandSSession(handSSessionIndex);
						this.HandSdatalogControl.GotoSessionStartPoint();
						ChangeView("HandSDatalog");
						break;

					case "HandS":
						ChangeView("HandS");
						break;

					case "Snapshots":
						{
							UCSnapshots snaps = GetSnapshot(nameFields[1]);
							snaps.ShowSnapshots();
							ChangeView("Snapshots", nameFields[1]);
						}
						break;

					// A node key such as "Snapshot,<serial>,<folder>" opens that snapshot folder
					// and clears the inner view before the snapshots view is shown.
					case "Snapshot":
						{
							UCSnapshots snaps = GetSnapshot(nameFields[1]);
							snaps.OpenSnapshot(nameFields[1], nameFields[2]);
							snaps.ShowNone();
							ChangeView("Snapshots", nameFields[1]);
						}
						break;

					case "SnapshotConfiguration":
						{
							string configPath = Path.Combine(Path.Combine(Configuration.Folders.SnapshotsRoot(nameFields[1]), nameFields[2]), "config.iss");
							UCSnapshots snaps = GetSnapshot(nameFields[1]);
							snaps.ShowConfig();
							ChangeView("Snapshots", nameFields[1]);
						}
						break;

					case "SnapshotSummary":
						{
							UCSnapshots snaps = GetSnapshot(nameFields[1]);
							snaps.ShowSummary();
							ChangeView("Snapshots", nameFields[1]);
						}
						break;

					case "SnapshotGastable":
						{
							UCSnapshots snaps = GetSnapshot(nameFields[1]);
							ChangeView("Snapshots", nameFields[1]);
							snaps.ShowGastable();
						}
						break;

					case "SnapshotSessions":
						{
							UCSnapshots snaps = GetSnapshot(nameFields[1]);
							snaps.ShowSessions();
							ChangeView("Snapshots", nameFields[1]);
						}
						break;
						
					case "SnapshotDatalog":
						{
							// Snapshot session keys carry the index in field 3, e.g.
							// "SnapshotDatalog,12345678,<folder>,2" loads session 2; with fewer
							// fields, session 0.
							int sessionIndex = 0;
							if (nameFields.Length >= 4)
							{
								sessionIndex = int.Parse(nameFields[3]);
							}
							UCSnapshots snaps = GetSnapshot(nameFields[1]);
							snaps.LoadSession(sessionIndex);
							snaps.ShowDatalog();
							ChangeView("Snapshots", nameFields[1]);
						}
						break;
						
					case "SnapshotHandSSession":
						{
							int sessionIndex = 0;
							if (nameFields.Length >= 4)
							{
								sessionIndex = int.Parse(nameFields[3]);
							}
							UCSnapshots snaps = GetSnapshot(nameFields[1]);
							snaps.LoadHandSSession(sessionIndex);
							snaps.ShowHandSDatalog();
							ChangeView("Snapshots", nameFields[1]);
						}
						break;

					case "SnapshotHandS":
						{
							UCSnapshots snaps = GetSnapshot(nameFields[1]);
							snaps.ShowHandS();
							ChangeView("Snapshots", nameFields[1]);
						}
						break;

					case "SnapshotLogo":
						{
							UCSnapshots snaps = GetSnapshot(nameFields[1]);
							snaps.ShowLogo();
							ChangeView("Snapshots", nameFields[1]);
						}
						break;

					case "SnapshotFeatures":
						{
							UCSnapshots snaps = GetSnapshot(nameFields[1]);
							snaps.ShowFeatures();
							ChangeView("Snapshots", nameFields[1]);
						}
						break;


					case "Service":
						ChangeView("Service");
						break;


					// Unknown keys hide every view.
					default:
						ChangeView("");
						break;
				}
			}
		}

		/// <summary>
		/// Opens the feature dialog for a fixed serial number; button1 is hidden in the
		/// constructor.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			FormFeatureManage theForm = new FormFeatureManage();
			theForm.SerialNo = "01410469";
			theForm.ShowDialog( Global.Main);
		}


		/// <summary>
		/// In the Normal state the current bounds are saved; when maximized or minimized,
		/// RestoreBounds holds the normal-state geometry, which the constructor restores next time.
		/// The gas table view layout is stored only when the control returns one.
		/// </summary>
		private void SaveSettings()
		{
			if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)
			{
				Tiger.Properties.Settings.Default.WindowLocation = this.Location;
				Tiger.Properties.Settings.Default.WindowSize = this.Size;
			}
			else
			{
				Tiger.Properties.Settings.Default.WindowLocation = this.RestoreBounds.Location;
				Tiger.Properties.Settings.Default.WindowSize = this.RestoreBounds.Size;
			}

			StringCollection gasView = gasTableControl.GetSettings();

			if (gasView != null)
			{
				Tiger.Properties.Settings.Default.GasTableView = gasView;
			}

			Tiger.Properties.Settings.Default.Save();
		}

		private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			SaveSettings();
		}


		/// <summary>
		/// The string indexer of TreeNodeCollection returns null for a missing key; the catch also
		/// covers a missing Connect node, where the second lookup would throw
		/// NullReferenceException.
		/// </summary>
		private TreeNode FindInstrumentNode(string serialNo)
		{
			try
			{
				return this.treeViewNavigator.Nodes["Connect"].Nodes["Instrument," + serialNo];
			}
			catch { }

			return (null);
		}

		/// <summary>
		/// If the instrument is busy nothing starts and no completion handler fires, so the read
		/// sequence does not advance from this call.
		/// </summary>
		private void OpenInstrument(string serialNo, bool online)
		{
			if (!Global.MyInstrument.IsBusy)
			{
				Global._TEvent.Raise(new TEventArgs("Reading Instrument"));
				TreeNode tn = this.treeViewNavigator.Nodes["Connect"];
				TreeNode tnInstrument = null;

				// Any previously open instrument has its tree children cleared and is closed
				// before the new open begins.
				if (Global.MyInstrument.SerialNo != null)
				{
					tnInstrument = tn.Nodes["Instrument," + Global.MyInstrument.SerialNo];
					if (tnInstrument != null)
					{
						tnInstrument.Nodes.Clear();
						tnInstrument = null;
					}
					Global.MyInstrument.Close();
				}

				summaryControl.Clear();
				// This handler is subscribed on every open, after removing the one an earlier open
				// of the same instrument added, and HandleDeviceRemoved removes it again. Delegate
				// removal matches by target and method, so a new delegate instance removes this one.
				Global.MyInstrument.ConfigWriteCompleted -= new CommandCompletedHandler(MyInstrument_ConfigWriteCompleted);
				Global.MyInstrument.ConfigWriteCompleted += new CommandCompletedHandler(MyInstrument_ConfigWriteCompleted);
				// Subscribed per open and removed at the start of MyInstrument_OpenCompleted, so
				// each open gets one completion call.
				Global.MyInstrument.OpenCompleted += new CommandCompletedHandler(MyInstrument_OpenCompleted);
				Global.MyInstrument.OpenBegin(serialNo, online, mDetector.IsTigerCDC());
			}
		}

		private void MyInstrument_OpenCompleted(object sender, CommandCompletedArgs args)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CommandCompletedHandler(MyInstrument_OpenCompleted), new object[] { sender, args });
				return;
			}
			Global.MyInstrument.OpenCompleted -= new CommandCompletedHandler(MyInstrument_OpenCompleted);

			try
			{
				SetIdle();
				TreeNode tn = this.treeViewNavigator.Nodes["Connect"];
				TreeNode tnInstrument = null;

				if (Global.MyInstrument.SerialNo == null)
				{
					UnlockGUI();
					log.Error("Serial number is null in MyInstrument_OpenCompleted");
					throw new System.Exception("Unable to open the specified instrument");
				}

				if (Global.MyInstrument.Status.NeededPCVersion > new Version(Application.ProductVersion))
				{
					if (Global.MyInstrument.Status.NeededPCVersion >= new Version("1.1.0.0"))
					{
						CubMessageBox.Show(this, Language.WrongInstrument, Application.ProductName, MessageBoxButtons.OK, true);
						UnlockGUI();
						connectControl.UpdateProgress(Language.Summary, Language.Error);
						return;
					}
					else
					{
						CubMessageBox.Show(this, $"{Language.PCVersionNeeded}{Global.MyInstrument.Status.NeededPCVersion.ToString()}{Environment.NewLine}{Language.SuggestUpgrade}{Environment.NewLine}{Environment.NewLine}{Language.VersionIncompatibility}", Application.ProductName, MessageBoxButtons.OK, true);
					}

				}

				// The status file and tree node are written only if the device is still attached;
				// otherwise Controller is called and resets itself to None.
				if ((_device_present) && (mDetector.IsTigerPresent() == true))
				{
					summaryControl.SetSummary(Global.MyInstrument);

					string basePath = Path.Combine(Configuration.Folders._InstrumentsRoot, Global.MyInstrument.SerialNo);

					// For an online read the last-known files are deleted before the new ones are
					// saved.
					if( Global.MyInstrument.online)
					{
						Global.MyInstrument.DeleteLastKnownFiles();
					}

					if ( ! Directory.Exists(basePath))
					{
						Directory.CreateDirectory(basePath);
					}
					Global.MyInstrument.SaveStatus(Configuration.Folders.StatusFile(Global.MyInstrument.SerialNo));


					connectControl.UpdateProgress(Language.Instrument, Global.MyInstrument.SerialNo);
					connectControl.UpdateProgress(Language.Summary, Language.OK);

					foreach (UCSnapshots snap in this._Snapshots)
					{
						snap.DeviceArrived( Global.MyInstrument.SerialNo);
					}

					// A new instrument node is inserted in sorted position by string CompareTo,
					// matching the sorted order NavigatorLoad produces. Example with
					// "Instrument,100" and "Instrument,300" present and "Instrument,200" new: it
					// is not before the first and not after the last, so the loop finds 100 <= 200
					// < 300 at z = 0 and inserts at 1.
					tnInstrument = tn.Nodes["Instrument," + Global.MyInstrument.SerialNo];
					if (tnInstrument == null)
					{
						string newName = "Instrument," + Global.MyInstrument.SerialNo;
						if (tn.Nodes.Count == 0)
						{
							tnInstrument = tn.Nodes.Add(newName, Global.MyInstrument.SerialNo);
						}
						else if (tn.Nodes.Count == 1)
						{
							TreeNode tx = tn.Nodes[0];
							if (tx.Name.CompareTo(newName) <= 0)
							{
								tnInstrument = tn.Nodes.Insert(1, newName, Global.MyInstrument.SerialNo);
							}
							else
							{
								tnInstrument = tn.Nodes.Insert(0, newName, Global.MyInstrument.SerialNo);
							}
						}
						else
						{
							TreeNode tx = tn.Nodes[0];
							if (newName.CompareTo(tx.Name) < 0)
							{
								tnInstrument = tn.Nodes.Insert(0, newName, Global.MyInstrument.SerialNo);
							}
							else
							{
								tx = tn.Nodes[tn.Nodes.Count - 1];
								if (tx.Name.CompareTo(newName) <= 0)
								{
									tnInstrument = tn.Nodes.Add(newName, Global.MyInstrument.SerialNo);
								}
								else
								{
									int i = 0;
									for (int z = 0; z < tn.Nodes.Count - 1; z++)
									{
										tx = tn.Nodes[z];
										TreeNode ty = tn.Nodes[z + 1];
										if ((tx.Name.CompareTo(newName) <= 0) && (newName.CompareTo(ty.Name) < 0))
										{
											i = z + 1;
											break;
										}
									}
									tnInstrument = tn.Nodes.Insert(i, newName, Global.MyInstrument.SerialNo);
								}
							}
						}
					}
					else
					{
						// An existing node is emptied so the sequence can rebuild its children
						// from scratch.
						tnInstrument.Nodes.Clear();
					}
					// The summary child is added first; the later steps add Features, Config, Logo
					// and the rest under the same node.
					tnInstrument.Nodes.Add("Summary," + Global.MyInstrument.SerialNo, Language.Summary);

					Controller();
				}
				else
				{
					Controller();
				}
			}
			catch (System.Exception x)
			{
				log.Error("Exception open instrument", x);
				UnlockGUI();
				connectControl.UpdateProgress(Language.Summary, Language.Error);
				CubMessageBox.Show(this, Language.Problem_reading_instrument + " - " + x.Message, Application.ProductName, MessageBoxButtons.OK, true);
			}
		}

		/// <summary>
		/// Subscribes before calling Begin so the completion cannot be missed; the handler removes
		/// itself when it runs.
		/// </summary>
		private void ReadFeatures()
		{
			featureControl.Init(Global.MyInstrument);
			Global.MyInstrument.FeaturesReadCompleted += new CommandCompletedHandler(MyInstrument_FeaturesReadCompleted);
			Global.MyInstrument.FeaturesReadBegin();
		}

		private void MyInstrument_FeaturesReadCompleted(object sender, CommandCompletedArgs args)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CommandCompletedHandler(MyInstrument_FeaturesReadCompleted), new object[] { sender, args });
				return;
			}
			// Removes itself so a later read of features does not run this handler twice.
			Global.MyInstrument.FeaturesReadCompleted -= new CommandCompletedHandler(MyInstrument_FeaturesReadCompleted);
			if (args.ResultCode < 0)
			{
				SetDone(args.ResultCode, Language.FeaturesRead_Failed);
			}
			else
			{
				SetDone(args.ResultCode, Language.FeaturesRead_Done);
			}
			ReadFeaturesCompleted();
		}

		/// <summary>
		/// Every Read...Completed method below checks the device first and, if it is gone, lets
		/// Controller reset to None. A null FeatureData gets an empty InstrumentLicence, so the
		/// datalog step's FeatureEnabled checks in Controller still have an object. Answering
		/// Cancel on an error unlocks and returns without calling Controller, which ends the
		/// sequence at its already advanced state.
		/// </summary>
		private void ReadFeaturesCompleted()
		{
			if ((_device_present == false) || (mDetector.IsTigerPresent() == false))
			{
				Controller();
				return;
			}
			string serialNo = Global.MyInstrument.SerialNo;
			TreeNode tn = FindInstrumentNode(serialNo);

			if (Global.MyInstrument.FeatureData == null)
			{
				connectControl.UpdateProgress(Language.Features, Language.File_not_found);
				Global.MyInstrument.InstrumentLicence = new InstrumentLicence();
			}
			else
			{
				try
				{
					// The raw feature data is saved before it is processed, so the file exists
					// even if processing throws.
					Global.MyInstrument.SaveFeatures(Configuration.Folders.FeatureFile(serialNo));
					Global.MyInstrument.ProcessFeatureData();
					featureControl.LoadFeatures();
					connectControl.UpdateProgress(Language.Features, Language.OK);
				}
				catch (System.Exception x)
				{
					log.Error("Exception read features", x);
					connectControl.UpdateProgress(Language.Features, Language.Error);
					if (CubMessageBox.Show(this, Language.Problem_reading_features + " - " + x.Message + Environment.NewLine + Language.Do_you_want_to_continue, Application.ProductName, MessageBoxButtons.OKCancel, true) != DialogResult.OK)
					{
						UnlockGUI();
						return;
					}
					else
					{
						if ((_device_present == false) || (mDetector.IsTigerPresent() == false))
						{
							UnlockGUI();
							Controller();
							return;
						}
					}
				}
			}
			// The Features node is added even when no feature data was found.
			if (tn != null)
			{
				tn.Nodes.Add("Features", Language.Features);
			}
			Controller();
		}

		/// <summary>
		/// Same subscribe-then-begin pattern as ReadFeatures.
		/// </summary>
		private void ReadConfig()
		{
			configControl.Init(Global.MyInstrument);
			Global.MyInstrument.ConfigReadCompleted += new CommandCompletedHandler(MyInstrument_ConfigReadCompleted);
			Global.MyInstrument.ConfigReadBegin();
		}

		private void MyInstrument_ConfigReadCompleted(object sender, CommandCompletedArgs args)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CommandCompletedHandler(MyInstrument_ConfigReadCompleted), new object[] { sender, args });
				return;
			}
			Global.MyInstrument.ConfigReadCompleted -= new CommandCompletedHandler(MyInstrument_ConfigReadCompleted);
			ReadConfigCompleted(args.ResultCode);
		}

		/// <summary>
		/// A null ConfigData or a negative result code is reported as not found, and the sequence
		/// continues; the Config node is still added below.
		/// </summary>
		private void ReadConfigCompleted(int result_code)
		{
			if ((_device_present == false) || (mDetector.IsTigerPresent() == false))
			{
				Controller();
				return;
			}
			string serialNo = Global.MyInstrument.SerialNo;
			TreeNode tn = this.FindInstrumentNode(serialNo);

			if ((Global.MyInstrument.ConfigData == null) || (result_code < 0))
			{
				connectControl.UpdateProgress(Language.Config, Language.File_not_found);
			}
			else
			{
				try
				{
					summaryControl.SetConfig(Global.MyInstrument);
					configControl.SetConfigBin(Global.MyInstrument.ConfigData);
					// Runs after summaryControl.SetConfig, so IsCalExpired reflects the config
					// just read.
					SetSummaryNodeText();
					Global.MyInstrument.SaveConfig(Configuration.Folders.ConfigFile(serialNo));
					connectControl.UpdateProgress(Language.Config, Language.OK);
				}
				catch (System.Exception x)
				{
					log.Error("Exception read config", x);
					connectControl.UpdateProgress(Language.Config, Language.Error);
					if (CubMessageBox.Show(this, Language.Problem_reading_configuration + " - " + x.Message + Environment.NewLine + Language.Do_you_want_to_continue, Application.ProductName, MessageBoxButtons.OKCancel, true) != DialogResult.OK)
					{
						UnlockGUI();
						return;
					}
					else
					{
						if ((_device_present == false) || (mDetector.IsTigerPresent() == false))
						{
							UnlockGUI();
							Controller();
							return;
						}
					}
				}
			}
			if (tn != null)
			{
				tn.Nodes.Add("Config", Language.Configuration);
			}
			Controller();

		}

		/// <summary>
		/// Marks the summary node bold with a trailing " !" when the summary view reports an
		/// expired calibration; otherwise it restores the plain text and regular font.
		/// </summary>
		private void SetSummaryNodeText()
		{
			string serialNo = Global.MyInstrument.SerialNo;
			TreeNode tnInstrument = this.FindInstrumentNode(serialNo);
			TreeNode tns = tnInstrument.Nodes["Summary," + Global.MyInstrument.SerialNo];
			if (tns != null)
			{
				if (summaryControl.IsCalExpired)
				{
					tns.NodeFont = new Font(this.Font, FontStyle.Bold);
					tns.Text = Language.Summary + " !";
				}
				else
				{
					tns.NodeFont = new Font(this.Font, FontStyle.Regular);
					tns.Text = Language.Summary;
				}
			}
		}

		/// <summary>
		/// Stays subscribed for the whole open (see OpenInstrument); each config write refreshes
		/// the summary and its expiry marker.
		/// </summary>
		private void MyInstrument_ConfigWriteCompleted(object sender, CommandCompletedArgs args)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CommandCompletedHandler(MyInstrument_ConfigWriteCompleted), new object[] { sender, args });
				return;
			}
			summaryControl.SetConfig(Global.MyInstrument);
			SetSummaryNodeText();
		}

		/// <summary>
		/// The logo view is prepared with the serial before the read starts.
		/// </summary>
		private void ReadLogo()
		{
			logoControl.Init(Global.MyInstrument.SerialNo);
			Global.MyInstrument.LogoReadCompleted += new CommandCompletedHandler(MyInstrument_LogoReadCompleted);
			Global.MyInstrument.LogoReadBegin();
		}

		private void MyInstrument_LogoReadCompleted(object sender, CommandCompletedArgs args)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CommandCompletedHandler(MyInstrument_LogoReadCompleted), new object[] { sender, args });
				return;
			}
			Global.MyInstrument.LogoReadCompleted -= new CommandCompletedHandler(MyInstrument_LogoReadCompleted);
			if (args.ResultCode < 0)
			{
				SetDone(args.ResultCode, Language.LogoRead_Failed);
			}
			else
			{
				SetDone(args.ResultCode, Language.LogoRead_Done);
			}
			ReadLogoCompleted();
		}

		

		/// <summary>
		/// Saves the logo to the instrument folder and loads the view from that saved file, not
		/// from memory.
		/// </summary>
		private void ReadLogoCompleted()
		{
			if ((_device_present == false) || (mDetector.IsTigerPresent() == false))
			{
				Controller();
				return;
			}
			string serialNo = Global.MyInstrument.SerialNo;
			TreeNode tn = FindInstrumentNode(serialNo);
			if (Global.MyInstrument.LogoData == null)
			{
				connectControl.UpdateProgress(Language.Logo, Language.File_not_found);
			}
			else
			{
				try
				{
					Global.MyInstrument.SaveLogo(Configuration.Folders.LogoFile(serialNo));
					logoControl.LoadFromFile(true, Configuration.Folders.LogoFile(serialNo));
					connectControl.UpdateProgress(Language.Logo, Language.OK);
				}
				catch (System.Exception x)
				{
					log.Error("Exception read logo", x);
					connectControl.UpdateProgress(Language.Logo, Language.Error);
					if (CubMessageBox.Show(this, Language.Problem_reading_logo + " - " + x.Message + Environment.NewLine + Language.Do_you_want_to_continue, Application.ProductName, MessageBoxButtons.OKCancel, true) != DialogResult.OK)
					{
						UnlockGUI();
						return;
					}
					else
					{
						if ((_device_present == false) || (mDetector.IsTigerPresent() == false))
						{
							UnlockGUI();
							Controller();
							return;
						}
					}
				}
			}
			if (tn != null)
			{
				tn.Nodes.Add("Logo", Language.Logo);
			}
			Controller();

		}

		/// <summary>
		/// The completion handler is attached before the read begins.
		/// </summary>
		private void ReadGastable()
		{
			Global.MyInstrument.GastableReadCompleted += new CommandCompletedHandler(MyInstrument_GastableReadCompleted);
			Global.MyInstrument.GastableReadBegin();
		}

		private void MyInstrument_GastableReadCompleted(object sender, CommandCompletedArgs args)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CommandCompletedHandler(MyInstrument_GastableReadCompleted), new object[] { sender, args });
				return;
			}
			Global.MyInstrument.GastableReadCompleted -= new CommandCompletedHandler(MyInstrument_GastableReadCompleted);
			if (args.ResultCode < 0)
			{
				SetDone(args.ResultCode, Language.GasTableRead_Failed);
			}
			else
			{
				SetDone(args.ResultCode, Language.GasTableRead_Done);
			}
			ReadGastableCompleted();
		}

		/// <summary>
		/// Firmware below 0.4.03 (parsed as 0.4.3) must carry the 8.4 table; firmware from 0.4.03
		/// up must not. A mismatched table is replaced and a write started. It returns true only
		/// when a write was started; GastableWriteCompleted then continues the sequence. Example:
		/// firmware 0.4.2 with a non-8.4 table loads the 8.4 table and writes it; firmware 0.5.0
		/// with an 8.4 table loads the 10.0 table.
		/// </summary>
		private bool AutoLoadGasTable()
		{
			if (Global.MyInstrument.Firmware < new Version("0.4.03") )
			{	
				if (Global.MyInstrument.Gastable.is8point4Table() == false)
				{
					if (Global.MyInstrument.Gastable.Load8point4Table() == false)
					{
						log.Error("Unable to auto-load 8.4 table");
						CubMessageBox.Show(Language.WrongGasTable);
					}
					else
					{
						log.Debug("Auto-loading 8.4 table into instrument " + Global.MyInstrument.Firmware?.ToString());
						Global.MyInstrument.GastableWriteCompleted += new CommandCompletedHandler(MyInstrument_GastableWriteCompleted);
						Global.MyInstrument.GastableWriteBegin();
						return (true);
					}
				}
			}
			else
			{
				if ( Global.MyInstrument.Gastable.is8point4Table())
				{
					if ( Global.MyInstrument.Gastable.Load10point0Table() == false)
					{
						log.Error("Unable to auto-load 10.0 table");
						CubMessageBox.Show(Language.WrongGasTable);
					}
					else
					{
						log.Debug("Auto-loading 10.0 table into instrument " + Global.MyInstrument.Firmware?.ToString());
						Global.MyInstrument.GastableWriteCompleted += new CommandCompletedHandler(MyInstrument_GastableWriteCompleted);
						Global.MyInstrument.GastableWriteBegin();
						return (true);
					}
				}
			}
			return( false);
		}

		/// <summary>
		/// An invalid table asks whether to continue and may auto-load a corrected one. A valid
		/// table is saved and either auto-loaded or, on firmware 0.4.03 and later, offered an
		/// update when a newer stored table exists by TimeStamp. Each branch that starts a write
		/// returns at once, because the write's completion handler calls Controller.
		/// </summary>
		private void ReadGastableCompleted()
		{
			if ((_device_present == false) || (mDetector.IsTigerPresent() == false))
			{
				Controller();
				return;
			}
			string serialNo = Global.MyInstrument.SerialNo;
			TreeNode tn = this.FindInstrumentNode(serialNo);
			if (Global.MyInstrument.Gastable.Valid == false)
			{
				connectControl.UpdateProgress(Language.Gas_Table, Language.File_not_found_or_corrupt);
				if ( CubMessageBox.Show(this, Language.Problem_reading_gastable + Environment.NewLine + Language.Do_you_want_to_continue, Application.ProductName, MessageBoxButtons.OKCancel, true) != DialogResult.OK)
				{
					UnlockGUI();
					return;
				}
				else
				{
					if ( this.AutoLoadGasTable())
					{
						return;
					}

					if ((_device_present == false) || (mDetector.IsTigerPresent() == false))
					{
						UnlockGUI();
						Controller();
						return;
					}
				}
			}
			else
			{
				Global.MyInstrument.SaveGastable(Configuration.Folders.GasTableFile(serialNo));
				Global.MyInstrument.SaveAdditionalGastable(Configuration.Folders.AdditionalGasTableFile( serialNo));
				connectControl.UpdateProgress(Language.Gas_Table, Language.OK);

				if( this.AutoLoadGasTable())
				{
					return;
				}
				else if (Global.MyInstrument.Firmware >= new Version( "0.4.03"))
				{
					GasTableInfo latest = GasTableUtils.FindLatestGasTable();
					if (( latest != null) && (latest.TimeStamp > Global.MyInstrument.Gastable.TimeStamp))
					{
						// Offered only when the newest stored table is newer than the
						// instrument's; answering anything but Yes keeps the table that was read.
						if ( System.Windows.Forms.DialogResult.Yes == frmGasTablePrompt.UpdateGasTable())
						{
							bool allow = false;
							GasTableInfo [] tables = GasTableUtils.FindGasTablesByDate( latest.TimeStamp);

							if ( tables.Length == 0)
							{
								log.Error( $"No gas tables found for {latest.TimeStamp.ToString()}");
							}

							// Several files can share the newest timestamp, so the user picks one.
							// Cancelling, or no file found, leaves allow false, and nothing is written.
							else if ( tables.Length > 1)
							{
								frmSelectGasTable Dlg = new frmSelectGasTable();
								Dlg.Tables = tables;
								if ( Dlg.ShowDialog(Global.Main) == System.Windows.Forms.DialogResult.OK)
								{
									Global.MyInstrument.Gastable.LoadISG( Dlg.Selected.FileName);
									// FixTACStel runs after each LoadISG, before the table is
									// written.
									Global.MyInstrument.Gastable.FixTACStel();
									allow = true;
								}
							}
							else
							{
								allow = true;
								Global.MyInstrument.Gastable.LoadISG( tables[0].FileName);
								Global.MyInstrument.Gastable.FixTACStel();
							}
							if ( allow)
							{
								Global.MyInstrument.GastableWriteCompleted += new CommandCompletedHandler(MyInstrument_GastableWriteCompleted);
								Global.MyInstrument.GastableWriteBegin();
								return;
							}
						}
					}

				}
			}
			// Checked again because the dialogs above may have been open while the device was
			// removed.
			if ((_device_present == false) || (mDetector.IsTigerPresent() == false))
			{
				Controller();
				return;
			}
			// The gas table view is set up with the saved column settings, and the config view
			// reloads its gas list from the instrument.
			gasTableControl.Init(Tiger.Properties.Settings.Default.GasTableView, Global.MyInstrument);
			this.configControl.LoadGastable();
			if (tn != null)
			{
				tn.Nodes.Add("GasTable", Language.Gas_Table);
			}
			Controller();
		}

		/// <summary>
		/// Saves both gas table files and refreshes the config view's gas list after the table
		/// changes.
		/// </summary>
		public void GasTableUpdated()
		{
			Global.MyInstrument.SaveGastable(Configuration.Folders.GasTableFile(Global.MyInstrument.SerialNo));
			Global.MyInstrument.SaveAdditionalGastable(Configuration.Folders.AdditionalGasTableFile(Global.MyInstrument.SerialNo));
			this.configControl.LoadGastable();
		}

		/// <summary>
		/// A result of -1000 gets its own message (No_Space_delete_logs); other negatives get the
		/// generic failure. Either way the view and node are set up and the sequence continues.
		/// Only a successful write re-saves the files, so they match what was sent. Thread.Sleep
		/// blocks the UI thread for 2 s before the next step.
		/// </summary>
		private void MyInstrument_GastableWriteCompleted(object sender, CommandCompletedArgs args)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CommandCompletedHandler(MyInstrument_GastableWriteCompleted), new object[] { sender, args });
				return;
			}
			Global.MyInstrument.GastableWriteCompleted -= new CommandCompletedHandler(MyInstrument_GastableWriteCompleted);

			string serialNo = Global.MyInstrument.SerialNo;
			TreeNode tnInstrument = this.FindInstrumentNode(serialNo);

			if (args.ResultCode < 0)
			{
				if (args.ResultCode == -1000)
				{
					CubMessageBox.Show(Language.No_Space_delete_logs, Application.ProductName);
				}
				else
				{
					CubMessageBox.Show(Language.Failed_to_send_gas_table_to_instrument, Application.ProductName);
				}

				gasTableControl.Init(Tiger.Properties.Settings.Default.GasTableView, Global.MyInstrument);
				this.configControl.LoadGastable();
				if (tnInstrument != null)
				{
					tnInstrument.Nodes.Add("GasTable", Language.Gas_Table);
				}
				Thread.Sleep(2000);
				Controller();
				return;
			}
			Global.MyInstrument.SaveGastable(Configuration.Folders.GasTableFile(serialNo));
			Global.MyInstrument.SaveAdditionalGastable(Configuration.Folders.AdditionalGasTableFile(serialNo));
			gasTableControl.Init(Tiger.Properties.Settings.Default.GasTableView, Global.MyInstrument);
			this.configControl.LoadGastable();
			if (tnInstrument != null)
			{
				tnInstrument.Nodes.Add("GasTable", Language.Gas_Table);
			}
			Thread.Sleep( 2000);
			Controller();
		}

		/// <summary>
		/// Runs without a device read: it only fills the firmware view from the open instrument,
		/// and Cancel on an error stops the sequence.
		/// </summary>
		private void ViewFirmware()
		{
			string serialNo = Global.MyInstrument.SerialNo;
			TreeNode tn = FindInstrumentNode(serialNo);
			try
			{
				firmwareControl.Init(Global.MyInstrument);
				connectControl.UpdateProgress(Language.Firmware, Language.OK);
			}
			catch (System.Exception x)
			{
				log.Error("Exception view firmware", x);
				connectControl.UpdateProgress(Language.Firmware, Language.Error);
				if (CubMessageBox.Show(this, Language.Problem_reading_firmware + " - " + x.Message + Environment.NewLine + Language.Do_you_want_to_continue, Application.ProductName, MessageBoxButtons.OKCancel, true) != DialogResult.OK)
				{
					UnlockGUI();
					return;
				}
			}
			if (tn != null)
			{
				tn.Nodes.Add("Firmware", Language.Firmware);
			}
			Controller();
		}

		/// <summary>
		/// The HandS node is added before the read begins so ReadHandSCompleted can find
		/// tn.Nodes["HandS"] and attach sessions under it.
		/// </summary>
		private void ReadHandS()
		{
			this.HandSdatalogControl.Clear();
			handsControl.Init(Global.MyInstrument);
			handsControl.Clear();
			_HandSLogSessions.Init(Global.MyInstrument);
			_HandSLogSessions.Clear();
			TreeNode tn = FindInstrumentNode(Global.MyInstrument.SerialNo);
			if (tn != null)
			{
				tn.Nodes.Add("HandS", Language.Health_and_Safety);
				tn.ExpandAll();
			}
			Global.MyInstrument.HandSReadCompleted += new CommandCompletedHandler(MyInstrument_HandSReadCompleted);
			Global.MyInstrument.HandSReadBegin();
		}

		/// <summary>
		/// A result of -1 means no H and S data: it is reported with code 0 so the status line
		/// shows no error; other negative codes are shown as failures.
		/// </summary>
		private void MyInstrument_HandSReadCompleted(object sender, CommandCompletedArgs args)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CommandCompletedHandler(MyInstrument_HandSReadCompleted), new object[] { sender, args });
				return;
			}
			Global.MyInstrument.HandSReadCompleted -= new CommandCompletedHandler(MyInstrument_HandSReadCompleted);
			if (args.ResultCode < 0)
			{
				if( args.ResultCode == -1)
				{
					SetDone(0, Language.No_Health_and_Safety);
				}
				else
				{
					SetDone(args.ResultCode, Language.HealthSafetyRead_Failed);
				}
			}
			else
			{
				SetDone(args.ResultCode, Language.HealthSafetyRead_Done);
			}
			ReadHandSCompleted();
		}

		/// <summary>
		/// With no data, both views are given empty input and a null node. With data, the session
		/// list is built only when HandSLogData is non-empty. Both files are saved in either case.
		/// If the device is removed while the error dialog is open, Controller resets without
		/// unlocking first, and Controller unlocks on that path itself.
		/// </summary>
		private void ReadHandSCompleted()
		{
			if ((_device_present == false) || (mDetector.IsTigerPresent() == false))
			{
				Controller();
				return;
			}
			string serialNo = Global.MyInstrument.SerialNo;
			TreeNode tn = FindInstrumentNode(serialNo);
			if (Global.MyInstrument.HandSData == null)
			{
				Global._TEvent.Raise(new TEventArgs("Health and Safety not found"));
				connectControl.UpdateProgress(Language.Health_and_Safety, Language.none);
				this.handsControl.SetData(true, Global.MyInstrument.HandSData, null, "HandSSession");
				this.HandSdatalogControl.SetHandS(Global.MyInstrument.online, Global.MyInstrument.HandSLogData, null);
			}
			else
			{
				try
				{
					Global._TEvent.Raise(new TEventArgs("Health and Safety" + System.Text.Encoding.GetEncoding("UTF-8").GetString(Global.MyInstrument.HandSData)));
					TreeNode tnHand = tn.Nodes["HandS"];
					handsControl.SetData( Global.MyInstrument.online, Global.MyInstrument.HandSData, tnHand, "HandSSession");
					handsControl.SetInstrumentSerial(Global.MyInstrument.SerialNo);
					Global.MyInstrument.SaveHandS(Configuration.Folders.HandSFile( serialNo));
					Global.MyInstrument.SaveHandSLog(Configuration.Folders.HandSLogFile(serialNo));
					if ((Global.MyInstrument.HandSLogData != null) && (Global.MyInstrument.HandSLogData.Length != 0))
					{
						_HandSLogSessions.Init(Global.MyInstrument, Global.MyInstrument.HandSLogData, true, tnHand, "HandSSession");
						this.HandSdatalogControl.SetHandS( Global.MyInstrument.online, Global.MyInstrument.HandSLogData, this._HandSLogSessions.Sessions);
						this.HandSdatalogControl.SetInstrumentSerial(Global.MyInstrument, Global.MyInstrument.SerialNo);
						this.HandSdatalogControl.StartupText = Global.MyInstrument.Config.StartupText;
					}
					else
					{
						this.HandSdatalogControl.SetHandS(Global.MyInstrument.online, Global.MyInstrument.HandSLogData, null);
					}
					connectControl.UpdateProgress(Language.Health_and_Safety, Language.OK);
				}
				catch (System.Exception x)
				{
					log.Error("Exception read h and s", x);
					connectControl.UpdateProgress(Language.Health_and_Safety, Language.none);
					if (CubMessageBox.Show(this, Language.Problem_reading_hs + " - " + x.Message + Environment.NewLine + Language.Do_you_want_to_continue, Application.ProductName, MessageBoxButtons.OKCancel, true) != DialogResult.OK)
					{
						UnlockGUI();
						return;
					}
					else
					{
						if ((_device_present == false) || (mDetector.IsTigerPresent() == false))
						{
							Controller();
							return;
						}
					}
				}
			}
			Controller();
		}

		/// <summary>
		/// The factory, user, select and flow calibration reads share one pattern: subscribe,
		/// begin, report status in the handler, then call Controller, whose own device check covers
		/// these steps.
		/// </summary>
		private void ReadFactoryCal()
		{
			Global.MyInstrument.ReadFactoryCalCompleted += new CommandCompletedHandler(MyInstrument_ReadFactoryCalCompleted);
			Global.MyInstrument.ReadFactoryCalBegin();
		}

		private void MyInstrument_ReadFactoryCalCompleted(object sender, CommandCompletedArgs args)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CommandCompletedHandler(MyInstrument_ReadFactoryCalCompleted), new object[] { sender, args });
				return;
			}
			Global.MyInstrument.ReadFactoryCalCompleted -= new CommandCompletedHandler(MyInstrument_ReadFactoryCalCompleted);
			if (args.ResultCode < 0)
			{
				SetDone(args.ResultCode, Language.FactoryCalRead_Failed);
				connectControl.UpdateProgress(Language.Factory_Cal, Language.Error);
			}
			else
			{
				SetDone(args.ResultCode, Language.FactoryCalRead_Done);
				connectControl.UpdateProgress(Language.Factory_Cal, Language.OK);
			}
			ReadFactoryCalCompleted();
		}

		private void ReadFactoryCalCompleted()
		{
			Controller();
		}

		private void ReadUserCal()
		{
			Global.MyInstrument.ReadUserCalCompleted += new CommandCompletedHandler(MyInstrument_ReadUserCalCompleted);
			Global.MyInstrument.ReadUserCalBegin();
		}

		private void MyInstrument_ReadUserCalCompleted(object sender, CommandCompletedArgs args)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CommandCompletedHandler(MyInstrument_ReadUserCalCompleted), new object[] { sender, args });
				return;
			}
			Global.MyInstrument.ReadUserCalCompleted -= new CommandCompletedHandler(MyInstrument_ReadUserCalCompleted);
			if (args.ResultCode < 0)
			{
				SetDone(args.ResultCode, Language.UserCalRead_Failed);
				// A failed user calibration read shows "none" rather than Error; select does the
				// same, while factory and flow show Error.
				connectControl.UpdateProgress(Language.User_Cal, Language.none);
			}
			else
			{
				SetDone(args.ResultCode, Language.UserCalRead_Done);
				connectControl.UpdateProgress(Language.User_Cal, Language.OK);
			}
			ReadUserCalCompleted();
		}

		private void ReadUserCalCompleted()
		{
			Controller();
		}

		private void ReadSelectCal()
		{
			Global.MyInstrument.ReadSelectCalCompleted += new CommandCompletedHandler(MyInstrument_ReadSelectCalCompleted);
			Global.MyInstrument.ReadSelectCalBegin();
		}

		private void MyInstrument_ReadSelectCalCompleted(object sender, CommandCompletedArgs args)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CommandCompletedHandler(MyInstrument_ReadSelectCalCompleted), new object[] { sender, args });
				return;
			}
			Global.MyInstrument.ReadSelectCalCompleted -= new CommandCompletedHandler(MyInstrument_ReadSelectCalCompleted);
			if (args.ResultCode < 0)
			{
				SetDone(args.ResultCode, Language.TigerSelectCalRead_Failed);
				connectControl.UpdateProgress(Language.TigerSelect_Cal, Language.none);
			}
			else
			{
				SetDone(args.ResultCode, Language.TigerSelectCalRead_Done);
				connectControl.UpdateProgress(Language.TigerSelect_Cal, Language.OK);
			}
			ReadSelectCalCompleted();
		}

		private void ReadSelectCalCompleted()
		{
			Controller();
		}

		private void ReadFlowCal()
		{
			Global.MyInstrument.ReadFlowCalCompleted += new CommandCompletedHandler(MyInstrument_ReadFlowCalCompleted);
			Global.MyInstrument.ReadFlowCalBegin();
		}

		private void MyInstrument_ReadFlowCalCompleted(object sender, CommandCompletedArgs args)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CommandCompletedHandler(MyInstrument_ReadFlowCalCompleted), new object[] { sender, args });
				return;
			}
			Global.MyInstrument.ReadFlowCalCompleted -= new CommandCompletedHandler(MyInstrument_ReadFlowCalCompleted);
			if (args.ResultCode < 0)
			{
				SetDone(args.ResultCode, Language.FlowCalRead_Failed);
				connectControl.UpdateProgress(Language.Flow_Cal, Language.Error);
			}
			else
			{
				SetDone(args.ResultCode, Language.FlowCalRead_Done);
				connectControl.UpdateProgress(Language.Flow_Cal, Language.OK);
			}
			ReadFlowCalCompleted();
		}

		private void ReadFlowCalCompleted()
		{
			Controller();
		}

		/// <summary>
		/// The Datalog node is added before the read so ReadDatalogCompleted can hang sessions
		/// under it.
		/// </summary>
		private void ReadDatalog()
		{
			datalogControl.Clear();
			TreeNode tn = FindInstrumentNode(Global.MyInstrument.SerialNo);
			if (tn != null)
			{
				tn.Nodes.Add("Datalog", Language.Datalog);
				tn.ExpandAll();
			}
			Global.MyInstrument.DatalogReadCompleted += new CommandCompletedHandler(MyInstrument_DatalogReadCompleted);
			Global.MyInstrument.DatalogReadBegin();
		}

		private void MyInstrument_DatalogReadCompleted(object sender, CommandCompletedArgs args)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CommandCompletedHandler(MyInstrument_DatalogReadCompleted), new object[] { sender, args });
				return;
			}
			Global.MyInstrument.DatalogReadCompleted -= new CommandCompletedHandler(MyInstrument_DatalogReadCompleted);
			if (args.ResultCode < 0)
			{
				SetDone(args.ResultCode, Language.DatalogRead_Failed);
			}
			else
			{
				SetDone(args.ResultCode, Language.DatalogRead_Done);
			}
			ReadDatalogCompleted();
		}

		/// <summary>
		/// With no datalog data, the session view and datalog view are still initialised with null
		/// data and a null node, so they show empty. With data, the views are filled, the file
		/// saved and the status line replaced with the processing-done text.
		/// </summary>
		private void ReadDatalogCompleted()
		{
			if ((_device_present == false) || (mDetector.IsTigerPresent() == false))
			{
				Controller();
				return;
			}
			string serialNo = Global.MyInstrument.SerialNo;
			TreeNode tn = this.FindInstrumentNode(serialNo);

			if (Global.MyInstrument.DatalogData == null)
			{
				Global._TEvent.Raise(new TEventArgs("Datalog not found"));
				this.connectControl.UpdateProgress(Language.Datalog, Language.none);
				this._SessionsView.Init(Global.MyInstrument, Global.MyInstrument.DatalogData, Global.MyInstrument.online, null, "DatalogSession");
				this.datalogControl.SetDatalog(Global.MyInstrument.online, Global.MyInstrument.DatalogData, this._SessionsView.Sessions);
			}
			else
			{
				try
				{
					Global._TEvent.Raise(new TEventArgs("Datalog" + System.Text.Encoding.GetEncoding("UTF-8").GetString(Global.MyInstrument.DatalogData)));
					TreeNode tnDatalog = tn.Nodes["Datalog"];
					this._SessionsView.Init(Global.MyInstrument, Global.MyInstrument.DatalogData, Global.MyInstrument.online, tnDatalog, "DatalogSession");
					this.datalogControl.SetDatalog(Global.MyInstrument.online, Global.MyInstrument.DatalogData, _SessionsView.Sessions);
					this.datalogControl.SetInstrumentSerial(Global.MyInstrument, Global.MyInstrument.SerialNo);
					this.datalogControl.StartupText = Global.MyInstrument.Config.StartupText;
					Global.MyInstrument.SaveDatalog(Configuration.Folders.DatalogFile(serialNo));
					connectControl.UpdateProgress(Language.Datalog, Language.OK);
					this.SetDone(1, Language.Processing_datalog_done);
				}
				catch (System.Exception x)
				{
					log.Error("Exception read datalog", x);
					connectControl.UpdateProgress(Language.Datalog, Language.none);
					if (CubMessageBox.Show(this, Language.Problem_reading_datalog + " - " + x.Message + Environment.NewLine + Language.Do_you_want_to_continue, Application.ProductName, MessageBoxButtons.OKCancel, true) != DialogResult.OK)
					{
						UnlockGUI();
						return;
					}
				}
			}
			Controller();
		}


		/// <summary>
		/// Builds the Snapshots node and view for the open instrument.
		/// </summary>
		private void ViewSnapshots()
		{
			string serialNo = Global.MyInstrument.SerialNo;
			TreeNode tn = this.FindInstrumentNode( serialNo);
			LoadSnapshots( tn, serialNo);

			tn.ExpandAll();
			Controller();
		}

		/// <summary>
		/// Collapses the whole tree and selects the summary node; that programmatic selection fires
		/// AfterSelect, which shows the summary view.
		/// </summary>
		private void ViewSummary()
		{
			string serialNo = Global.MyInstrument.SerialNo;
			this.treeViewNavigator.CollapseAll();
			TreeNode tn = FindInstrumentNode(serialNo);
			if (tn != null)
			{
				string nodename = "Summary," + serialNo;
				TreeNode[] tnss = tn.Nodes.Find(nodename, false);
				if ((tnss != null) && (tnss.Length != 0))
				{
					this.treeViewNavigator.SelectedNode = tnss[0];
					this.treeViewNavigator.Select();
					this.treeViewNavigator.Focus();
				}
			}
			tn.Expand();
			Controller();
		}

		/// <summary>
		/// Stores the target in the static selection fields, starts at the open step, locks the GUI
		/// and runs the first step. serialNo may be null when Read is chosen on the Connect node.
		/// </summary>
		void ReadAll(string serialNo, bool online)
		{
			_SelectedSerialNo = serialNo;
			_SelectedOnline = online;
			_NextControllerState = ControllerState.InstrumentTreeOpen;
			LockGUI();
			Controller();
		}


		/// <summary>
		/// Each value is the state Controller finds on its next entry; the work done in a state
		/// does not always match its name (InstrumentTreeViewFirmware starts the factory
		/// calibration read, InstrumentTreeLoadFlow shows firmware). Follow the switch in
		/// Controller, not the declaration order.
		/// </summary>
		enum ControllerState
		{
			None,
			InstrumentTreeOpen,
			InstrumentTreeLoadFeatures,
			InstrumentTreeLoadConfig,
			InstrumentTreeLoadLogo,
			InstrumentTreeLoadGastable,
			InstrumentTreeViewFirmware,
			InstrumentTreeLoadDatalog,
			InstrumentTreeLoadFactory,
			InstrumentTreeLoadUser,
			InstrumentTreeLoadSelect,
			InstrumentTreeLoadFlow,
			InstrumentTreeViewService,
			InstrumentTreeViewSnapshots,
			InstrumentTreeAskSnapshot,
			InstrumentTreeFirmwareSnapped,
			InstrumentTreeReViewSnapshots,
			InstrumentTreeViewSummary,
			InstrumentTreeLoadHandS
		}
		
		delegate void mydelegate( string stage, string msg);

		/// <summary>
		/// Static, so the selection and progress of one read sequence are shared by all instances.
		/// </summary>
		private static ControllerState _NextControllerState = ControllerState.None;
		private static string _SelectedSerialNo = null;
		private static bool _SelectedOnline = true;

		/// <summary>
		/// Used with BeginInvoke to queue the next Controller call on the message loop instead of
		/// calling it recursively.
		/// </summary>
		delegate void nulldelegate();

		#region new state machine
		
		/// <summary>
		/// Runs one step of the read sequence. Each case sets the next state before starting its
		/// work, because that work's completion calls Controller again and would otherwise repeat
		/// the step. If the device is gone, the GUI is unlocked and the state reset to None, which
		/// ends the sequence. The order is: open, features, config, logo if licensed, gas table,
		/// factory, user, select and flow calibration, firmware, datalog, H and S if licensed,
		/// service, snapshots, optional snapshot, summary.
		/// </summary>
		void Controller()
		{
			if ((_device_present == false) || (mDetector.IsTigerPresent() == false))
			{
				UnlockGUI();
				_NextControllerState = ControllerState.None;
			}

			switch (_NextControllerState)
			{
				case ControllerState.None:
					break;

				case ControllerState.InstrumentTreeOpen:
					_NextControllerState = ControllerState.InstrumentTreeLoadFeatures;
					this.OpenInstrument(_SelectedSerialNo, _SelectedOnline);
					break;

				case ControllerState.InstrumentTreeLoadFeatures:
					_NextControllerState = ControllerState.InstrumentTreeLoadConfig;
					ReadFeatures();
					break;

				case ControllerState.InstrumentTreeLoadConfig:
					_NextControllerState = ControllerState.InstrumentTreeLoadLogo;
					ReadConfig();
					break;

				case ControllerState.InstrumentTreeLoadLogo:
					_NextControllerState = ControllerState.InstrumentTreeLoadGastable;
					if (Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.LogoEdit))
					{
						ReadLogo();
					}
					else
					{
						// Without the LogoEdit feature the logo step is skipped by queuing the
						// next Controller call.
						this.BeginInvoke( new nulldelegate(Controller));
					}
					break;

				case ControllerState.InstrumentTreeLoadGastable:
					_NextControllerState = ControllerState.InstrumentTreeViewFirmware;
					ReadGastable();
					break;

				case ControllerState.InstrumentTreeViewFirmware:
					_NextControllerState = ControllerState.InstrumentTreeLoadFactory;
					ReadFactoryCal();
					break;

				case ControllerState.InstrumentTreeLoadFactory:
					_NextControllerState = ControllerState.InstrumentTreeLoadUser;
					ReadUserCal();
					break;

				case ControllerState.InstrumentTreeLoadUser:
					_NextControllerState = ControllerState.InstrumentTreeLoadSelect;
					ReadSelectCal();
					break;

				case ControllerState.InstrumentTreeLoadSelect:
					_NextControllerState = ControllerState.InstrumentTreeLoadFlow;
					ReadFlowCal();
					break;

				case ControllerState.InstrumentTreeLoadFlow:
					_NextControllerState = ControllerState.InstrumentTreeLoadDatalog;
					ViewFirmware();
					break;


				case ControllerState.InstrumentTreeLoadDatalog:
					// The datalog is always read; the H and S step follows only when the
					// instrument licence enables Datalog or Healthcare.
					if ((Global.MyInstrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.Datalog)) || 
						(Global.MyInstrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.Healthcare)))
					{
						_NextControllerState = ControllerState.InstrumentTreeLoadHandS;
					}
					else
					{
						_NextControllerState = ControllerState.InstrumentTreeViewService;
					}
					ReadDatalog();
					break;

				case ControllerState.InstrumentTreeLoadHandS:
					_NextControllerState = ControllerState.InstrumentTreeViewService;
					ReadHandS();
					break;

				case ControllerState.InstrumentTreeViewService:
					if (_AllowSnapshots)
					{
						_NextControllerState = ControllerState.InstrumentTreeViewSnapshots;
					}
					else
					{
						_NextControllerState = ControllerState.InstrumentTreeViewSummary;
					}
					// The Service node is added only with the Service licence feature; either way
					// the next step is queued.
					if (Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.Service))
					{
						TreeNode tn = FindInstrumentNode(Global.MyInstrument.SerialNo);
						_ServiceView.Init(Global.MyInstrument);
						tn.Nodes.Add("Service", Language.Service);
						tn.ExpandAll();
					}
					this.BeginInvoke( new nulldelegate(Controller));
					break;

				case ControllerState.InstrumentTreeViewSnapshots:
					// Offline reads skip the snapshot prompt and go to the summary after loading
					// snapshots.
					if (_SelectedOnline)
					{
						_NextControllerState = ControllerState.InstrumentTreeAskSnapshot;
					}
					else
					{
						_NextControllerState = ControllerState.InstrumentTreeViewSummary;
					}
					ViewSnapshots();
					break;

				// If no snapshots folder exists yet, a first snapshot is taken without asking;
				// otherwise the user is prompted. A folder already named for the current second
				// ("dd MMM yyyy HHmmss") suppresses both. A busy instrument skips the step.
				case ControllerState.InstrumentTreeAskSnapshot:
					_NextControllerState = ControllerState.InstrumentTreeViewSummary;
					if( Global.MyInstrument.IsBusy == false)
					{
						string serialNo = Global.MyInstrument.SerialNo;
						TreeNode tn = FindInstrumentNode(serialNo);
						snapshotsRoot = Configuration.Folders.SnapshotsRoot( serialNo);
						bool creatingSnapshots = false;
						if ( ! Directory.Exists(snapshotsRoot))
						{
							creatingSnapshots = true;
						}
						snapshotRoot = Path.Combine(snapshotsRoot, DateTime.Now.ToString("dd MMM yyyy HHmmss"));
						if (!Directory.Exists(snapshotRoot))
						{
							if( creatingSnapshots || (System.Windows.Forms.DialogResult.Yes == frmSnapshotPrompt.SnapshotPrompt()))
							{
								_NextControllerState = ControllerState.InstrumentTreeFirmwareSnapped;
							}
						}
					}
					this.BeginInvoke( new nulldelegate(Controller));
					break;

				// Creates the snapshot and rebuilds the instrument's Snapshots node so the new one
				// appears.
				case ControllerState.InstrumentTreeFirmwareSnapped:
					Global.MyInstrument.CreateSnapshot();
					NewSnapshot();
					_NextControllerState = ControllerState.InstrumentTreeViewSummary;
					this.BeginInvoke( new nulldelegate(Controller));
					break;

				// Final state: unlocks, resets to None, selects the summary and refreshes the
				// instrument list, then shows the setup-inhibited and new-firmware notices where
				// they apply.
				case ControllerState.InstrumentTreeViewSummary:
					UnlockGUI();
					SetIdle();
					_NextControllerState = ControllerState.None;
					ViewSummary();
					UpdateInstrumentList();
					if (Global.MyInstrument.Status.InhibitSetup)
					{
						CubMessageBox.Show( Language.Settings_cannot_adjust + Environment.NewLine + Language.Disconnect_and_reconnect, Language.Setup_Inhibited);
					}

					FirmwareUpgradeDetail newFirmware = FirmwareUpgradeChecker.GetChecker().CheckForNewFirmware(Global.MyInstrument.FirmwareVersion);
					if (newFirmware != null)
					{
						CubMessageBox.Show($"{Language.New_firmware_is_available}{Environment.NewLine}{newFirmware.FirmwareVersion}");
					}
					break;
			}
			
		}
		#endregion

		/// <summary>
		/// Reloads the snapshot nodes for the open instrument; also run when the instrument view
		/// raises SnapshotEvent.
		/// </summary>
		private void NewSnapshot()
		{
			TreeNode tnInstrument = this.FindInstrumentNode( Global.MyInstrument.SerialNo);
			LoadSnapshots( tnInstrument, Global.MyInstrument.SerialNo);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Disposes the designer components container, then the base form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The sample nodes built here are replaced when the constructor calls NavigatorLoad.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Lamp");
			System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Configuration", new System.Windows.Forms.TreeNode[] {
			treeNode1});
			System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Session #1");
			System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("File #1", new System.Windows.Forms.TreeNode[] {
			treeNode3});
			System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Session #1");
			System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("File #2", new System.Windows.Forms.TreeNode[] {
			treeNode5});
			System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Session #1 2008/12/01");
			System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("File #3", new System.Windows.Forms.TreeNode[] {
			treeNode7});
			System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Datalog", new System.Windows.Forms.TreeNode[] {
			treeNode4,
			treeNode6,
			treeNode8});
			System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Gas Tables");
			System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Calibration");
			System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("PhoCheck Tiger Serial No 12345678", new System.Windows.Forms.TreeNode[] {
			treeNode2,
			treeNode9,
			treeNode10,
			treeNode11});
			System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Unit 5 (Not Connected)");
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.panel2 = new System.Windows.Forms.Panel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.button1 = new System.Windows.Forms.Button();
			this.treeViewNavigator = new System.Windows.Forms.TreeView();
			this.panelBody = new System.Windows.Forms.Panel();
			this.panelTitle = new System.Windows.Forms.Panel();
			this.buttonExit = new System.Windows.Forms.Button();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
			this.panel2.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.Controls.Add(this.splitContainer1);
			this.panel2.Location = new System.Drawing.Point(5, 5);
			this.panel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1038, 570);
			this.panel2.TabIndex = 18;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.button1);
			this.splitContainer1.Panel1.Controls.Add(this.treeViewNavigator);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.AutoScroll = true;
			this.splitContainer1.Panel2.Controls.Add(this.panelBody);
			this.splitContainer1.Panel2.Controls.Add(this.panelTitle);
			this.splitContainer1.Size = new System.Drawing.Size(1038, 570);
			this.splitContainer1.SplitterDistance = 177;
			this.splitContainer1.TabIndex = 11;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(21, 323);
			this.button1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 22);
			this.button1.TabIndex = 7;
			this.button1.Text = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// treeViewNavigator
			// 
			this.treeViewNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.treeViewNavigator.Location = new System.Drawing.Point(0, 0);
			this.treeViewNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.treeViewNavigator.Name = "treeViewNavigator";
			treeNode1.Name = "Node2";
			treeNode1.Text = "Lamp";
			treeNode2.Name = "Node1";
			treeNode2.Text = "Configuration";
			treeNode3.Name = "Node11";
			treeNode3.Text = "Session #1";
			treeNode4.Name = "Node4";
			treeNode4.Text = "File #1";
			treeNode5.Name = "Node12";
			treeNode5.Text = "Session #1";
			treeNode6.Name = "Node5";
			treeNode6.Text = "File #2";
			treeNode7.Name = "Node10";
			treeNode7.Text = "Session #1 2008/12/01";
			treeNode8.Name = "Node9";
			treeNode8.Text = "File #3";
			treeNode9.Name = "Node3";
			treeNode9.Text = "Datalog";
			treeNode10.Name = "Node6";
			treeNode10.Text = "Gas Tables";
			treeNode11.Name = "Node7";
			treeNode11.Text = "Calibration";
			treeNode12.Name = "Node0";
			treeNode12.Text = "PhoCheck Tiger Serial No 12345678";
			treeNode13.Name = "Node8";
			treeNode13.Text = "Unit 5 (Not Connected)";
			this.treeViewNavigator.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
			treeNode12,
			treeNode13});
			this.treeViewNavigator.Size = new System.Drawing.Size(175, 562);
			this.treeViewNavigator.TabIndex = 6;
			this.treeViewNavigator.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewNavigator_AfterSelect);
			// 
			// panelBody
			// 
			this.panelBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panelBody.AutoScroll = true;
			this.panelBody.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelBody.Location = new System.Drawing.Point(0, 0);
			this.panelBody.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.panelBody.Name = "panelBody";
			this.panelBody.Size = new System.Drawing.Size(833, 566);
			this.panelBody.TabIndex = 1;
			// 
			// panelTitle
			// 
			this.panelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panelTitle.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panelTitle.Location = new System.Drawing.Point(0, 7);
			this.panelTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.panelTitle.Name = "panelTitle";
			this.panelTitle.Size = new System.Drawing.Size(755, 74);
			this.panelTitle.TabIndex = 0;
			// 
			// buttonExit
			// 
			this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonExit.Location = new System.Drawing.Point(900, 544);
			this.buttonExit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(119, 22);
			this.buttonExit.TabIndex = 22;
			this.buttonExit.Text = "Exit";
			this.buttonExit.UseVisualStyleBackColor = true;
			this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripStatus,
			this.toolStripStatusLabel1,
			this.toolStripProgressBar1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 571);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(1021, 22);
			this.statusStrip1.TabIndex = 23;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatus
			// 
			this.toolStripStatus.Name = "toolStripStatus";
			this.toolStripStatus.Size = new System.Drawing.Size(0, 17);
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.AutoSize = false;
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(400, 17);
			this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStripProgressBar1
			// 
			this.toolStripProgressBar1.Name = "toolStripProgressBar1";
			this.toolStripProgressBar1.Size = new System.Drawing.Size(200, 16);
			// 
			// FormMain
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(1021, 593);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.buttonExit);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MinimumSize = new System.Drawing.Size(900, 600);
			this.Name = "FormMain";
			this.Text = "Tiger PC";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
			this.panel2.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
