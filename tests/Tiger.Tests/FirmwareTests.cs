/*
 * Tests firmware offers and the features view, each with a Firmware folder and an instrument
 * folder made in Setup under the instruments root. AddFirmware drops Tiger_<version>.bin images,
 * optionally with release notes in a .txt of the same name, and FirmwareUpgradeChecker reads them.
 * The tests check which version is offered, the order of the listing, and that Send copies the
 * image to the device's firmware.bin. The features tests read a features.iss written to the device
 * folder and drive an update the instrument refuses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tiger.Tests
{
	/// <summary>
	/// Features and firmware, on a copy of the sample instrument and an instruments root of their own.
	/// </summary>
	public class FirmwareTests : ProgramTest
	{
		protected override void Setup()
		{
			Directory.CreateDirectory(Path.Combine(Configuration.Folders._InstrumentsRoot, "Firmware"));
			Directory.CreateDirectory(Configuration.Folders.InstrumentFolder("T100123"));
		}

		/// <summary>
		/// Returns the image's path. Notes, when given, go to a .txt of the same name and come back
		/// as the release notes.
		/// </summary>
		private string AddFirmware(string version, string notes)
		{
			string path = Path.Combine(Configuration.Folders._InstrumentsRoot, "Firmware", "Tiger_" + version + ".bin");
			File.WriteAllText(path, "image " + version);
			if (notes != null)
			{
				File.WriteAllText(Path.ChangeExtension(path, ".txt"), notes);
			}
			return path;
		}

		[Fact]
		public void CheckerOffersTheNewestAboveTheInstrumentAndListsEveryVersion()
		{
			AddFirmware("0.9.5", null);
			AddFirmware("1.1.0", "What is new in 1.1.0");
			AddFirmware("1.0.2", null);

			// Only versions above the instrument's 1.0.2 count: 1.1.0 is offered with its notes,
			// and with 1.1.0 installed nothing is offered.
			FirmwareUpgradeDetail newest = FirmwareUpgradeChecker.GetChecker().CheckForNewFirmware("1.0.2");
			Assert.Equal(new Version(1, 1, 0), newest.FirmwareVersion);
			Assert.Equal("What is new in 1.1.0", newest.ReleaseNotes);
			// No additional file was written, so its Data stays null.
			Assert.Null(newest.AdditionalFile.Data);
			Assert.Null(FirmwareUpgradeChecker.GetChecker().CheckForNewFirmware("1.1.0"));
			// The listing holds every image, including 0.9.5, newest first.
			Assert.Equal(new[] { "1.1.0", "1.0.2", "0.9.5" },
				FirmwareUpgradeChecker.GetChecker().ListAvailableUpgrades().Select(d => d.FirmwareVersion.ToString(3)));
		}

		[Fact]
		public void SendWritesTheOfferedFirmwareToTheInstrument()
		{
			AddFirmware("1.0.2", null);
			string newest = AddFirmware("1.1.0", "What is new in 1.1.0");
			List<string> shown = new List<string>();
			MessageBoxButtons yesNoAnswer = MessageBoxButtons.OK;
			// Every message is recorded. YesNo questions get No until yesNoAnswer is switched to
			// YesNo just before Send, and other boxes get OK.
			CubMessageBox.Answer = (text, caption, buttons) =>
			{
				shown.Add(text);
				return buttons != MessageBoxButtons.YesNo ? DialogResult.OK : (yesNoAnswer == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.No);
			};
			Start();
			Read();
			// The read reports the newest version, on a new line after the message.
			Assert.Contains(Language.New_firmware_is_available + Environment.NewLine + "1.1.0", shown);

			// Manage stays behind the software licence, which no start here holds.
			Select("Features");
			Assert.True(Find<Button>(Find<CtlFeature>(_form), b => b.Text == Language.Update).Visible);
			Assert.False(Find<Button>(Find<CtlFeature>(_form), b => b.Text == Language.Manage).Visible);
			Select("Firmware");
			CtlFirmware view = Find<CtlFirmware>(_form);
			Assert.True(view.Visible);
			// The first drop-down of the view's first menu lists the images above the instrument,
			// newest first.
			ToolStripMenuItem older = (ToolStripMenuItem)((ToolStripMenuItem)Find<MenuStrip>(view).Items[0]).DropDownItems[0];
			Assert.Equal(new[] { "1.1.0", "1.0.2" }, older.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));

			yesNoAnswer = MessageBoxButtons.YesNo;
			Find<Button>(view, b => b.Text == Language.Send_to_Instrument).PerformClick();
			RunUntil(() => Tree.Enabled);
			// The device's firmware.bin must match the 1.1.0 image byte for byte.
			Assert.Equal(File.ReadAllBytes(newest), File.ReadAllBytes(Path.Combine(_device, "firmware.bin")));
			Assert.DoesNotContain(Language.Failed_to_send_firmware_to_instrument, shown);
		}

		[Fact]
		public void FeaturesListShowsWhatTheInstrumentHolds()
		{
			// The list shows Datalog enabled and TWA expired with its date. It leaves out Lite,
			// whose third field is 0.
			File.WriteAllText(Path.Combine(_device, "features.iss"),
				"Created,2026-01-05\r\nDatalog,Datalog,1\r\nTWA,TWA,1,2020-01-01\r\nLite,Lite,0\r\n");
			Start();
			Read();
			Select("Features");
			CtlFeature view = Find<CtlFeature>(_form);

			Assert.True(view.Visible);
			Assert.Equal(new[] { "Datalog " + Language.Enabled, "TWA " + Language.Expired + " " + new DateTime(2020, 1, 1).ToShortDateString() },
				Find<ListView>(view).Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text));
			// The Created value is shown as written.
			Assert.NotNull(Find<Label>(view, l => l.Text == "2026-01-05"));
		}

		[Fact]
		public void UpdateReportsTheInstrumentsRefusalAndReadsTheFeaturesAgain()
		{
			string licence = Path.Combine(_root, "licence.txt");
			File.WriteAllText(licence, "T100123 Datalog");
			List<string> shown = new List<string>();
			CubMessageBox.Answer = (text, caption, buttons) => { shown.Add(text); return DialogResult.OK; };
			List<string> events = new List<string>();
			// The control is made and initialised outside the main window, on the instrument Open
			// returns.
			CtlFeature control = new CtlFeature();
			control.FeatureEvent += (sender, e) => events.Add(e.action);
			control.Init(Open());

			// buttonUpdate_Click does not return until FormFeatureUpdate closes. The timer
			// therefore fills in the licence file, presses Update and closes the form from the
			// same message loop.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 100 };
			timer.Tick += delegate
			{
				timer.Stop();
				FormFeatureUpdate form = Application.OpenForms.OfType<FormFeatureUpdate>().Single();
				form.tbLicenceFile.Text = licence;
				form.buttonUpdate.PerformClick();
				form.Close();
			};
			timer.Start();
			typeof(CtlFeature).GetMethod("buttonUpdate_Click", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(control, new object[] { control, EventArgs.Empty });

			// The instrument's refusal is reported once, and no features.iss is left on the
			// device.
			Assert.Equal(new[] { Language.There_was_a_problem_writing_to_the_instrument }, shown);
			Assert.False(File.Exists(Path.Combine(_device, "features.iss")));
			// The update raises "update" then "configupdate", and a config file exists in the
			// instrument folder.
			Assert.Equal(new[] { "update", "configupdate" }, events);
			Assert.True(File.Exists(Configuration.Folders.ConfigFile("T100123")));
		}
	}
}
