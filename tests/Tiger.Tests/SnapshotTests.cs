/*
 * Tests the snapshot features against the sample instrument. Setup reads the instrument's
 * configuration, saves its status and config files under the serial's folder, and sets it as
 * Global.MyInstrument. The tests then load snapshots into a tree node through UCSnapshots, open
 * one and compare its configuration bytes with the sample file, and delete a snapshot folder. They
 * also delete sessions through the sessions views' menus and compare what is left with the
 * original log minus that session. The last test checks that a remembered prompt answer comes back
 * without waiting for the user.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Configuration;
using Xunit;

namespace Tiger.Tests
{
	/// <summary>
	/// Snapshots of the sample instrument, read through the T1Dll stand-in into an instruments
	/// root and working folder of their own.
	/// </summary>
	public class SnapshotTests : ProgramTest
	{
		private string _sampleConfig;
		/// <summary>
		/// Serial read in Setup; every Folders path the tests use is keyed by it.
		/// </summary>
		private string _serial;

		protected override void Setup()
		{
			_sampleConfig = Path.Combine(_device, "config.iss");
			// Read as the main window does: open, read the config, save the parts, snapshot.
			Instrument instrument = Open();
			// A negative result from ConfigRead fails Setup before any file is written.
			Assert.True(instrument.ConfigRead() >= 0);
			_serial = instrument.SerialNo;
			// The folder must exist before SaveStatus and SaveConfig write into it.
			Directory.CreateDirectory(Folders.InstrumentFolder(_serial));
			instrument.SaveStatus(Folders.StatusFile(_serial));
			instrument.SaveConfig(Folders.ConfigFile(_serial));
			Global.MyInstrument = instrument;
		}

		private UCSnapshots Load(TreeNode tn)
		{
			UCSnapshots snapshots = new UCSnapshots();
			// Init adds one child to tn for each folder under the snapshots root, named
			// "Snapshot," plus the serial and folder name.
			snapshots.Init(_serial, Folders.SnapshotsRoot(_serial), tn, "SnapshotSession");
			return snapshots;
		}

		[Fact]
		public void ASnapshotOfTheReadInstrumentOpensWithItsConfiguration()
		{
			Global.MyInstrument.CreateSnapshot();
			TreeNode tn = new TreeNode();
			UCSnapshots snapshots = Load(tn);
			// Single fails unless CreateSnapshot made exactly one snapshot.
			TreeNode snapshot = tn.Nodes.Cast<TreeNode>().Single();
			string name = Path.GetFileName(Directory.GetDirectories(Folders.SnapshotsRoot(_serial)).Single());
			Assert.Equal("Snapshot," + _serial + "," + name, snapshot.Name);

			snapshots.OpenSnapshot(_serial, name);
			// ShowConfig is what adds the configuration child node checked next.
			snapshots.ShowConfig();
			Assert.NotNull(snapshot.Nodes["SnapshotConfiguration," + _serial + "," + name]);
			Assert.Equal(File.ReadAllBytes(_sampleConfig), snapshots.Instrument.Config.GetBin());
			// The logo is behind the software licence, which this program cannot pass.
			Assert.Null(snapshot.Nodes["SnapshotLogo," + _serial + "," + name]);
		}

		[Fact]
		public void DeletingASnapshotRemovesItsFolderAndNode()
		{
			string kept = Path.Combine(Folders.SnapshotsRoot(_serial), "01 Jan 2026 090000");
			string deleted = Path.Combine(Folders.SnapshotsRoot(_serial), "02 Jan 2026 090000");
			// Only the deleted folder gets a config file, yet the empty kept folder still becomes
			// a node.
			Directory.CreateDirectory(kept);
			Directory.CreateDirectory(deleted);
			File.Copy(_sampleConfig, Path.Combine(deleted, "config.iss"));
			TreeNode tn = new TreeNode();
			UCSnapshots snapshots = Load(tn);
			string serial = null;
			// Captures the serial carried by the deleted item, so the event is checked as well as
			// the folder.
			snapshots.deleteEvent += (sender, e) => serial = e.Item.Serial;

			snapshots.DeleteSnapshot("02 Jan 2026 090000");
			Assert.False(Directory.Exists(deleted));
			Assert.True(Directory.Exists(kept));
			Assert.Equal(new[] { "Snapshot," + _serial + ",01 Jan 2026 090000" }, tn.Nodes.Cast<TreeNode>().Select(n => n.Name));
			Assert.Equal(_serial, serial);
		}

		/// <summary>
		/// The file's lines (Windows-1252) without the session that starts with header.
		/// </summary>
		private static string[] Without(string file, string header)
		{
			string[] lines = File.ReadAllLines(file, Encoding.GetEncoding(1252));
			// For "Session,4,2," the end is the next line starting with "Session", the first field
			// of the header.
			int start = Array.FindIndex(lines, l => l.StartsWith(header));
			int end = Array.FindIndex(lines, start + 1, l => l.StartsWith(header.Substring(0, header.IndexOf(','))));
			return lines.Take(start).Concat(lines.Skip((end < 0) ? lines.Length : end)).ToArray();
		}

		/// <summary>
		/// Clicks the session's entry under Menu, Delete Session of a sessions view.
		/// </summary>
		private static void DeleteSession(Control view, string sessionNo)
		{
			// Items[0] is the Menu entry, and its second drop-down item is Delete Session.
			ToolStripMenuItem menu = (ToolStripMenuItem)((ToolStripMenuItem)Find<MenuStrip>(view).Items[0]).DropDownItems[1];
			// Single fails unless exactly one entry matches the session number.
			menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == Language.Session + " " + sessionNo).PerformClick();
		}

		[Fact]
		public void DeletingASessionOfASnapshotKeepsTheOtherSessionsAsTheyWere()
		{
			// The instrument's own licence lets the read take the HandS log; zone names with
			// letters beyond ASCII, as the instrument writes them (Windows-1252).
			Encoding ansi = Encoding.GetEncoding(1252);
			// Written before the read, so the licence it grants applies when the HandS log is
			// taken.
			File.WriteAllText(Path.Combine(_device, "features.iss"), "Created,2026-01-01\r\nHealthcare,Health and Safety,1\r\n");
			foreach (string[] zone in new[] { new[] { "datalog.isd", "Warehouse", "Entrep\u00f4t" }, new[] { "handlog.isd", "Paint shop", "Peinture caf\u00e9" } })
			{
				string file = Path.Combine(_device, zone[0]);
				// Reads and writes in Windows-1252, so the non-ASCII zone names are stored as the
				// instrument writes them.
				File.WriteAllText(file, File.ReadAllText(file, ansi).Replace(zone[1], zone[2]), ansi);
			}
			// The expected lines come from the device files after the renaming, minus the session
			// the test deletes.
			string[] datalog = Without(Path.Combine(_device, "datalog.isd"), "Session,4,2,");
			string[] handlog = Without(Path.Combine(_device, "handlog.isd"), "HANDLOG,1,2,");
			Start();
			Assert.True(Read());
			string name = Path.GetFileName(Directory.GetDirectories(Folders.SnapshotsRoot(_serial)).Single());
			string[] snapshot = { "Snapshots," + _serial, "Snapshot," + _serial + "," + name };
			// The snapshot node is selected before its child, the way a user would reach it.
			Select(snapshot);

			Select(snapshot.Concat(new[] { "SnapshotSessions," + _serial + "," + name }).ToArray());
			UCSessions sessions = Find<UCSessions>(_form, v => v.Visible);
			DeleteSession(sessions, "2");
			Assert.Equal(datalog, File.ReadAllLines(Path.Combine(Folders.SnapshotsRoot(_serial), name, "datalog.isd"), ansi));
			// The list must show the remaining zones with their accented names decoded correctly.
			Assert.Equal(new[] { "Entrep\u00f4t", "Office", "Yard" }, Find<ListView>(sessions).Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));

			Select(snapshot.Concat(new[] { "SnapshotHandS," + _serial + "," + name }).ToArray());
			UCHandSSessions handSSessions = Find<UCHandSSessions>(_form, v => v.Visible);
			DeleteSession(handSSessions, "2");
			Assert.Equal(handlog, File.ReadAllLines(Path.Combine(Folders.SnapshotsRoot(_serial), name, "handlog.isd"), ansi));
			Assert.Equal(new[] { "Peinture caf\u00e9" }, Find<ListView>(handSSessions).Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
		}

		[Fact]
		public void ARememberedAnswerIsNotAskedAgain()
		{
			using (frmSnapshotPrompt prompt = new frmSnapshotPrompt())
			{
				prompt.Show();
				// Ticking the only check box before clicking No makes the prompt remember the
				// answer.
				prompt.Controls.OfType<CheckBox>().Single().Checked = true;
				((Button)prompt.Controls["btnNo"]).PerformClick();
				Assert.Equal(DialogResult.No, prompt.DialogResult);
			}
			// Runs off the UI thread. If the form were shown, it would wait for input, and Wait
			// would return false after five seconds.
			Task<DialogResult> asked = Task.Run(() => frmSnapshotPrompt.SnapshotPrompt());
			Assert.True(asked.Wait(5000), "the prompt was shown again");
			Assert.Equal(DialogResult.No, asked.Result);
		}
	}
}
