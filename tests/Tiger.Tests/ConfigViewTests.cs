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
	public class ConfigViewTests : IDisposable
	{
		private readonly string _root = Path.Combine(Path.GetTempPath(), "tiger-config-" + Guid.NewGuid().ToString("N"));
		private readonly string _folder;
		private readonly string _savedDirectory = Environment.CurrentDirectory;
		private readonly string _savedRoot = Configuration.Folders._InstrumentsRoot;
		private readonly FormMain _form;
		private readonly Instrument _instrument;
		private readonly CtlConfig _view;

		public ConfigViewTests()
		{
			string sample = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(sample, "stubs")))
			{
				sample = Path.GetDirectoryName(sample.TrimEnd(Path.DirectorySeparatorChar));
			}
			_folder = Path.Combine(_root, "instrument");
			Directory.CreateDirectory(_folder);
			foreach (string file in Directory.GetFiles(Path.Combine(sample, "stubs", "T1Dll", "SampleInstrument")))
			{
				File.Copy(file, Path.Combine(_folder, Path.GetFileName(file)));
			}
			Directory.CreateDirectory(Path.Combine(_root, "work"));
			Environment.CurrentDirectory = Path.Combine(_root, "work");
			Environment.SetEnvironmentVariable(T1Dll.FolderSetting, _folder);
			CubMessageBox.Answer = (text, caption, buttons) => buttons == MessageBoxButtons.YesNo ? DialogResult.No : DialogResult.OK;
			// A fresh instrument: windows of earlier tests stay subscribed to the shared one.
			Global.MyInstrument = new Instrument();

			_form = new FormMain();
			_form.Show();
			TreeView tree = Find<TreeView>(_form);
			tree.SelectedNode = tree.Nodes["Connect"];
			Application.DoEvents();
			Find<Button>(Find<CtlConnect>(_form), b => b.Text == Language.Read).PerformClick();
			Pump(() => tree.SelectedNode?.Name == "Summary,T100123");
			tree.SelectedNode = tree.Nodes["Connect"].Nodes["Instrument,T100123"].Nodes["Config"];
			_instrument = Global.MyInstrument;
			_view = Find<CtlConfig>(_form);
			Assert.True(_view.Visible);
		}

		public void Dispose()
		{
			_form.Dispose();
			// The stand-in and the shared instrument would otherwise report to the disposed window.
			T1Dll.InitWithCallback(null, false, null, null, null, null);
			Global.MyInstrument = new Instrument();
			frmEnterPassword.Answer = null;
			CubMessageBox.Answer = null;
			Settings.Default.Locked = false;
			Settings.Default.Password = "";
			Settings.Default.Save();
			Environment.SetEnvironmentVariable(T1Dll.FolderSetting, null);
			Environment.CurrentDirectory = _savedDirectory;
			Configuration.Folders._InstrumentsRoot = _savedRoot;
			Directory.Delete(_root, true);
		}

		private static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				T found = ((c is T t) && ((match == null) || match(t))) ? t : Find(c, match);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// Runs the message loop until the condition holds (the instrument's commands complete on a
		/// worker thread and come back through Invoke).
		/// </summary>
		private static void Pump(Func<bool> condition)
		{
			DateTime end = DateTime.Now.AddSeconds(60);
			while (!condition() && (DateTime.Now < end))
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
			Assert.True(condition());
		}

		private T Control<T>(string name)
		{
			return (T)typeof(CtlConfig).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_view);
		}

		[Fact]
		public void SendWritesWhatTheViewShowsToTheInstrument()
		{
			Config before = new Config();
			before.SetBin(_instrument.ConfigData);
			Control<NumericUpDown>("udBacklightTimer").Value = 12;
			Control<DataGridView>("gvZones").Rows[1].Cells[1].Value = "Dock";

			bool written = false;
			_instrument.ConfigWriteCompleted += (sender, args) => written = true;
			Find<Button>(_view, b => b.Visible && (b.Text == "Send to Instrument")).PerformClick();
			Pump(() => written && Find<TreeView>(_form).Enabled);

			Config stored = new Config();
			stored.SetBin(File.ReadAllBytes(Path.Combine(_folder, "config.iss")));
			Assert.Equal(12, stored.BacklightTimer);
			Assert.Equal("Dock", stored.ZoneName[1]);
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
			string file = Path.Combine(_folder, "site.tiger_config");
			File.WriteAllBytes(file, _view.GetConfigBin());
			startup.Text = "Changed";
			Control<NumericUpDown>("udBacklightTimer").Value = 5;

			_view.SetConfigBin(File.ReadAllBytes(file));

			Assert.Equal("Saved text", startup.Text);
			Assert.Equal(30, Control<NumericUpDown>("udBacklightTimer").Value);
		}

		[Fact]
		public void LockNeedsThePasswordToUnlock()
		{
			string shown = null;
			CubMessageBox.Answer = (text, caption, buttons) => { shown = text; return DialogResult.OK; };
			frmEnterPassword.Answer = form =>
			{
				form.tbNewPassword.Text = "tiger";
				form.tbConfirm.Text = "tiger";
				return DialogResult.OK;
			};
			Control<RadioButton>("rbPCLock").Checked = true;
			Assert.True(Settings.Default.Locked);
			Assert.False(Control<Button>("buttonSend").Enabled);

			string typed = "wrong";
			frmEnterPassword.Answer = form => { form.tbPassword.Text = typed; return DialogResult.OK; };
			Control<RadioButton>("rbPCUnlock").Checked = true;
			Assert.Equal(Language.Incorrect_password, shown);
			Assert.True(Settings.Default.Locked);
			Assert.True(Control<RadioButton>("rbPCLock").Checked);

			typed = "tiger";
			Control<RadioButton>("rbPCUnlock").Checked = true;
			Assert.False(Settings.Default.Locked);
			Assert.True(Control<Button>("buttonSend").Enabled);
		}

		[Fact]
		public void PasswordChangeNeedsTheCurrentOneAndMatchingNewOnes()
		{
			string shown = null;
			CubMessageBox.Answer = (text, caption, buttons) => { shown = text; return DialogResult.OK; };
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
			Assert.True(frmEnterPassword.ChangePassword());

			current = "a";
			Assert.False(frmEnterPassword.ChangePassword());
			Assert.Equal(Language.Incorrect_password, shown);

			current = "b";
			confirm = "c";
			Assert.False(frmEnterPassword.ChangePassword());
			Assert.Equal(Language.Passwords_do_not_match, shown);
		}
	}
}
