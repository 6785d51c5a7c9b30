using System.Windows.Forms;

namespace T1Lib
{
	/// <summary>
	/// Stops a grid from laying out and drawing while many cells change, and starts it again.
	/// </summary>
	public static class DataGridViewExtensions
	{
		public static void Suspend(this DataGridView grid)
		{
			grid.SuspendLayout();
			grid.Visible = false;
		}

		public static void Resume(this DataGridView grid)
		{
			grid.Visible = true;
			grid.ResumeLayout();
		}
	}
}
