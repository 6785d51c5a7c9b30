using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Tiger
{
	/// <summary>
	/// A snapshot of one instrument: its serial number and the name of its folder under
	/// Snapshots.
	/// </summary>
	public class SnapshotItem
	{
		public string Serial;
		public string Name;

		public SnapshotItem(string serial, string name)
		{
			Serial = serial;
			Name = name;
		}
	}

	public class DeleteSnapshotEventArgs : EventArgs
	{
		public SnapshotItem Item;

		public DeleteSnapshotEventArgs(SnapshotItem item)
		{
			Item = item;
		}
	}

	public delegate void DeleteSnapshotEventHandler(object sender, DeleteSnapshotEventArgs e);

	/// <summary>
	/// The snapshots of one instrument: the list of its snapshot folders (with delete), and the
	/// opened snapshot's parts shown read-only in the instrument's own views, in their snapshot
	/// mode. Init lists the snapshots under the Snapshots tree node; OpenSnapshot hangs the opened
	/// snapshot's parts under its node, named as the main window switches on them.
	/// </summary>
	public class UCSnapshots : UserControl
	{
		private const string SnapshotNameFormat = "dd MMM yyyy HHmmss";

		private string _root;
		private TreeNode _tn;
		private string _name;

		private Panel panelList;
		private CtlHeader ctlHeader;
		private ListView listViewSnapshots;
		private ColumnHeader chName;
		private Button buttonDelete;

		private CtlSummary summaryView;
		private CtlConfig configView;
		private CtlGasTable gasTableView;
		private UCSessions sessionsView;
		private CtlDatalog datalogView;
		private UCHandSSessions handSSessionsView;
		private CtlHandS handsView;
		private CtlDatalog handSDatalogView;
		private CtlLogo logoView;
		private CtlFeature featureView;
		private Dictionary<string, Control> _views;

		public event DeleteSnapshotEventHandler deleteEvent;

		/// <summary>
		/// The opened snapshot as an offline instrument; before one is opened, only its serial.
		/// </summary>
		public Instrument Instrument { get; private set; }

		public UCSnapshots()
		{
			Instrument = new Instrument();
			ctlHeader = new CtlHeader();
			ctlHeader.Dock = DockStyle.Top;
			chName = new ColumnHeader();
			chName.Text = Language.Snapshots;
			chName.Width = 300;
			listViewSnapshots = new ListView();
			listViewSnapshots.View = View.Details;
			listViewSnapshots.FullRowSelect = true;
			listViewSnapshots.HideSelection = false;
			listViewSnapshots.Columns.Add(chName);
			listViewSnapshots.Dock = DockStyle.Fill;
			buttonDelete = new Button();
			buttonDelete.Text = Language.Delete;
			buttonDelete.Dock = DockStyle.Bottom;
			buttonDelete.Height = 30;
			buttonDelete.Click += new EventHandler(buttonDelete_Click);
			panelList = new Panel();
			panelList.Dock = DockStyle.Fill;
			panelList.Controls.Add(listViewSnapshots);
			panelList.Controls.Add(buttonDelete);
			panelList.Controls.Add(ctlHeader);
			Controls.Add(panelList);

			summaryView = new CtlSummary();
			configView = new CtlConfig();
			gasTableView = new CtlGasTable();
			sessionsView = new UCSessions();
			datalogView = new CtlDatalog();
			handSSessionsView = new UCHandSSessions();
			handsView = new CtlHandS();
			handSDatalogView = new CtlDatalog();
			logoView = new CtlLogo();
			featureView = new CtlFeature();
			_views = new Dictionary<string, Control>
			{
				{ "Summary", summaryView }, { "Config", configView }, { "GasTable", gasTableView },
				{ "Sessions", sessionsView }, { "Datalog", datalogView }, { "HandSSessions", handSSessionsView },
				{ "HandS", handsView }, { "HandSDatalog", handSDatalogView }, { "Logo", logoView },
				{ "Features", featureView }
			};
			foreach (Control view in _views.Values)
			{
				view.Hide();
				view.Dock = DockStyle.Fill;
				view.Parent = this;
			}
		}

		/// <summary>
		/// Lists the snapshot folders under root, oldest first, in the view and as
		/// "Snapshot,serial,name" nodes under treeNode. No snapshot is open afterwards.
		/// </summary>
		public void Init(string serial, string root, TreeNode treeNode, string keyPrefix)
		{
			_root = root;
			_tn = treeNode;
			_name = null;
			Instrument.LoadSnapshot(serial, null);
			ctlHeader.Init(Language.Snapshots, serial);
			listViewSnapshots.Items.Clear();
			List<string> names = new List<string>();
			if (Directory.Exists(root))
			{
				names = Directory.GetDirectories(root).Select(Path.GetFileName).OrderBy(SnapshotTime).ToList();
			}
			foreach (string name in names)
			{
				listViewSnapshots.Items.Add(name, name, null);
				if (_tn != null)
				{
					_tn.Nodes.Add(NodeName("Snapshot", name), name);
				}
			}
		}

		/// <summary>
		/// The time in a snapshot's name; a name not in that form sorts first.
		/// </summary>
		private static DateTime SnapshotTime(string name)
		{
			DateTime time;
			return DateTime.TryParseExact(name, SnapshotNameFormat, CultureInfo.CurrentCulture, DateTimeStyles.None, out time) ? time : DateTime.MinValue;
		}

		private string NodeName(string kind, string name)
		{
			return kind + "," + Instrument.SerialNo + "," + name;
		}

		/// <summary>
		/// Snapshots are read from their folders, so an attached instrument changes nothing here.
		/// </summary>
		public void DeviceArrived(string serial)
		{
		}

		public void DeviceRemoved()
		{
		}

		/// <summary>
		/// Loads the snapshot's files into the views and hangs its parts under its node, in place
		/// of the parts of the snapshot opened before.
		/// </summary>
		public void OpenSnapshot(string serial, string name)
		{
			string folder = Path.Combine(_root, name);
			_name = name;
			Instrument.LoadSnapshot(serial, folder);
			TreeNode tn = null;
			if (_tn != null)
			{
				foreach (TreeNode node in _tn.Nodes)
				{
					node.Nodes.Clear();
				}
				tn = _tn.Nodes[NodeName("Snapshot", name)];
			}
			if (tn == null)
			{
				tn = new TreeNode();
			}

			tn.Nodes.Add(NodeName("SnapshotSummary", name), Language.Summary);
			summaryView.SetSummary(Instrument);
			if (Instrument.ConfigData != null)
			{
				summaryView.SetConfig(Instrument);
			}
			summaryView.SetSnapShot();

			tn.Nodes.Add(NodeName("SnapshotFeatures", name), Language.Features);
			featureView.Init(Instrument);
			featureView.LoadFeatures();
			featureView.SetSnapShot();

			if (Instrument.ConfigData != null)
			{
				tn.Nodes.Add(NodeName("SnapshotConfiguration", name), Language.Configuration);
				configView.Init(Instrument);
				configView.SetConfigBin(Instrument.ConfigData);
				configView.SetSnapShot();
			}

			if (Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.LogoEdit))
			{
				tn.Nodes.Add(NodeName("SnapshotLogo", name), Language.Logo);
				logoView.Init(serial);
				logoView.LoadFromFile(false, Path.Combine(folder, "logo.bmp"));
			}

			if (Instrument.Gastable.Valid)
			{
				tn.Nodes.Add(NodeName("SnapshotGastable", name), Language.Gas_Table);
				gasTableView.Init(Tiger.Properties.Settings.Default.GasTableView, Instrument);
				gasTableView.SetSnapShot();
			}

			if (Instrument.DatalogData != null)
			{
				TreeNode tnDatalog = tn.Nodes.Add(NodeName("SnapshotSessions", name), Language.Datalog);
				sessionsView.Init(Instrument, Instrument.DatalogData, false, tnDatalog, NodeName("SnapshotDatalog", name));
				sessionsView.SetSnapshot(true, name);
				datalogView.SetDatalog(false, Instrument.DatalogData, sessionsView.Sessions);
				datalogView.SetInstrumentSerial(Instrument, serial);
				datalogView.StartupText = Instrument.Config.StartupText;
			}

			if (Instrument.HandSData != null)
			{
				TreeNode tnHandS = tn.Nodes.Add(NodeName("SnapshotHandS", name), Language.Health_and_Safety);
				handsView.Init(Instrument);
				handsView.SetData(false, Instrument.HandSData, tnHandS, NodeName("SnapshotHandSSession", name));
				if (HasHandSLog())
				{
					handSSessionsView.Init(Instrument, Instrument.HandSLogData, false, tnHandS, NodeName("SnapshotHandSSession", name));
					handSSessionsView.SetSnapshot(true, name);
					handSDatalogView.SetHandS(false, Instrument.HandSLogData, handSSessionsView.Sessions);
					handSDatalogView.SetInstrumentSerial(Instrument, serial);
					handSDatalogView.StartupText = Instrument.Config.StartupText;
				}
				else
				{
					handSDatalogView.SetHandS(false, Instrument.HandSLogData, null);
				}
			}
			tn.ExpandAll();
		}

		private bool HasHandSLog()
		{
			return (Instrument.HandSLogData != null) && (Instrument.HandSLogData.Length != 0);
		}

		/// <summary>
		/// Hides every part of the snapshot but the one named, and the list unless "Snapshots" is
		/// named.
		/// </summary>
		public void HideViews(string view)
		{
			foreach (KeyValuePair<string, Control> part in _views)
			{
				if (part.Key != view)
				{
					part.Value.Hide();
				}
			}
			panelList.Visible = (view == "Snapshots");
		}

		private void ShowView(string view)
		{
			HideViews(view);
			_views[view].Show();
		}

		/// <summary>
		/// The list of snapshots, none selected.
		/// </summary>
		public void ShowSnapshots()
		{
			HideViews("Snapshots");
			listViewSnapshots.SelectedItems.Clear();
		}

		/// <summary>
		/// No part of the opened snapshot: the list, with the opened snapshot selected.
		/// </summary>
		public void ShowNone()
		{
			ShowSnapshots();
			if ((_name != null) && listViewSnapshots.Items.ContainsKey(_name))
			{
				listViewSnapshots.Items[_name].Selected = true;
			}
		}

		public void ShowConfig() { ShowView("Config"); }

		public void ShowSummary() { ShowView("Summary"); }

		public void ShowGastable() { ShowView("GasTable"); }

		public void ShowSessions() { ShowView("Sessions"); }

		public void ShowDatalog() { ShowView("Datalog"); }

		public void ShowHandSDatalog() { ShowView("HandSDatalog"); }

		public void ShowLogo() { ShowView("Logo"); }

		public void ShowFeatures() { ShowView("Features"); }

		/// <summary>
		/// The HandS log's sessions when the snapshot holds any, else the HandS record.
		/// </summary>
		public void ShowHandS()
		{
			ShowView(HasHandSLog() ? "HandSSessions" : "HandS");
		}

		public void LoadSession(int index)
		{
			datalogView.LoadSession(index);
			datalogView.GotoSessionStartPoint();
		}

		public void LoadHandSSession(int index)
		{
			handSDatalogView.LoadHandSSession(index);
			handSDatalogView.GotoSessionStartPoint();
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in listViewSnapshots.SelectedItems.Cast<ListViewItem>().ToList())
			{
				if (CubMessageBox.Show(this, Language.Delete + " " + item.Text + "?", Language.Confirm_Delete, MessageBoxButtons.YesNo, true) == DialogResult.Yes)
				{
					DeleteSnapshot(item.Text);
				}
			}
		}

		/// <summary>
		/// Removes the snapshot's folder, its entry and its node, then tells the main window.
		/// </summary>
		internal void DeleteSnapshot(string name)
		{
			string folder = Path.Combine(_root, name);
			if (Directory.Exists(folder))
			{
				Directory.Delete(folder, true);
			}
			listViewSnapshots.Items.RemoveByKey(name);
			if (_tn != null)
			{
				_tn.Nodes.RemoveByKey(NodeName("Snapshot", name));
			}
			if (name == _name)
			{
				_name = null;
				HideViews("Snapshots");
			}
			deleteEvent?.Invoke(this, new DeleteSnapshotEventArgs(new SnapshotItem(Instrument.SerialNo, name)));
		}
	}
}
