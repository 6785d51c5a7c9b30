using System;
using System.IO;
using System.Linq;
using System.Threading;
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
	public class SnapshotTests : IDisposable
	{
		private readonly string _root = Path.Combine(Path.GetTempPath(), "tiger-snapshot-" + Guid.NewGuid().ToString("N"));
		private readonly string _savedRoot = Folders._InstrumentsRoot;
		private readonly string _savedDirectory = Environment.CurrentDirectory;
		private readonly string _sampleConfig;

		public SnapshotTests()
		{
			string sample = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(sample, "stubs")))
			{
				sample = Path.GetDirectoryName(sample.TrimEnd(Path.DirectorySeparatorChar));
			}
			sample = Path.Combine(sample, "stubs", "T1Dll", "SampleInstrument");
			_sampleConfig = Path.Combine(sample, "config.iss");
			Directory.CreateDirectory(_root);
			Environment.SetEnvironmentVariable(T1Dll.FolderSetting, sample);
			Environment.CurrentDirectory = _root;
			Folders._InstrumentsRoot = Path.Combine(_root, "Instruments");
			Global.SoftwareLicence = new SoftwareLicence();

			// Read as the main window does: open, read the config, save the parts, snapshot.
			Global.MyInstrument = new Instrument();
			ManualResetEvent done = new ManualResetEvent(false);
			Global.MyInstrument.OpenCompleted += (sender, args) => done.Set();
			Global.MyInstrument.OpenBegin(null, true, false);
			Assert.True(done.WaitOne(10000));
			Assert.True(Global.MyInstrument.ConfigRead() >= 0);
			Directory.CreateDirectory(Folders.InstrumentFolder(Serial));
			Global.MyInstrument.SaveStatus(Folders.StatusFile(Serial));
			Global.MyInstrument.SaveConfig(Folders.ConfigFile(Serial));
		}

		private static string Serial
		{
			get { return Global.MyInstrument.SerialNo; }
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable(T1Dll.FolderSetting, null);
			Environment.CurrentDirectory = _savedDirectory;
			Folders._InstrumentsRoot = _savedRoot;
			Global.MyInstrument = new Instrument();
			Directory.Delete(_root, true);
		}

		private static UCSnapshots Load(TreeNode tn)
		{
			UCSnapshots snapshots = new UCSnapshots();
			snapshots.Init(Serial, Folders.SnapshotsRoot(Serial), tn, "SnapshotSession");
			return snapshots;
		}

		[Fact]
		public void ASnapshotOfTheReadInstrumentOpensWithItsConfiguration()
		{
			Global.MyInstrument.CreateSnapshot();
			TreeNode tn = new TreeNode();
			UCSnapshots snapshots = Load(tn);
			TreeNode snapshot = tn.Nodes.Cast<TreeNode>().Single();
			string name = Path.GetFileName(Directory.GetDirectories(Folders.SnapshotsRoot(Serial)).Single());
			Assert.Equal("Snapshot," + Serial + "," + name, snapshot.Name);

			snapshots.OpenSnapshot(Serial, name);
			snapshots.ShowConfig();
			Assert.NotNull(snapshot.Nodes["SnapshotConfiguration," + Serial + "," + name]);
			Assert.Equal(File.ReadAllBytes(_sampleConfig), snapshots.Instrument.Config.GetBin());
			// The logo is behind the software licence, which this program cannot pass.
			Assert.Null(snapshot.Nodes["SnapshotLogo," + Serial + "," + name]);
		}

		[Fact]
		public void DeletingASnapshotRemovesItsFolderAndNode()
		{
			string kept = Path.Combine(Folders.SnapshotsRoot(Serial), "01 Jan 2026 090000");
			string deleted = Path.Combine(Folders.SnapshotsRoot(Serial), "02 Jan 2026 090000");
			Directory.CreateDirectory(kept);
			Directory.CreateDirectory(deleted);
			File.Copy(_sampleConfig, Path.Combine(deleted, "config.iss"));
			TreeNode tn = new TreeNode();
			UCSnapshots snapshots = Load(tn);
			string serial = null;
			snapshots.deleteEvent += (sender, e) => serial = e.Item.Serial;

			snapshots.DeleteSnapshot("02 Jan 2026 090000");
			Assert.False(Directory.Exists(deleted));
			Assert.True(Directory.Exists(kept));
			Assert.Equal(new[] { "Snapshot," + Serial + ",01 Jan 2026 090000" }, tn.Nodes.Cast<TreeNode>().Select(n => n.Name));
			Assert.Equal(Serial, serial);
		}

		[Fact]
		public async Task ARememberedAnswerIsNotAskedAgain()
		{
			using (frmSnapshotPrompt prompt = new frmSnapshotPrompt())
			{
				prompt.Show();
				prompt.Controls.OfType<CheckBox>().Single().Checked = true;
				((Button)prompt.Controls["btnNo"]).PerformClick();
				Assert.Equal(DialogResult.No, prompt.DialogResult);
			}
			Task<DialogResult> asked = Task.Run(() => frmSnapshotPrompt.SnapshotPrompt());
			Assert.Same(asked, await Task.WhenAny(asked, Task.Delay(5000)));
			Assert.Equal(DialogResult.No, await asked);
		}
	}
}
