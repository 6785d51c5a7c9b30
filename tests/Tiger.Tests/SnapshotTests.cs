using System;
using System.IO;
using System.Linq;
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
		private string _serial;

		protected override void Setup()
		{
			_sampleConfig = Path.Combine(_device, "config.iss");
			// Read as the main window does: open, read the config, save the parts, snapshot.
			Instrument instrument = Open();
			Assert.True(instrument.ConfigRead() >= 0);
			_serial = instrument.SerialNo;
			Directory.CreateDirectory(Folders.InstrumentFolder(_serial));
			instrument.SaveStatus(Folders.StatusFile(_serial));
			instrument.SaveConfig(Folders.ConfigFile(_serial));
			Global.MyInstrument = instrument;
		}

		private UCSnapshots Load(TreeNode tn)
		{
			UCSnapshots snapshots = new UCSnapshots();
			snapshots.Init(_serial, Folders.SnapshotsRoot(_serial), tn, "SnapshotSession");
			return snapshots;
		}

		[Fact]
		public void ASnapshotOfTheReadInstrumentOpensWithItsConfiguration()
		{
			Global.MyInstrument.CreateSnapshot();
			TreeNode tn = new TreeNode();
			UCSnapshots snapshots = Load(tn);
			TreeNode snapshot = tn.Nodes.Cast<TreeNode>().Single();
			string name = Path.GetFileName(Directory.GetDirectories(Folders.SnapshotsRoot(_serial)).Single());
			Assert.Equal("Snapshot," + _serial + "," + name, snapshot.Name);

			snapshots.OpenSnapshot(_serial, name);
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
			Assert.Equal(new[] { "Snapshot," + _serial + ",01 Jan 2026 090000" }, tn.Nodes.Cast<TreeNode>().Select(n => n.Name));
			Assert.Equal(_serial, serial);
		}

		[Fact]
		public void ARememberedAnswerIsNotAskedAgain()
		{
			using (frmSnapshotPrompt prompt = new frmSnapshotPrompt())
			{
				prompt.Show();
				prompt.Controls.OfType<CheckBox>().Single().Checked = true;
				((Button)prompt.Controls["btnNo"]).PerformClick();
				Assert.Equal(DialogResult.No, prompt.DialogResult);
			}
			Task<DialogResult> asked = Task.Run(() => frmSnapshotPrompt.SnapshotPrompt());
			Assert.True(asked.Wait(5000), "the prompt was shown again");
			Assert.Equal(DialogResult.No, asked.Result);
		}
	}
}
