/*
 * Each call to DrawDataGridView draws one page and keeps its place in fields between calls, so
 * pages must be drawn in order with the same object. MakeGroups splits the columns once per run.
 * Every row of one group is printed, over as many pages as needed, before the next group starts. A
 * null _Groups marks a new run: BeginPrint sets it, and so does the call that draws the last page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace Tiger
{
	/// <summary>
	/// Prints the visible columns of a grid, in display order, page by page. Columns too wide for
	/// one page go on following pages, each repeating the frozen columns at its left; each page
	/// can carry the title at the top and "page word N" at the bottom.
	/// </summary>
	public class DataGridViewPrinter
	{
		private DataGridView _Grid;
		private PrintDocument _Document;
		private bool _CenterOnPage;
		private bool _WithTitle;
		private string _Title;
		private Font _TitleFont;
		private Color _TitleColor;
		private bool _WithPaging;
		private string _PageWord;

		/// <summary>
		/// _Groups holds the column groups of the current run. _Group is the one being printed,
		/// _Row is the index of the next row to print, and _Page is the number of the last page
		/// drawn.
		/// </summary>
		private List<List<DataGridViewColumn>> _Groups;
		private int _Group;
		private int _Row;
		private int _Page;

		public DataGridViewPrinter(DataGridView grid, PrintDocument document, bool centerOnPage, bool withTitle, string title, Font titleFont, Color titleColor, bool withPaging, string pageWord)
		{
			_Grid = grid;
			_Document = document;
			_CenterOnPage = centerOnPage;
			_WithTitle = withTitle;
			_Title = title;
			_TitleFont = titleFont;
			_TitleColor = titleColor;
			_WithPaging = withPaging;
			_PageWord = pageWord;
			// Each print or preview starts again from the first page.
			_Document.BeginPrint += (sender, e) => _Groups = null;
		}

		/// <summary>
		/// Draws the next page; true while pages remain.
		/// </summary>
		public bool DrawDataGridView(Graphics g)
		{
			// Layout comes from the document's default page settings, not from those of a
			// particular page. For example, bounds 850 wide with margins of 100 give a width of
			// 650.
			PageSettings settings = _Document.DefaultPageSettings;
			Rectangle page = settings.Bounds;
			float left = page.Left + settings.Margins.Left;
			float top = page.Top + settings.Margins.Top;
			float width = page.Width - settings.Margins.Left - settings.Margins.Right;
			float bottom = page.Bottom - settings.Margins.Bottom;
			// The groups are built only at the start of a run, so column changes made mid-print do
			// not apply until the next run.
			if (_Groups == null)
			{
				MakeGroups(width);
				_Group = 0;
				_Row = 0;
				_Page = 0;
			}
			_Page++;

			Font font = _Grid.Font;
			Font headerFont = new Font(font, FontStyle.Bold);
			float y = top;
			if (_WithTitle)
			{
				using (Brush brush = new SolidBrush(_TitleColor))
				{
					g.DrawString(_Title, _TitleFont, brush, left, y);
				}
				y += g.MeasureString(_Title, _TitleFont).Height + 10;
			}
			if (_WithPaging)
			{
				// The footer takes one line of the grid font plus 5 off the usable height, and the
				// page text is centred in that strip.
				bottom -= font.GetHeight(g) + 5;
				string pageText = _PageWord + " " + _Page;
				g.DrawString(pageText, font, Brushes.Black, left + (width - g.MeasureString(pageText, font).Width) / 2, bottom + 5);
			}

			List<DataGridViewColumn> columns = _Groups[_Group];
			float x0 = left;
			if (_CenterOnPage)
			{
				// With a width of 650 and columns summing to 450, x0 moves 100 right. A group
				// wider than the page stays at the left margin.
				x0 += Math.Max(0, (width - columns.Sum(c => c.Width)) / 2);
			}
			// The header is as tall as the tallest header text wrapped to its column width, plus
			// 4. DefaultIfEmpty gives an empty group a header height of 4 instead of throwing.
			float headerHeight = columns.Select(c => g.MeasureString(c.HeaderText, headerFont, c.Width).Height).DefaultIfEmpty(0).Max() + 4;
			DrawRow(g, columns, x0, y, headerHeight, headerFont, Brushes.LightGray, c => c.HeaderText);
			y += headerHeight;

			float rowHeight = font.GetHeight(g) + 4;
			// The new-row placeholder is left out. _Row indexes this list, which is rebuilt on
			// every page.
			List<DataGridViewRow> rows = _Grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToList();
			while ((_Row < rows.Count) && (y + rowHeight <= bottom))
			{
				DataGridViewRow row = rows[_Row];
				DrawRow(g, columns, x0, y, rowHeight, font, Brushes.White, c => CellText(row.Cells[c.Index].Value));
				y += rowHeight;
				_Row++;
			}
			headerFont.Dispose();

			// With 100 rows, 40 rows a page and 2 groups, pages 1 to 3 print group 0 and pages 4
			// to 6 print group 1. After page 6, _Group reaches 2 and the method returns false.
			if (_Row >= rows.Count)
			{
				_Row = 0;
				_Group++;
			}
			if (_Group >= _Groups.Count)
			{
				_Groups = null;
				return false;
			}
			return true;
		}

		/// <summary>
		/// x advances by each column's width so the cells abut, and the text is inset 2 on every
		/// side.
		/// </summary>
		private static void DrawRow(Graphics g, List<DataGridViewColumn> columns, float x, float y, float height, Font font, Brush back, Func<DataGridViewColumn, string> text)
		{
			foreach (DataGridViewColumn column in columns)
			{
				RectangleF cell = new RectangleF(x, y, column.Width, height);
				g.FillRectangle(back, cell);
				g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);
				g.DrawString(text(column), font, Brushes.Black, new RectangleF(cell.X + 2, cell.Y + 2, cell.Width - 4, cell.Height - 4));
				x += column.Width;
			}
		}

		/// <summary>
		/// A bool cell shows "X" or nothing; any other value is converted to text.
		/// </summary>
		private static string CellText(object value)
		{
			if (value is bool b)
			{
				return b ? "X" : "";
			}
			return Convert.ToString(value);
		}

		/// <summary>
		/// Splits the visible columns into page-wide groups, each starting with the frozen columns.
		/// </summary>
		private void MakeGroups(float width)
		{
			List<DataGridViewColumn> visible = _Grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
			List<DataGridViewColumn> frozen = visible.Where(c => c.Frozen).ToList();
			_Groups = new List<List<DataGridViewColumn>>();
			List<DataGridViewColumn> group = new List<DataGridViewColumn>(frozen);
			foreach (DataGridViewColumn column in visible.Where(c => !c.Frozen))
			{
				// Frozen columns are never checked against the width, and the first non-frozen
				// column of a group is always added. With a width of 650, frozen columns of 100
				// and columns of 300, 300 and 200, the groups are F+300 and F+300+200.
				if ((group.Count > frozen.Count) && (group.Sum(c => c.Width) + column.Width > width))
				{
					_Groups.Add(group);
					group = new List<DataGridViewColumn>(frozen);
				}
				group.Add(column);
			}
			// The last group is always added, so there is at least one group even with no
			// non-frozen columns.
			_Groups.Add(group);
		}
	}
}
