using System;
using System.Windows.Forms;

namespace Tiger
{
	/// <summary>
	/// The program's message box, captioned with the product name unless a caption is given.
	/// </summary>
	public static class CubMessageBox
	{
		/// <summary>
		/// Set only by tests: answers in place of the box, which a test run cannot click.
		/// </summary>
		internal static Func<string, string, MessageBoxButtons, DialogResult> Answer;

		public static DialogResult Show(string text)
		{
			return Show(text, Application.ProductName);
		}

		public static DialogResult Show(string text, string caption)
		{
			return Show(Global.Main, text, caption, MessageBoxButtons.OK, true);
		}

		/// <summary>
		/// With warning set the box shows the warning icon, else the information icon.
		/// </summary>
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, bool warning)
		{
			if (Answer != null)
			{
				return Answer(text, caption, buttons);
			}
			MessageBoxIcon icon = warning ? MessageBoxIcon.Warning : MessageBoxIcon.Information;
			if (owner == null)
			{
				return MessageBox.Show(text, caption, buttons, icon);
			}
			return MessageBox.Show(owner, text, caption, buttons, icon);
		}
	}
}
