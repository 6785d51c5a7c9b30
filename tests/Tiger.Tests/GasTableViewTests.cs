/*
 * Edits the main window's gas table view through its grid, after reading an instrument whose table
 * Setup has extended with 27 user gases. Edit and Click drive cells as a user would, by BeginEdit
 * and the editing control or by mouse events sent to the grid. Both return the cell's value
 * afterwards, so a refused or corrected edit shows as the value kept. The tests cover the view's
 * edit rules and messages, limits in a sorted grid, a view on an offline instrument, and Send and
 * CSV export while a cell is still being edited.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tiger.Tests
{
	/// <summary>
	/// The gas table view in the main window after a read of the sample instrument (T1Dll
	/// stand-in), edited through its grid.
	/// </summary>
	public class GasTableViewTests : ProgramTest
	{
		private CtlGasTable _view;
		private DataGridView _grid;

		protected override void Setup()
		{
			// User gases on the instrument: with the sample's three, 30 favourites.
			Gastable table = new Gastable();
			table.LoadISG(Path.Combine(_device, "gastable.isg"));
			// With the favourite limit reached, ticking one more favourite is refused.
			for (int i = 0; i < 27; i++)
			{
				System.Data.DataRow user = table.DataTable.Rows.Add();
				user[Language.GT_COL_Gas_name] = (i == 0) ? "Limonene" : "User gas " + i;
				user[Language.GT_COL_Molecular_weight] = 136.24f;
				user[Language.Favourite] = true;
				user["ISL"] = 1;
			}
			table.SaveISG(Path.Combine(_device, "gastable.isg"));

			Start();
			Read();
			Select("GasTable");
			// Messages from the read are cleared so each test sees only its own.
			_messages.Clear();
			_view = Find<CtlGasTable>(_form);
			_grid = (DataGridView)Field("dgvGasTable");
			// Edit is clicked once here, so each test starts with the grid open for editing.
			Menu("editToolStripMenuItem").PerformClick();
		}

		private object Field(string name)
		{
			return typeof(CtlGasTable).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_view);
		}

		private ToolStripMenuItem Menu(string name)
		{
			return (ToolStripMenuItem)Field(name);
		}

		private int RowOf(string gas)
		{
			for (int i = 0; i < _grid.Rows.Count; i++)
			{
				// Equals on the string compares by content, and a null cell gives false.
				if (gas.Equals(_grid[Language.GT_COL_Gas_name, i].Value))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Types text into a cell as a user would; null when the view refuses the edit.
		/// </summary>
		private object Edit(string gas, string column, string text)
		{
			// RowOf returns -1 for an unknown gas, and the grid indexer then throws.
			int row = RowOf(gas);
			_grid.CurrentCell = _grid[column, row];
			if (!_grid.BeginEdit(false))
			{
				return null;
			}
			_grid.EditingControl.Text = text;
			_grid.EndEdit();
			// DoEvents runs any handlers the view posted after the edit before the value is read.
			Application.DoEvents();
			return _grid[column, row].Value;
		}

		/// <summary>
		/// Clicks a check box cell as the mouse does; returns its value after.
		/// </summary>
		private object Click(string gas, string column)
		{
			DataGridViewCell cell = _grid[column, RowOf(gas)];
			System.Drawing.Rectangle box = _grid.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
			// The mouse goes to the centre of the cell's display rectangle.
			MouseEventArgs mouse = new MouseEventArgs(MouseButtons.Left, 1, box.X + box.Width / 2, box.Y + box.Height / 2, 0);
			foreach (string name in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
			{
				// Down, up and click are sent in that order, as a real click produces them.
				typeof(DataGridView).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(MouseEventArgs) }, null).Invoke(_grid, new object[] { mouse });
			}
			_grid.EndEdit();
			Application.DoEvents();
			return cell.Value;
		}

		[Fact]
		public void EditRulesHoldThroughTheGrid()
		{
			Assert.False(_grid.Columns["ISL"].Visible);
			// Isobutylene's Select cell cannot be edited, so Edit returns null.
			Assert.Null(Edit("Isobutylene", Language.GT_COL_Select, "False"));
			Assert.Equal(false, Click("Toluene", Language.GT_COL_Select));
			// Toluene cannot be made a favourite: the 30 already set are the limit, and
			// MaximumFavourites is shown.
			Assert.Equal(false, Click("Toluene", Language.Favourite));
			Assert.Contains(Language.MaximumFavourites, _messages);
			// A shipped gas's formula cannot be edited, while the added Limonene's can.
			Assert.Null(Edit("Toluene", Language.GT_COL_Formula, "C7H9"));

			Assert.Equal(30f, Edit("Toluene", Language.GT_COL_EH40_TWA_ppm, "30"));
			// 80 comes back as 50 for Toluene, and each later edit starts from 50.
			Assert.Equal(50f, Edit("Toluene", Language.GT_COL_EH40_TWA_ppm, "80"));
			// -3 is refused with a "cannot be negative" message and 50 is kept.
			Assert.Equal(50f, Edit("Toluene", Language.GT_COL_EH40_TWA_ppm, "-3"));
			Assert.Contains(Language.GT_COL_EH40_TWA_ppm + " cannot be negative", _messages);
			// A high alarm of 20 comes back as 50.
			Assert.Equal(50f, Edit("Toluene", Language.GT_COL_high_alarm_ppm, "20"));

			Assert.Equal("C10H16", Edit("Limonene", Language.GT_COL_Formula, "C10H16"));
			// 0 is refused with a "must be positive" message and the old weight is kept.
			Assert.Equal(136.24f, Edit("Limonene", Language.GT_COL_Molecular_weight, "0"));
			Assert.Contains(Language.GT_COL_Molecular_weight + " must be positive", _messages);
		}

		[Fact]
		public void ExposureLimitsKeepToTheirOwnGasInASortedGrid()
		{
			// Sorting by name descending reorders the rows, so each edit must reach the row shown
			// and not the one at the same table index.
			_grid.Sort(_grid.Columns[Language.GT_COL_Gas_name], System.ComponentModel.ListSortDirection.Descending);

			Assert.Equal(50f, Edit("Toluene", Language.GT_COL_EH40_TWA_ppm, "80"));
			// Acetone's edit is held to 500, not Toluene's 50, and 400 lies under it and is kept.
			Assert.Equal(500f, Edit("Acetone", Language.GT_COL_EH40_TWA_ppm, "600"));
			Assert.Equal(400f, Edit("Acetone", Language.GT_COL_EH40_TWA_ppm, "400"));
		}

		[Fact]
		public void AnInstrumentOpenedOfflineOffersNoSend()
		{
			// The instrument as its last read left it in the working folder.
			Instrument offline = new Instrument();
			System.Threading.ManualResetEvent done = new System.Threading.ManualResetEvent(false);
			offline.OpenCompleted += (sender, args) => done.Set();
			offline.GastableReadCompleted += (sender, args) => done.Set();
			offline.OpenBegin("T100123", false, false);
			// The ten-second limit makes a lost event fail the test instead of hanging it.
			Assert.True(done.WaitOne(10000));
			done.Reset();
			offline.GastableReadBegin();
			Assert.True(done.WaitOne(10000));
			using (CtlGasTable view = new CtlGasTable())
			{
				// Init is given no node, only the offline instrument; with online false the Send
				// item stays disabled.
				view.Init(null, offline);
				Assert.True(offline.Gastable.Valid);
				Assert.False(offline.online);
				Assert.False(((ToolStripMenuItem)typeof(CtlGasTable).GetField("sendStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view)).Enabled);
			}
		}

		[Fact]
		public void SendWritesTheEditedTableToTheInstrument()
		{
			// Typed in, and sent while the cell is still being edited.
			_grid.CurrentCell = _grid[Language.GT_COL_EH40_TWA_ppm, RowOf("Toluene")];
			_grid.BeginEdit(false);
			_grid.EditingControl.Text = "30";
			// Send must commit the cell still being edited, as the 30 found in the device's file
			// shows.
			Menu("sendStripMenuItem").PerformClick();
			// The completion comes back on this thread through the message loop.
			Gastable sent = new Gastable();
			RunUntil(() => !Global.MyInstrument.IsBusy && Tree.Enabled);

			Assert.NotNull(sent.LoadISG(Path.Combine(_device, "gastable.isg")));
			Assert.Equal(30f, sent.DataTable.Select("[" + Language.GT_COL_Gas_name + "] = 'Toluene'")[0][Language.GT_COL_EH40_TWA_ppm]);
			// All 27 added rows with ISL 1 are sent too.
			Assert.Equal(27, sent.DataTable.Select("ISL = 1").Length);
			// The instrument folder's copy of the table matches what the device received.
			Assert.Equal(File.ReadAllText(Path.Combine(_device, "gastable.isg")), File.ReadAllText(Configuration.Folders.GasTableFile("T100123")));
			// The send showed no message.
			Assert.Empty(_messages);
		}

		[Fact]
		public void ExportWritesTheTableAsTheGridShowsIt()
		{
			// Typed in, and exported while the cell is still being edited.
			_grid.CurrentCell = _grid[Language.GT_COL_EH40_TWA_ppm, RowOf("Toluene")];
			_grid.BeginEdit(false);
			_grid.EditingControl.Text = "30";
			string file = Path.Combine(_root, "table.csv");
			// ChooseFile supplies the path that the export's file dialog uses.
			ChooseFile(file);
			Menu("exportStripMenuItem").PerformClick();

			string[] sep = { System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator };
			string[] lines = File.ReadAllLines(file);
			string[] heading = lines[0].Split(sep, StringSplitOptions.None);
			// The heading lists the visible columns in grid order, so the hidden ISL column is
			// left out.
			Assert.Equal(_grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Name), heading);
			Assert.DoesNotContain("ISL", heading);
			// One heading line plus one line per grid row.
			Assert.Equal(_grid.Rows.Count + 1, lines.Length);
			// Rows are written in grid order, so grid row r is file line r + 1.
			string[] toluene = lines[RowOf("Toluene") + 1].Split(sep, StringSplitOptions.None);
			Assert.Equal("Toluene", toluene[Array.IndexOf(heading, Language.GT_COL_Gas_name)]);
			// The value typed but not yet committed is the one exported.
			Assert.Equal("30", toluene[Array.IndexOf(heading, Language.GT_COL_EH40_TWA_ppm)]);
		}
	}
}
