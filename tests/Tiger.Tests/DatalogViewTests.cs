/*
 * Exercises the datalog views after a read: one session's chart and grid, zooming, CSV and Excel
 * export, and deleting every session. Setup writes the sample datalog from SessionTests to the
 * device folder, plus an options.ini that turns off the snapshot question, so tests can Start and
 * Read without prompts. Private fields and handlers of CtlDatalog, CtlChart and UCSessions are
 * reached by reflection through Field and Call. Mouse input goes as MouseEventArgs straight to the
 * chart's own handlers. HandS sessions appear only when a features.iss licence is written before
 * Start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ctlChart;
using OfficeOpenXml;
using Xunit;

namespace Tiger.Tests
{
	/// <summary>
	/// The datalog views of the main window after a read, driven through their menus and mouse handlers.
	/// </summary>
	public class DatalogViewTests : ProgramTest
	{
		/// <summary>
		/// The instrument's own licence, given by the test: it lets the HandS step run too.
		/// </summary>
		private const string HandSLicence = "Created,2026-01-01\r\nHealthcare,Health and Safety,1\r\n";

		protected override void Setup()
		{
			File.WriteAllText(Path.Combine(_device, "datalog.isd"), SessionTests.Datalog);
			// As "Do not ask again" with No: a read takes no snapshot and asks nothing.
			File.WriteAllText(Path.Combine(_root, "work", "options.ini"), "[T100123]\r\nSnapshot=No\r\n");
		}

		/// <summary>
		/// GetField looks only at the object's runtime type, so a private field declared on a base
		/// class is not found and the call throws.
		/// </summary>
		private static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		/// <summary>
		/// If more than one non-public method has the name, GetMethod throws
		/// AmbiguousMatchException.
		/// </summary>
		private static void Call(object o, string name, params object[] args)
		{
			o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
		}

		/// <summary>
		/// Reads the instrument in the main window and selects a session's node; returns the view shown.
		/// </summary>
		private CtlDatalog ShowSession(params string[] path)
		{
			Start();
			Assert.True(Read());
			// The path is given as node names from the top, such as "Datalog" then
			// "DatalogSession,0".
			Select(path);
			return Find<CtlDatalog>(_form, v => v.Visible);
		}

		/// <summary>
		/// Reads the instrument in the main window and shows its datalog.
		/// </summary>
		private void ReadDatalog()
		{
			Read();
			// A read leaves the instrument's summary node selected, and Select moves from there to
			// Datalog.
			Assert.Equal("Summary,T100123", Tree.SelectedNode.Name);
			Select("Datalog");
		}

		private static void Click(CtlChart chart, MouseButtons button, float x, float y)
		{
			// Pixel positions are floats and are rounded to the nearest whole pixel, so a click
			// can land up to half a pixel off.
			Call(chart, "OnMouseClick", new MouseEventArgs(button, 1, (int)Math.Round(x), (int)Math.Round(y), 0));
		}

		[Fact]
		public void ChartPointsAndGridRowsAgree()
		{
			CtlDatalog view = ShowSession("Datalog", "DatalogSession,0");
			CtlChart chart = Field<CtlChart>(view, "ctlChart1");
			DataGridView grid = Field<DataGridView>(view, "dgvDatalog");
			HAxis haxis = Field<HAxis>(chart, "_haxis");
			VAxis vaxis = Field<VAxis>(chart, "_vaxis");
			Session session = (Session)chart.theSession;
			// The grid is bound to the session's own Data table, so grid row indexes and session
			// row indexes are the same.
			Assert.Equal(session.Data, grid.DataSource);
			List<string> shown = new List<string>();
			foreach (DataGridViewColumn c in grid.Columns)
			{
				if (c.Visible)
				{
					shown.Add(c.Name);
				}
			}
			// Only the time and reading columns are visible in this session's grid.
			Assert.Equal(new[] { "Date Time", "ppm" }, shown);
			Assert.Equal(session.minReading, vaxis.Minimum);

			// Rows are clicked out of order, so each selection must come from its own click and
			// not from the previous row.
			foreach (int row in new[] { 3, 0, 1 })
			{
				float x = haxis.GetPixel(session.GetRowTime(row));
				// A click 2 pixels right of a point still selects that row, and the chart moves
				// its current reading back to the point's exact x.
				Click(chart, MouseButtons.Left, x + 2, 100);
				Assert.Equal(row, grid.CurrentCell.RowIndex);
				// A precision of 3 places allows for rounding in the float pixel position.
				Assert.Equal(x, Field<float>(chart, "_currentReadingX"), 3);
				Assert.Equal(session.GetRowValue(0, row), Field<float>(chart, "_currentReading"));
			}
			Assert.Equal(session.maxReading, vaxis.Maximum);
			Assert.Equal(session.EndTime, haxis.MaximumAxisDate);
		}

		[Fact]
		public void ZoomNarrowsTheAxesAndRightClickGoesBack()
		{
			CtlDatalog view = ShowSession("Datalog", "DatalogSession,0");
			CtlChart chart = Field<CtlChart>(view, "ctlChart1");
			HAxis haxis = Field<HAxis>(chart, "_haxis");
			VAxis vaxis = Field<VAxis>(chart, "_vaxis");
			double min = vaxis.Minimum, max = vaxis.Maximum;
			DateTime start = haxis.MinimumAxisDate, end = haxis.MaximumAxisDate;

			// After Zoom centre is chosen, a left click zooms about the clicked point. Here the
			// vertical range halves and the time span becomes 90 seconds.
			Field<ToolStripMenuItem>(view, "zoomCentreToolStripMenuItem").PerformClick();
			Click(chart, MouseButtons.Left, haxis.GetPixel(start.AddSeconds(90)), vaxis.GetPixel((min + max) / 2));
			Assert.Equal((max - min) / 2, vaxis.Maximum - vaxis.Minimum, 1);
			Assert.Equal(TimeSpan.FromSeconds(90), haxis.MaximumAxisDate - haxis.MinimumAxisDate);

			// A right click restores all four limits saved before the zoom, exactly.
			Click(chart, MouseButtons.Right, 200, 100);
			Assert.Equal(new object[] { min, max, start, end }, new object[] { vaxis.Minimum, vaxis.Maximum, haxis.MinimumAxisDate, haxis.MaximumAxisDate });
		}

		[Fact]
		public void SessionIsExportedToCsv()
		{
			CtlDatalog view = ShowSession("Datalog", "DatalogSession,0");
			string file = Path.Combine(_root, "session.csv");
			// The separator comes from the current culture's list separator, so the expected lines
			// below are built with it.
			Call(view, "SaveDataTableAsCSV", file);
			string sep = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
			string[] lines = File.ReadAllLines(file);
			DateTime t = new DateTime(2026, 3, 2, 9, 1, 0);

			Assert.Equal(Language.CSV_Instrument_IRN + sep + "T100123", lines[0]);
			Assert.Contains(Language.CurrentCalibration + sep + "User", lines);
			Assert.Contains(Language.CalibrationDue + sep + new DateTime(2026, 8, 20).ToLongDateString(), lines);
			Assert.Contains(Language.Startup_Text + sep + "Tiger PID", lines);
			Assert.Contains(Language.CSV_Session_Number + sep + "7", lines);
			Assert.Contains(Language.CSV_Interval + sep + "60", lines);
			Assert.Contains(string.Join(sep, Language.Max_Reading, "62.5", "ppm", t.ToShortDateString() + " " + t.ToLongTimeString()), lines);
			// Locates the Date, Time, ppm heading. The 62.5 row is the second line after it, and
			// exactly four lines follow the heading.
			int heading = Array.IndexOf(lines, string.Join(sep, "Date", "Time", "ppm"));
			Assert.Equal(string.Join(sep, t.ToShortDateString(), t.ToLongTimeString(), "62.5"), lines[heading + 2]);
			Assert.Equal(heading + 5, lines.Length);

			// A Tiger Select session: its tube result is the final value shown on screen.
			Select("Datalog", "DatalogSession,2");
			// 16.3.ToString() uses the current culture's decimal separator, as the label does.
			Assert.Equal(16.3.ToString() + " ppm", Field<Label>(view, "lblFinalReading").Text);
			file = Path.Combine(_root, "select.csv");
			// ChooseFile supplies the path that the export's file dialog uses.
			ChooseFile(file);
			Field<ToolStripMenuItem>(view, "exportStripMenuItem").PerformClick();
			lines = File.ReadAllLines(file);
			Assert.Contains(string.Join(sep, Language.Tube_Result, 16.3.ToString(), "ppm"), lines);
			Assert.Contains(string.Join(sep, Language.STEL_value, "14.9", "ppm"), lines);
		}

		[Fact]
		public void ChartWithoutASessionIgnoresTheMouse()
		{
			// Without a read the chart has no session. Clicks, the wheel, ZoomArea and a drag must
			// all return without error and leave it without one.
			Start();
			CtlChart chart = Field<CtlChart>(Find<CtlDatalog>(_form), "ctlChart1");
			Assert.Null(chart.DataSource);
			Click(chart, MouseButtons.Left, 100, 100);
			Call(chart, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 100, 100, 120));
			chart.ZoomArea();
			Call(chart, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 80, 80, 0));
			Call(chart, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 200, 150, 0));
			Assert.Null(chart.theSession);
		}

		[Fact]
		public void HandSSessionShowsItsStelAndTwa()
		{
			// Writing the licence before Start makes the read include HandS sessions.
			File.WriteAllText(Path.Combine(_device, "features.iss"), HandSLicence);
			CtlDatalog view = ShowSession("HandS", "HandSSession,1");
			CtlChart chart = Field<CtlChart>(view, "ctlChart1");
			DataGridView grid = Field<DataGridView>(view, "dgvDatalog");
			HandSSession session = (HandSSession)chart.theSession;
			// Node index 1 maps to sessionNo "2".
			Assert.Equal("2", session.sessionNo);
			Assert.Equal(session.Data, grid.DataSource);

			float x = Field<HAxis>(chart, "_haxis").GetPixel(session.GetRowTime(3));
			Click(chart, MouseButtons.Left, x + 1, 100);
			Assert.Equal(3, grid.CurrentCell.RowIndex);
			// A HandS row has two readings, held by the chart as floats in _currentReading and
			// _currentReading2 and by the grid as doubles in STEL and TWA.
			Assert.Equal(new[] { 1.42f, 0.078f }, new[] { Field<float>(chart, "_currentReading"), Field<float>(chart, "_currentReading2") });
			Assert.Equal(new object[] { 1.42, 0.078 }, new[] { grid["STEL", 3].Value, grid["TWA", 3].Value });

			string file = Path.Combine(_root, "hands.csv");
			Call(view, "SaveDataTableAsCSV", file);
			string sep = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
			string[] lines = File.ReadAllLines(file);
			Assert.Contains(string.Join(sep, Language.Final_STEL_value, "4.42", "ppm"), lines);
			// The last CSV line ends with the final row's STEL and TWA.
			Assert.EndsWith(string.Join(sep, "4.42", "1.78"), lines[lines.Length - 1]);
		}

		[Fact]
		public void TickedSessionsAreExportedToExcel()
		{
			Start();
			ReadDatalog();
			UCSessions view = Find<UCSessions>(_form);
			ListView list = Field<ListView>(view, "listViewSessions");
			// Ticking items 0 and 2 gives one worksheet each, named by session number, in list
			// order.
			list.Items[0].Checked = true;
			list.Items[2].Checked = true;
			string file = Path.Combine(_root, "sessions.xlsx");
			ChooseFile(file);
			Field<ToolStripMenuItem>(view, "exportSessionToExcelToolStripMenuItem").PerformClick();

			using (ExcelPackage package = new ExcelPackage(new FileInfo(file)))
			{
				Assert.Equal(new[] { "Session 7", "Session 9" }, package.Workbook.Worksheets.Select(w => w.Name));
			}
		}
	
		[Fact]
		public void DeleteAllEmptiesTheInstrumentsDatalog()
		{
			File.WriteAllText(Path.Combine(_device, "features.iss"), HandSLicence);
			Start();
			ReadDatalog();
			UCSessions view = Find<UCSessions>(_form);
			ListView list = Field<ListView>(view, "listViewSessions");
			Assert.True(view.Visible);
			// Three datalog sessions are listed, and the licence adds two HandS nodes beside the
			// Datalog node.
			Assert.Equal(3, list.Items.Count);
			Assert.Equal(2, Tree.SelectedNode.Parent.Nodes["HandS"].Nodes.Count);

			// Yes answers the delete confirmation.
			CubMessageBox.Answer = (text, caption, buttons) => DialogResult.Yes;
			Field<ToolStripMenuItem>(view, "deleteToolStripMenuItem").PerformClick();
			// The list empties only once the delete has completed, so the test waits for that.
			RunUntil(() => list.Items.Count == 0);
			Assert.Empty(list.Items);
			// The device's datalog file is left empty, not removed.
			Assert.Equal(0, new FileInfo(Path.Combine(_device, "datalog.isd")).Length);
			Assert.True(Tree.Enabled);

			// A second read finds no sessions, so the emptied datalog is what the instrument now
			// holds.
			ReadDatalog();
			Assert.Empty(list.Items);
			Assert.Empty(Tree.SelectedNode.Nodes);
		}
	}
}
