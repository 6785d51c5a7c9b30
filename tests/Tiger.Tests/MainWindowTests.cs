/*
 * Runs FormMain in process on the shared fixture, pressing buttons and selecting tree nodes as a
 * user would while pumping the message loop. It checks the tree's nodes, which views are visible,
 * the files written under the working folder and the snapshot folders. Tree nodes are found by
 * their Name keys, which join a kind and a serial with commas, such as Instrument,T100123. Most
 * tests call Start, then Read, before anything else.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tiger.Tests
{
	/// <summary>
	/// The main window as the program starts it, on a copy of the sample instrument and an empty
	/// working folder.
	/// </summary>
	public class MainWindowTests : ProgramTest
	{
		/// <summary>
		/// Names of the nodes under the read instrument's node, in tree order. This throws if that
		/// node is not there.
		/// </summary>
		private string[] InstrumentChildren()
		{
			return Tree.Nodes["Connect"].Nodes["Instrument,T100123"].Nodes.Cast<TreeNode>().Select(n => n.Name).ToArray();
		}

		[Fact]
		public void ReadSavesTheInstrumentAndShowsItsSummary()
		{
			Start();
			Read();

			// A completed read leaves the selection on the instrument's summary node.
			Assert.Equal("Summary,T100123", Tree.SelectedNode.Name);
			Assert.True(Find<CtlSummary>(_form).Visible);
			foreach (string node in new[] { "Features", "Config", "GasTable", "Firmware", "Datalog", "Snapshots,T100123" })
			{
				Assert.Contains(node, InstrumentChildren());
			}
			// The Service view stays behind its licence, which no start here holds.
			Assert.DoesNotContain("Service", InstrumentChildren());
			// The read saves these files under work/Instruments/T100123 in the test's own working
			// folder.
			foreach (string file in new[] { "status.iss", "config.iss", "gastable.isg" })
			{
				Assert.True(File.Exists(Path.Combine(_root, "work", "Instruments", "T100123", file)), file);
			}
			// With no options saved, the read itself leaves exactly one snapshot folder.
			Assert.Single(Directory.GetDirectories(Configuration.Folders.SnapshotsRoot("T100123")));
		}

		[Fact]
		public void SummaryShowsTheInstrumentsStatus()
		{
			Start();
			Read();
			CtlSummary summary = Find<CtlSummary>(_form);
			// Looks up a label inside the summary view by its control name and returns its text.
			Func<string, string> shown = name => Find<Label>(summary, l => l.Name == name).Text;

			Assert.Equal("T100123", shown("lblSerialNo"));
			Assert.Equal("Site Tiger", shown("lblInstrumentName"));
			// The run time is shown in hours and minutes in the language's words.
			Assert.Equal("1234 " + Language.hours + " 56 " + Language.minutes, shown("lblRunTime"));
			Assert.Equal("1.0.2", shown("lblFirmwareVersion"));
			Assert.Equal("812", shown("lblFactCalAt0Low"));
		}

		[Fact]
		public void SummaryShowsADatalogFullerThanItsCapacityAsFull()
		{
			// Datalog and H&S data together above the 65536 capacity.
			string status = Path.Combine(_device, "status.iss");
			// 65200 + 1024 = 66224, which exceeds the 65536 capacity, so the bar is expected at
			// its maximum of 100 rather than beyond it.
			File.WriteAllText(status, File.ReadAllText(status).Replace("DatalogSize=2048", "DatalogSize=65200").Replace("HandSSize=512", "HandSSize=1024"));
			Start();

			Assert.True(Read());
			Assert.Equal(100, Find<ProgressBar>(Find<CtlSummary>(_form), p => p.Name == "pbDatalogUsed").Value);
		}

		[Fact]
		public void TakeSnapshotAddsItsFolderAndNode()
		{
			// Snapshots taken before, and "Do not ask again" with No: the read itself takes none.
			Directory.CreateDirectory(Configuration.Folders.SnapshotsRoot("T100123"));
			// An options section named by the serial, holding Snapshot=No, takes the place of
			// asking whether to snapshot.
			File.WriteAllText(Path.Combine(_root, "work", "options.ini"), "[T100123]\r\nSnapshot=No\r\n");
			Start();
			Read();
			Select();
			Assert.Empty(Directory.GetDirectories(Configuration.Folders.SnapshotsRoot("T100123")));

			// Clicking Take Snapshot makes exactly one folder holding config.iss. A node keyed
			// Snapshot,T100123 plus the folder's name appears under the Snapshots node.
			Find<Button>(Find<CtlInstrument>(_form), b => b.Text == Language.Take_Snapshot).PerformClick();
			string name = Path.GetFileName(Directory.GetDirectories(Configuration.Folders.SnapshotsRoot("T100123")).Single());
			Assert.True(File.Exists(Path.Combine(Configuration.Folders.SnapshotsRoot("T100123"), name, "config.iss")));
			Assert.NotNull(Tree.Nodes["Connect"].Nodes["Instrument,T100123"].Nodes["Snapshots,T100123"].Nodes["Snapshot,T100123," + name]);
		}

		[Fact]
		public void ReadReplacesAn8point4TableWithThe10point0Table()
		{
			// The shipped 8.4 eV table overwrites the device's table before the read.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GasTables", "GasTable_8.4eV_English.isg"), Path.Combine(_device, "gastable.isg"), true);
			Start();
			Read();

			Assert.Contains("GasTable", InstrumentChildren());
			// After the read, both the instrument's table and the saved copy must load as valid
			// tables that are not 8.4 eV tables.
			foreach (string file in new[] { Path.Combine(_device, "gastable.isg"), Configuration.Folders.GasTableFile("T100123") })
			{
				Gastable table = new Gastable();
				table.LoadISG(file);
				Assert.True(table.Valid, file);
				Assert.False(table.is8point4Table(), file);
			}
		}

		[Fact]
		public void ReadGoesOnWhenTheAcceptedNewerTableIsGone()
		{
			// A newer shipped table, gone by the time the user accepts it.
			string folder = Path.Combine(_root, "GasTables");
			Directory.CreateDirectory(folder);
			string[] table = File.ReadAllLines(Path.Combine(_device, "gastable.isg"));
			// The second line's date is moved later, so the shipped copy counts as newer than the
			// instrument's table.
			table[1] = table[1].Replace("2025-03-17", "2026-01-01");
			File.WriteAllLines(Path.Combine(folder, "newer.isg"), table);
			// When asked about the newer table, the handler deletes the file and answers Yes;
			// every other message is answered OK.
			CubMessageBox.Answer = (text, caption, buttons) =>
			{
				_messages.Add(text);
				if (text != Language.A_newer_gas_table_is_available)
				{
					return DialogResult.OK;
				}
				File.Delete(Path.Combine(folder, "newer.isg"));
				return DialogResult.Yes;
			};
			// GasTableUtils.Folder is static, so it is put back in finally even when the read
			// fails.
			string before = GasTableUtils.Folder;
			try
			{
				GasTableUtils.Folder = folder;
				Start();
				Assert.True(Read());
			}
			finally
			{
				GasTableUtils.Folder = before;
			}

			Assert.Contains(Language.A_newer_gas_table_is_available, _messages);
			Assert.Contains("GasTable", InstrumentChildren());
			// An enabled tree shows the read finished rather than stopping part-way.
			Assert.True(Tree.Enabled);
		}

		[Fact]
		public void DeletingAnInstrumentRebuildsTheTree()
		{
			// Two instrument folders in place before Start give two nodes under Connect.
			Directory.CreateDirectory(Path.Combine(_root, "work", "Instruments", "A1", "Snapshots"));
			Directory.CreateDirectory(Path.Combine(_root, "work", "Instruments", "B2"));
			Start();
			Assert.Equal(2, Tree.Nodes["Connect"].Nodes.Count);

			SourceGrid.Grid grid = Find<SourceGrid.Grid>(_form);
			// The grid's topmost button belongs to the first instrument, A1; clicking it deletes
			// that instrument's folder.
			grid.Controls.OfType<Button>().OrderBy(b => b.Top).First().PerformClick();

			Assert.False(Directory.Exists(Path.Combine(_root, "work", "Instruments", "A1")));
			Assert.Equal(new[] { "Instrument,B2" }, Tree.Nodes["Connect"].Nodes.Cast<TreeNode>().Select(n => n.Name));
			Assert.Equal("Connect", Tree.SelectedNode.Name);
			Assert.Single(grid.Controls.OfType<Button>());
		}

		[Fact]
		public void RemovingTheInstrumentTakesItsNodesAway()
		{
			Start();
			Read();
			Select("Config");

			// With the folder setting cleared the instrument can no longer be found, and the
			// message is passed straight to mDetector.WndProc.
			Environment.SetEnvironmentVariable(T1Dll.FolderSetting, null);
			Message removed = Message.Create(_form.Handle, 0x0219, (IntPtr)0x8004, IntPtr.Zero);
			_form.mDetector.WndProc(ref removed);

			// Only the Snapshots node is left, the selection moves up to the instrument node, and
			// Read is disabled.
			Assert.Equal(new[] { "Snapshots,T100123" }, InstrumentChildren());
			Assert.Equal("Instrument,T100123", Tree.SelectedNode.Name);
			Assert.True(Find<CtlInstrument>(_form).Visible);
			Assert.False(Find<Button>(Find<CtlConnect>(_form), b => b.Text == Language.Read).Enabled);
		}
	}
}
