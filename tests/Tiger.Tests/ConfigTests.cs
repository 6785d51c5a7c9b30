/*
 * Checks the Config binary format. A Config is filled with fields from several file versions,
 * written with GetBin, read into a fresh Config with SetBin, and compared both as bytes and field
 * by field. A second test checks that BuildParkedMenu fills SoftMenuPark with the items found in
 * neither soft menu.
 */
using System;
using Xunit;

namespace Tiger.Tests
{
	public class ConfigTests
	{
		/// <summary>
		/// Each version runs the whole round trip. Fields newer than the version must not come back
		/// with the values set here, so the last asserts compare against version thresholds rather
		/// than fixed values.
		/// </summary>
		[Theory]
		[InlineData(5)]
		[InlineData(7)]
		[InlineData(8)]
		[InlineData(9)]
		[InlineData(10)]
		public void BinaryRoundTripCarriesTheFieldsOfItsVersion(int version)
		{
			Config c = new Config
			{
				FileVersion = version,
				Backlight = Config.BacklightSetting.timed,
				BacklightTimer = 30,
				Units = Config.UnitsSetting.mgpm3,
				Lamp = Config.LampSetting.high,
				LogMode = Config.LogModeSetting.Plus,
				TimeValue = new DateTime(2026, 5, 4, 13, 14, 15),
				CalibrationGasId = "Toluene",
				CalibrationSPAN1 = 1005,
				StartupText = "Site 4",
				STELTime = 10,
				DLPAverage = 30,
				CalReminderTime = 123,
				OverrideAlarm = true,
				UpperAlarm = 75.5,
			};
			c.ZoneName[3] = "Tank 3";
			c.SoftMenuA[0] = Config.SoftMenuItemSetting.Gas;
			byte[] bin = c.GetBin();

			Config back = new Config();
			back.SetBin(bin);

			// Byte equality after a second GetBin shows that SetBin keeps everything GetBin wrote
			// for that version, including fields the asserts below leave out.
			Assert.Equal(bin, back.GetBin());
			Assert.Equal(version, back.FileVersion);
			// Each pair of enum members used here (timed and Timed, mgpm3 and mg_m3, high and
			// NinePoint8eV, Plus and DataLogPlus) must share one value for these asserts to hold.
			Assert.Equal(Config.BacklightSetting.Timed, back.Backlight);
			Assert.Equal(Config.UnitsSetting.mg_m3, back.Units);
			Assert.Equal(Config.LampSetting.NinePoint8eV, back.Lamp);
			Assert.Equal(Config.LogModeSetting.DataLogPlus, back.LogMode);
			Assert.Equal(c.TimeValue, back.TimeValue);
			Assert.Equal("Tank 3", back.ZoneName[3]);
			Assert.Equal(Config.SoftMenuItemSetting.Gas, back.SoftMenuA[0]);
			Assert.Equal("Site 4", back.StartupText);
			Assert.Equal(1005, back.CalibrationSPAN1);
			// Example: with version 7, STELTime must read back as 10 but DLPAverage must not be
			// 30, since 7 >= 6 and 7 < 8.
			Assert.Equal(version >= 6, back.STELTime == 10);
			Assert.Equal(version >= 8, back.DLPAverage == 30);
			Assert.Equal(version >= 9, back.CalReminderTime == 123);
			Assert.Equal(version >= 10, back.OverrideAlarm && back.UpperAlarm == 75.5);
		}

		[Fact]
		public void ParkedMenuHoldsTheItemsInNeitherMenu()
		{
			Config c = new Config();
			c.SoftMenuA[0] = Config.SoftMenuItemSetting.OnOff;
			c.SoftMenuA[1] = Config.SoftMenuItemSetting.Zone;
			c.SoftMenuB[0] = Config.SoftMenuItemSetting.Info;
			c.SoftMenuB[1] = Config.SoftMenuItemSetting.Gas;
			// OnOff is already in SoftMenuA, so this parked duplicate must not survive the
			// rebuild.
			c.SoftMenuPark[7] = Config.SoftMenuItemSetting.OnOff;

			c.BuildParkedMenu();

			// All eight parked slots are rewritten, and the asserted order is the one
			// BuildParkedMenu must give.
			Assert.Equal(new[]
			{
				Config.SoftMenuItemSetting.Health_Safety, Config.SoftMenuItemSetting.Sleep,
				Config.SoftMenuItemSetting.Zero, Config.SoftMenuItemSetting.Datalog,
				Config.SoftMenuItemSetting.Options, Config.SoftMenuItemSetting.Multilog,
				Config.SoftMenuItemSetting.PeakHold, Config.SoftMenuItemSetting.Average,
			}, c.SoftMenuPark);
		}
	}
}
