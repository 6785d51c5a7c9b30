using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Tiger.Properties;

namespace Tiger
{
	/// <summary>
	/// Asks for the password that locks the PC settings (CheckPassword), or sets a new one
	/// (ChangePassword). Only the password's hash is kept, in the user's settings.
	/// </summary>
	public class frmEnterPassword : Form
	{
		/// <summary>
		/// Set only by tests: fills in the dialog and answers in place of the user.
		/// </summary>
		internal static Func<frmEnterPassword, DialogResult> Answer;

		/// <summary>
		/// The password asked for; null when a change is made with no password set yet.
		/// </summary>
		internal TextBox tbPassword;
		internal TextBox tbNewPassword;
		internal TextBox tbConfirm;

		private frmEnterPassword(bool change)
		{
			Text = change ? Language.Change_Password : Language.Enter_Password;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			int y = 12;
			if (!change || (Settings.Default.Password != ""))
			{
				tbPassword = AddBox(change ? Language.Current_password : Language.Password, ref y);
			}
			if (change)
			{
				tbNewPassword = AddBox(Language.New_password, ref y);
				tbConfirm = AddBox(Language.Confirm_new_password, ref y);
			}
			Button ok = new Button { Text = Language.OK, DialogResult = DialogResult.OK, Location = new Point(152, y) };
			Button cancel = new Button { Text = Language.Cancel, DialogResult = DialogResult.Cancel, Location = new Point(237, y) };
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(324, y + 35);
		}

		private TextBox AddBox(string caption, ref int y)
		{
			Controls.Add(new Label { Text = caption, Location = new Point(12, y + 3), Size = new Size(130, 20) });
			TextBox box = new TextBox { Location = new Point(152, y), Size = new Size(160, 20), UseSystemPasswordChar = true };
			Controls.Add(box);
			y += 30;
			return box;
		}

		private DialogResult Ask()
		{
			return (Answer != null) ? Answer(this) : ShowDialog(Global.Main);
		}

		private static string Hash(string password)
		{
			using (SHA256 sha = SHA256.Create())
			{
				return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
			}
		}

		/// <summary>
		/// True when the right password is entered. With none set yet, the user chooses one.
		/// </summary>
		public static bool CheckPassword()
		{
			if (Settings.Default.Password == "")
			{
				return ChangePassword();
			}
			using (frmEnterPassword form = new frmEnterPassword(false))
			{
				if (form.Ask() != DialogResult.OK)
				{
					return false;
				}
				if (Hash(form.tbPassword.Text) == Settings.Default.Password)
				{
					return true;
				}
			}
			CubMessageBox.Show(Language.Incorrect_password);
			return false;
		}

		/// <summary>
		/// Sets a new password, entered twice; the current one must be given when one is set.
		/// </summary>
		public static bool ChangePassword()
		{
			using (frmEnterPassword form = new frmEnterPassword(true))
			{
				if (form.Ask() != DialogResult.OK)
				{
					return false;
				}
				string problem = null;
				if ((form.tbPassword != null) && (Hash(form.tbPassword.Text) != Settings.Default.Password))
				{
					problem = Language.Incorrect_password;
				}
				else if (form.tbNewPassword.Text != form.tbConfirm.Text)
				{
					problem = Language.Passwords_do_not_match;
				}
				if (problem != null)
				{
					CubMessageBox.Show(problem);
					return false;
				}
				Settings.Default.Password = Hash(form.tbNewPassword.Text);
				Settings.Default.Save();
				return true;
			}
		}
	}
}
