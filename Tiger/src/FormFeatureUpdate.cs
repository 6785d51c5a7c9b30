using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Tiger
{
	public delegate void FormFeatureUpdateEventHandler(object sender, FormFeatureUpdateEventArgs e);

	/// <summary>
	/// Carries an action of the feature update dialog: "Send" with the text of the licence file.
	/// </summary>
	public class FormFeatureUpdateEventArgs : EventArgs
	{
		public string action;
		public string LicenceFile;

		public FormFeatureUpdateEventArgs(string action, string licenceFile)
		{
			this.action = action;
			LicenceFile = licenceFile;
		}
	}

	/// <summary>
	/// Lets the user pick a feature licence file and raises "Send" with its text; the subscriber
	/// writes it to the instrument and closes the dialog when the write succeeds.
	/// </summary>
	public class FormFeatureUpdate : Form
	{
		public event FormFeatureUpdateEventHandler FormFeatureUpdateEvent;

		private Label labelSerialNo;
		internal TextBox tbLicenceFile;
		private Button buttonOpen;
		internal Button buttonUpdate;
		private Button buttonCancel;

		public FormFeatureUpdate()
		{
			labelSerialNo = new Label() { Location = new Point(12, 12), Size = new Size(360, 20) };
			tbLicenceFile = new TextBox() { Location = new Point(12, 40), Size = new Size(280, 20) };
			buttonOpen = new Button() { Location = new Point(300, 38), Size = new Size(75, 23), Text = Language.Open };
			buttonUpdate = new Button() { Location = new Point(219, 76), Size = new Size(75, 23), Text = Language.Update };
			buttonCancel = new Button() { Location = new Point(300, 76), Size = new Size(75, 23), Text = Language.Cancel };
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonOpen.Click += new EventHandler(buttonOpen_Click);
			buttonUpdate.Click += new EventHandler(buttonUpdate_Click);
			Controls.AddRange(new Control[] { labelSerialNo, tbLicenceFile, buttonOpen, buttonUpdate, buttonCancel });
			CancelButton = buttonCancel;
			Text = Language.Features + " - " + Language.Update;
			ClientSize = new Size(387, 111);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// Shows the serial number of the instrument the licence is for.
		/// </summary>
		public void Init(string serial)
		{
			labelSerialNo.Text = Language.Instrument + ": " + serial;
		}

		private void buttonOpen_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = Language.Open_File;
			dlg.Filter = Language.All_Files + " (*.*)|*.*";
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				tbLicenceFile.Text = dlg.FileName;
			}
		}

		private void buttonUpdate_Click(object sender, EventArgs e)
		{
			if (!File.Exists(tbLicenceFile.Text))
			{
				CubMessageBox.Show(Language.File_not_found, Application.ProductName);
				return;
			}
			FormFeatureUpdateEventHandler handler = FormFeatureUpdateEvent;
			if (handler != null)
			{
				handler(this, new FormFeatureUpdateEventArgs("Send", File.ReadAllText(tbLicenceFile.Text)));
			}
		}
	}
}
