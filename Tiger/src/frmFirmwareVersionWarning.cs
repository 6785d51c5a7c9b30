/*
 * Builds a warning dialog in code with a read-only box for the release notes from the
 * FirmwareUpgradeDetail in Detail. Detail must be set before the dialog is shown, because Load
 * reads it, and OK or Cancel closes the dialog with that result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tiger
{
	/// <summary>
	/// Warns before a firmware of a new major line is sent, showing its release notes. OK goes on.
	/// </summary>
	public class frmFirmwareVersionWarning : Form
	{
		private Label labelWarning;
		private TextBox tbNotes;
		private Button buttonOK;
		private Button buttonCancel;

		public FirmwareUpgradeDetail Detail;

		public frmFirmwareVersionWarning()
		{
			labelWarning = new Label() { Dock = DockStyle.Top, Height = 40, Text = Language.Major_firmware_upgrade };
			tbNotes = new TextBox() { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
			Panel panelButtons = new Panel() { Dock = DockStyle.Bottom, Height = 35 };
			buttonOK = new Button() { Location = new Point(320, 6), Size = new Size(75, 23), Text = Language.OK, DialogResult = DialogResult.OK };
			buttonCancel = new Button() { Location = new Point(401, 6), Size = new Size(75, 23), Text = Language.Cancel, DialogResult = DialogResult.Cancel };
			panelButtons.Controls.AddRange(new Control[] { buttonOK, buttonCancel });
			// The fill box must be added first. Docking goes in reverse z-order, so the top label
			// and the bottom button panel take their strips before the notes box fills what is
			// left.
			Controls.AddRange(new Control[] { tbNotes, labelWarning, panelButtons });
			// Enter and Escape press these buttons, and the buttons' DialogResult closes the
			// dialog.
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			Text = Language.Code_Upgrade;
			ClientSize = new Size(488, 320);
			ShowInTaskbar = false;
			// Shown with no owner, so centred on the screen.
			StartPosition = FormStartPosition.CenterScreen;
			Load += new EventHandler(frmFirmwareVersionWarning_Load);
		}

		private void frmFirmwareVersionWarning_Load(object sender, EventArgs e)
		{
			// ToString(3) shows major.minor.build, for example 2.4.1. The version must have at
			// least three parts, or this call throws.
			Text = Language.Code_Upgrade + " " + Detail.FirmwareVersion.ToString(3);
			tbNotes.Text = Detail.ReleaseNotes;
			// Puts the caret at the start with nothing selected, so the notes open at their top
			// without being highlighted.
			tbNotes.Select(0, 0);
		}
	}
}
