/*
 * Drives Instrument against a copy of the sample instrument folder: it opens the instrument, then
 * runs each read or write command through its Begin method and completed event. It also checks the
 * status and licence parsers directly on text. Run blocks the test thread until the completed
 * handler fires, so each command ends before the next begins. Open also requires a zero result and
 * an instrument that is no longer busy.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using InstrumentStatus;
using Xunit;

namespace Tiger.Tests
{
	/// <summary>
	/// The instrument through the T1Dll stand-in, on a copy of the sample instrument folder.
	/// </summary>
	public class InstrumentTests : ProgramTest
	{
		/// <summary>
		/// Starts a command and waits for its completed event; returns its ResultCode.
		/// </summary>
		private static int Run(Action<CommandCompletedHandler> subscribe, Action begin)
		{
			// The handler sets result on whichever thread raises the event; it is read only after
			// WaitOne returns.
			int result = 0;
			ManualResetEvent done = new ManualResetEvent(false);
			// The handler is subscribed before the command begins, so a command that completes at
			// once is not missed.
			subscribe((sender, args) => { result = args.ResultCode; done.Set(); });
			begin();
			// A ten second limit turns a command that never completes into a failed assertion
			// rather than a hung test.
			Assert.True(done.WaitOne(10000));
			return result;
		}

		private static Instrument Open(string serial = null, bool online = true)
		{
			Instrument instrument = new Instrument();
			Assert.Equal(0, Run(h => instrument.OpenCompleted += h, () => instrument.OpenBegin(serial, online, false)));
			Assert.False(instrument.IsBusy);
			return instrument;
		}

		[Fact]
		public void EachPartOfTheSampleIsRead()
		{
			Instrument instrument = Open();
			Assert.Equal("T100123", instrument.SerialNo);
			Assert.Equal(new Version(1, 0, 2), instrument.Firmware);
			Assert.Equal("Site Tiger", instrument.Status.InstrumentName);
			Assert.True(instrument.Status.NeededPCVersion <= new Version(1, 1, 0, 0));

			// On the sample the features read returns a negative code, yet ProcessFeatureData
			// still runs and leaves Datalog disabled.
			Assert.True(Run(h => instrument.FeaturesReadCompleted += h, instrument.FeaturesReadBegin) < 0);
			instrument.ProcessFeatureData();
			Assert.False(instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.Datalog));

			Assert.True(Run(h => instrument.ConfigReadCompleted += h, instrument.ConfigReadBegin) >= 0);
			// The config read back must equal the copied config.iss byte for byte.
			Assert.Equal(File.ReadAllBytes(Path.Combine(_device, "config.iss")), instrument.Config.GetBin());
			Assert.True(Run(h => instrument.LogoReadCompleted += h, instrument.LogoReadBegin) >= 0);
			Assert.Equal((byte)'B', instrument.LogoData[0]);
			Assert.True(Run(h => instrument.GastableReadCompleted += h, instrument.GastableReadBegin) >= 0);
			Assert.True(instrument.Gastable.Valid);
			Assert.False(instrument.Gastable.is8point4Table());
			Assert.True(Run(h => instrument.HandSReadCompleted += h, instrument.HandSReadBegin) >= 0);
			HandS record = new HandS();
			record.DecodeBlob(instrument.HandSData);
			Assert.True(record.IsValid());
			// The H&S log and datalog bytes are decoded with code page 1252 before being split
			// into sessions.
			Assert.NotEmpty(HandSSession.GetSessions(Encoding.GetEncoding(1252).GetString(instrument.HandSLogData), true));
			Assert.True(Run(h => instrument.DatalogReadCompleted += h, instrument.DatalogReadBegin) >= 0);
			Assert.NotEmpty(Session.GetSessions(Encoding.GetEncoding(1252).GetString(instrument.DatalogData), true));
			Assert.True(Run(h => instrument.ReadUserCalCompleted += h, instrument.ReadUserCalBegin) >= 0);
			Assert.Equal("2026-11-02", instrument.Status.UserCalDate);
		}

		[Fact]
		public void WritesReachTheInstrument()
		{
			Instrument instrument = Open();
			instrument.ConfigRead();
			instrument.Config.StartupText = "Written by a test";
			Assert.Equal(0, Run(h => instrument.ConfigWriteCompleted += h, instrument.ConfigWriteBegin));

			// A second, freshly opened instrument reads the new text back, showing that the write
			// reached the folder and not just the first object.
			Instrument again = Open();
			Assert.True(again.ConfigRead() >= 0);
			Assert.Equal("Written by a test", again.Config.StartupText);

			// Overwriting datalog.isd with a one-line session gives the delete something to empty;
			// the read afterwards returns no data.
			File.WriteAllText(Path.Combine(_device, "datalog.isd"), "Session,1\r\n");
			Assert.Equal(0, again.DatalogDelete());
			Assert.True(Run(h => again.DatalogReadCompleted += h, again.DatalogReadBegin) >= 0);
			Assert.Empty(again.DatalogData);
		}

		[Fact]
		public void OfflineOpenLoadsTheSavedFiles()
		{
			Instrument instrument = Open();
			instrument.ConfigRead();
			Directory.CreateDirectory(Configuration.Folders.InstrumentFolder("T100123"));
			instrument.SaveStatus(Configuration.Folders.StatusFile("T100123"));
			instrument.SaveConfig(Configuration.Folders.ConfigFile("T100123"));
			// With the folder setting cleared, the offline open below can only use the files saved
			// under the working folder.
			Environment.SetEnvironmentVariable(T1Dll.FolderSetting, null);

			Instrument offline = Open("T100123", false);
			Assert.False(offline.online);
			Assert.Equal("1.0.2", offline.FirmwareVersion);
			Assert.True(offline.ConfigRead() >= 0);
			Assert.Equal(instrument.ConfigData, offline.ConfigData);
			// Writing the config while offline fails with a negative code.
			Assert.True(Run(h => offline.ConfigWriteCompleted += h, offline.ConfigWriteBegin) < 0);
		}

		[Fact]
		public void OpenRefusesAnotherInstrumentAndNoInstrument()
		{
			Instrument other = new Instrument();
			// A serial that differs from the connected instrument gives -4, and no instrument
			// folder at all gives -2. SerialNo stays null in both cases.
			Assert.Equal(-4, Run(h => other.OpenCompleted += h, () => other.OpenBegin("T999999", true, false)));
			Assert.Null(other.SerialNo);

			Environment.SetEnvironmentVariable(T1Dll.FolderSetting, null);
			Instrument none = new Instrument();
			Assert.Equal(-2, Run(h => none.OpenCompleted += h, () => none.OpenBegin(null, true, false)));
			Assert.Null(none.SerialNo);
		}

		[Fact]
		public void StatusIsParsed()
		{
			Status status = new Status();
			// The bad line and the Unknown key are skipped without an error. LastCalDate then
			// gives the factory date, the later of the two dates here, and the missing RunTime
			// reads as an empty string.
			status.Parse(Encoding.ASCII.GetBytes("InstrumentName=Tank\r\nbad line\r\nInhibitSetup=1\r\nNeededPCVersion=1.2.0.0\r\nFactCalDate=2026-06-15\r\nUserCalDate=2025-01-01\r\nUnknown=1\r\n"));
			Assert.Equal("Tank", status.InstrumentName);
			Assert.True(status.InhibitSetup);
			Assert.Equal(new Version(1, 2, 0, 0), status.NeededPCVersion);
			Assert.Equal(new DateTime(2026, 6, 15), status.LastCalDate());
			Assert.Equal("", status.RunTime);
			Assert.Equal(DateTime.MinValue, new Status().LastCalDate());
		}

		[Fact]
		public void LicencesEnableOnlyWhatTheyHold()
		{
			Assert.False(new InstrumentLicence().FeatureEnabled(InstrumentLicence.FeatureId.Datalog));
			string file = Path.Combine(_device, "licence.isu");
			// A file holding only a Service line does not enable Service for this user.
			File.WriteAllText(file, "Service,1\r\n");
			SoftwareLicence software = new SoftwareLicence();
			software.LoadFromFile("user", file);
			Assert.False(software.FeatureEnabled(SoftwareLicence.FeatureId.Service));

			// Only Datalog, marked 1, is enabled. TWA is marked 0, LOGA stays off despite its 1 on
			// the line that carries a fourth, date field, and Healthcare has no line at all.
			InstrumentLicence licence = new InstrumentLicence(Encoding.ASCII.GetBytes(
				"Created,2026-01-05\r\nDatalog,Datalog,1\r\nTWA,TWA,0\r\nLOGA,Log A,1,2020-01-01\r\n"));
			Assert.Equal("2026-01-05", licence.WhenCreated);
			Assert.True(licence.FeatureEnabled(InstrumentLicence.FeatureId.Datalog));
			Assert.False(licence.FeatureEnabled(InstrumentLicence.FeatureId.TWA));
			Assert.False(licence.FeatureEnabled(InstrumentLicence.FeatureId.LOGA));
			Assert.False(licence.FeatureEnabled(InstrumentLicence.FeatureId.Healthcare));
		}
	}
}
