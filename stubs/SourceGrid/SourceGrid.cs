// Stand-in for the SourceGrid grid control library, which no package registry serves: a small
// working grid with only what InstrumentDeleteButton and CtlConnect use. Each cell is a label,
// or a push button when its controller is a Cells.Controllers.Button; a click on it goes to the
// controller's OnClick. The other namespaces are declared because the program's files import them.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SourceGrid
{
	/// <summary>
	/// The grid and the place of the cell that an event is about.
	/// </summary>
	public class CellContext
	{
		public Grid Grid;
		public int Row;
		public int Column;
		public Cells.Cell Cell;

		public CellContext(Grid grid, int row, int column, Cells.Cell cell)
		{
			Grid = grid;
			Row = row;
			Column = column;
			Cell = cell;
		}
	}

	/// <summary>
	/// Rows of equal height and columns of equal width, scrolled when they don't fit.
	/// </summary>
	public class Grid : Panel
	{
		private const int RowHeight = 26;
		private const int ColumnWidth = 160;
		private Cells.Cell[,] _cells = new Cells.Cell[0, 0];
		private Control[,] _controls = new Control[0, 0];

		public Grid()
		{
			AutoScroll = true;
		}

		public int RowsCount
		{
			get { return _cells.GetLength(0); }
		}

		public int ColumnsCount
		{
			get { return _cells.GetLength(1); }
		}

		/// <summary>
		/// Sets the size, keeping the cells that still fit.
		/// </summary>
		public void Redim(int rows, int columns)
		{
			Cells.Cell[,] cells = new Cells.Cell[rows, columns];
			Control[,] controls = new Control[rows, columns];
			for (int r = 0; r < RowsCount; r++)
			{
				for (int c = 0; c < ColumnsCount; c++)
				{
					if ((r < rows) && (c < columns))
					{
						cells[r, c] = _cells[r, c];
						controls[r, c] = _controls[r, c];
					}
					else if (_controls[r, c] != null)
					{
						_controls[r, c].Dispose();
					}
				}
			}
			_cells = cells;
			_controls = controls;
		}

		public Cells.Cell this[int row, int column]
		{
			get { return _cells[row, column]; }
			set
			{
				if (_controls[row, column] != null)
				{
					_controls[row, column].Dispose();
					_controls[row, column] = null;
				}
				_cells[row, column] = value;
				if (value == null)
				{
					return;
				}
				Control control;
				if (value.Controller is Cells.Controllers.Button)
				{
					control = new System.Windows.Forms.Button();
				}
				else
				{
					control = new Label();
					((Label)control).TextAlign = ContentAlignment.MiddleLeft;
				}
				control.Text = Convert.ToString(value.Value);
				control.Bounds = new Rectangle(column * ColumnWidth + AutoScrollPosition.X, row * RowHeight + AutoScrollPosition.Y, ColumnWidth - 4, RowHeight - 2);
				control.Click += delegate
				{
					if (value.Controller != null)
					{
						value.Controller.OnClick(new CellContext(this, row, column, value), EventArgs.Empty);
					}
				};
				Controls.Add(control);
				_controls[row, column] = control;
			}
		}
	}
}

namespace SourceGrid.Cells
{
	/// <summary>
	/// A cell: the value it shows and the controller that handles its clicks.
	/// </summary>
	public class Cell
	{
		public object Value;
		public Controllers.ControllerBase Controller;

		public Cell(object value)
		{
			Value = value;
		}
	}
}

namespace SourceGrid.Cells.Controllers
{
	public class ControllerBase
	{
		public virtual void OnClick(CellContext sender, EventArgs e)
		{
		}
	}

	/// <summary>
	/// Shows its cell as a push button; a click executes it.
	/// </summary>
	public class Button : ControllerBase
	{
		public override void OnClick(CellContext sender, EventArgs e)
		{
			OnExecuted(sender, e);
		}

		public virtual void OnExecuted(CellContext sender, EventArgs e)
		{
		}
	}
}

namespace SourceGrid.Cells.Editors { }

namespace SourceGrid.Cells.Views { }
