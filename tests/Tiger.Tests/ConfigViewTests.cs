/*
 * Drives the main window's config view on the instrument read in Setup, reaching its private
 * controls by reflection. The tests check three things: Send writes the shown values to the
 * device's config.iss and leaves other fields as read; a saved config file loads back; and locking
 * and password changes behave as expected. The last are driven through the Answer hooks of
 * CubMessageBox and frmEnterPassword, which supply the user's replies. Dispose clears the saved
 * lock settings afterwards.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Tiger.Properties;
using Xunit;

namespace Tiger.Tests
{
	/// <summary>
	/// The config view as the program shows it: started on a copy of the sample instrument (the
	/// T1Dll stand-in), the instrument read and its Config node selected.
	/// </summary>
	public class ConfigViewTests : ProgramTest
	{
		private Instrument _instrument;
		private CtlConfig _view;

		/// <summary>
		/// The Config node is selected before the view is looked up, and the view must then be the
		/// visible one.
		/// </summary>
		protected override void Setup()
		{
			Start();
			Assert.True(Read());
			Select("Config");
			_instrument = Global.MyInstrument;
			_view = Find<CtlConfig>(_form);
			Assert.True(_view.Visible);
		}

		/// <summary>
		/// Settings.Default is saved to disk, so a lock or password left by a test would carry into
		/// later runs. The finally clears them even if base.Dispose throws.
		/// </summary>
		public override void Dispose()
		{
			try
			{
				base.Dispose();
			}
			finally
			{
				Settings.Default.Locked = false;
				Settings.Default.Password = "";
				Settings.Default.Save();
			}
		}

		/// <summary>
		/// GetField returns null for an unknown name, so a misspelt control name makes this throw
		/// NullReferenceException.
		/// </summary>
		private T Control<T>(string name)
		{
			return (T)typeof(CtlConfig).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_view);
		}

		[Fact]
		public void SendWritesWhatTheViewShowsToTheInstrument()
		{
			// The instrument's config as read, kept to check that fields the test does not touch
			// are sent unchanged.
			Config before = new Config();
			before.SetBin(_instrument.ConfigData);
			Control<NumericUpDown>("udBacklightTimer").Value = 12;
			Control<DataGridView>("gvZones").Rows[1].Cells[1].Value = "Dock";
			// A fractional event threshold in ppm is sent scaled, not cut to a whole number first.
			Control<NumericUpDown>("udEventThreshold").Value = 2.5m;

			// The file is read only once the write event has fired and the tree is enabled again.
			bool written = false;
			_instrument.ConfigWriteCompleted += (sender, args) => written = true;
			Find<Button>(_view, b => b.Visible && (b.Text == "Send to Instrument")).PerformClick();
			Assert.True(RunUntil(() => written && Tree.Enabled));

			Config stored = new Config();
			stored.SetBin(File.ReadAllBytes(Path.Combine(_device, "config.iss")));
			Assert.Equal(12, stored.BacklightTimer);
			Assert.Equal("Dock", stored.ZoneName[1]);
			// 2.5 ppm is stored as 2500, a scale of 1000; a value cut to 2 first would give 2000.
			Assert.Equal(2500, stored.EventThreshold);
			Assert.Equal(before.ZoneName[0], stored.ZoneName[0]);
			Assert.Equal(before.Backlight, stored.Backlight);
			Assert.Equal(before.Units, stored.Units);
			Assert.Equal(before.Lamp, stored.Lamp);
			Assert.Equal(before.LogMode, stored.LogMode);
			Assert.Equal(before.Zero, stored.Zero);
			Assert.Equal(before.Logfull, stored.Logfull);
			Assert.Equal(before.Vibrate, stored.Vibrate);
			Assert.Equal(before.StartupText, stored.StartupText);
		}

		[Fact]
		public void ConfigFileLoadsBackWhatWasSaved()
		{
			TextBox startup = Control<TextBox>("tbStartupText");
			startup.Text = "Saved text";
			string file = Path.Combine(_device, "site.tiger_config");
			// GetConfigBin takes the view's current state, so the file holds "Saved text" and the
			// backlight timer as it was then.
			File.WriteAllBytes(file, _view.GetConfigBin());
			startup.Text = "Changed";
			Control<NumericUpDown>("udBacklightTimer").Value = 5;

			_view.SetConfigBin(File.ReadAllBytes(file));

			Assert.Equal("Saved text", startup.Text);
			// 30 is the timer held when the file was written; the 5 set afterwards must not
			// survive the load.
			Assert.Equal(30, Control<NumericUpDown>("udBacklightTimer").Value);
		}

		[Fact]
		public void LockNeedsThePasswordToUnlock()
		{
			string shown = null;
			// Every message box returns OK and records its text, so refusals can be checked
			// without a dialog showing.
			CubMessageBox.Answer = (text, caption, buttons) => { shown = text; return DialogResult.OK; };
			frmEnterPassword.Answer = form =>
			{
				form.tbNewPassword.Text = "tiger";
				form.tbConfirm.Text = "tiger";
				return DialogResult.OK;
			};
			// Choosing Lock asks for a new password and its confirmation, sets
			// Settings.Default.Locked and disables Send.
			Control<RadioButton>("rbPCLock").Checked = true;
			Assert.True(Settings.Default.Locked);
			Assert.False(Control<Button>("buttonSend").Enabled);

			string typed = "wrong";
			frmEnterPassword.Answer = form => { form.tbPassword.Text = typed; return DialogResult.OK; };
			// A wrong password shows Incorrect_password, keeps the lock and puts the radio back on
			// Lock.
			Control<RadioButton>("rbPCUnlock").Checked = true;
			Assert.Equal(Language.Incorrect_password, shown);
			Assert.True(Settings.Default.Locked);
			Assert.True(Control<RadioButton>("rbPCLock").Checked);

			typed = "tiger";
			// The same choice with the right password lifts the lock and enables Send again.
			Control<RadioButton>("rbPCUnlock").Checked = true;
			Assert.False(Settings.Default.Locked);
			Assert.True(Control<Button>("buttonSend").Enabled);
		}

		[Fact]
		public void PasswordChangeNeedsTheCurrentOneAndMatchingNewOnes()
		{
			string shown = null;
			CubMessageBox.Answer = (text, caption, buttons) => { shown = text; return DialogResult.OK; };
			// A null current means no password is set yet; the hook then asserts that the dialog
			// has no current-password box.
			string current = null, confirm = "b";
			frmEnterPassword.Answer = form =>
			{
				Assert.Equal(current == null, form.tbPassword == null);
				if (form.tbPassword != null)
				{
					form.tbPassword.Text = current;
				}
				form.tbNewPassword.Text = "b";
				form.tbConfirm.Text = confirm;
				return DialogResult.OK;
			};
			// There is no current password and new and confirm are both "b", so the change
			// succeeds and "b" becomes the password.
			Assert.True(frmEnterPassword.ChangePassword());

			current = "a";
			// "a" is not the stored "b", so the change is refused with Incorrect_password.
			Assert.False(frmEnterPassword.ChangePassword());
			Assert.Equal(Language.Incorrect_password, shown);

			current = "b";
			confirm = "c";
			// The current password is right, but confirm "c" differs from new "b", so the change
			// is refused with Passwords_do_not_match.
			Assert.False(frmEnterPassword.ChangePassword());
			Assert.Equal(Language.Passwords_do_not_match, shown);
		}
	}
}
