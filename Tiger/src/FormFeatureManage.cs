/*
 * A modal login dialog: OK and Cancel close it through their DialogResult, so ShowDialog reports
 * which one was pressed, and the caller then reads Login and Password. Both boxes are filled from
 * Global when the form is constructed, not when it is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tiger
{
	/// <summary>
	/// Asks for the login and password that manage the features of the instrument SerialNo. They
	/// start as the ones last used.
	/// </summary>
	public class FormFeatureManage : Form
	{
		private Label labelLogin;
		private Label labelPassword;
		private TextBox tbLogin;
		private TextBox tbPassword;
		private Button buttonOK;
		private Button buttonCancel;

		public string SerialNo;

		/// <summary>
		/// Reads the box at the moment of the call, so it returns whatever the user left there,
		/// whether or not OK was pressed.
		/// </summary>
		public string Login
		{
			get { return tbLogin.Text; }
		}

		public string Password
		{
			get { return tbPassword.Text; }
		}

		public FormFeatureManage()
		{
			labelLogin = new Label() { Location = new Point(12, 15), Size = new Size(80, 20), Text = Language.Login };
			labelPassword = new Label() { Location = new Point(12, 45), Size = new Size(80, 20), Text = Language.Password };
			// Global is read once, here, so values stored in it after construction do not appear
			// in this form.
			tbLogin = new TextBox() { Location = new Point(100, 12), Size = new Size(200, 20), Text = Global.FeatureManageLogin };
			tbPassword = new TextBox() { Location = new Point(100, 42), Size = new Size(200, 20), Text = Global.FeatureManagePassword, UseSystemPasswordChar = true };
			buttonOK = new Button() { Location = new Point(144, 76), Size = new Size(75, 23), Text = Language.OK };
			buttonCancel = new Button() { Location = new Point(225, 76), Size = new Size(75, 23), Text = Language.Cancel };
			// Setting DialogResult on the buttons closes the modal dialog with that result without
			// any click handler.
			buttonOK.DialogResult = DialogResult.OK;
			buttonCancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { labelLogin, labelPassword, tbLogin, tbPassword, buttonOK, buttonCancel });
			// Enter presses OK and Esc presses Cancel from any box.
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			Text = Language.Features + " - " + Language.Manage;
			ClientSize = new Size(314, 111);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}
	}
}
