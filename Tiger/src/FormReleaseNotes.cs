/*
 * A resizable read-only viewer: SetText replaces its text, and OK closes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Tiger
{
	/// <summary>
	/// Shows the release notes of a firmware.
	/// </summary>
	public class FormReleaseNotes : Form
	{
		private TextBox tbNotes;
		private Button buttonOK;

		public FormReleaseNotes()
		{
			tbNotes = new TextBox();
			tbNotes.Multiline = true;
			tbNotes.ReadOnly = true;
			tbNotes.ScrollBars = ScrollBars.Both;
			tbNotes.Dock = DockStyle.Fill;
			buttonOK = new Button();
			buttonOK.Text = Language.OK;
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Dock = DockStyle.Bottom;
			Controls.Add(tbNotes);
			Controls.Add(buttonOK);
			AcceptButton = buttonOK;
			Text = Language.View_Release_Notes;
			ClientSize = new Size(500, 400);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
		}

		public void SetText(string text)
		{
			tbNotes.Text = text;
			// Putting the caret at the start with nothing selected keeps the new text from showing
			// as selected and leaves the view at the top.
			tbNotes.Select(0, 0);
		}
	}
}
