using System;
using System.IO;

namespace Tiger
{
	/// <summary>
	/// Every setting of an instrument's configuration, and its binary form: the bytes the
	/// instrument stores (config.iss) and a .tiger_config file holds. The view writes the settings
	/// with one set of enum names and reads them with another; each pair of names is one value.
	/// </summary>
	public class Config
	{
		/// <summary>
		/// Aliased names share one value, so ToString() on such a value may give either name.
		/// Compare values, not strings.
		/// </summary>
		public enum BacklightSetting : byte { off = 0, Off = 0, on = 1, On = 1, timed = 2, Timed = 2, ambient = 3, Ambient = 3, unspecified = 0xFF, Undefined = 0xFF }
		public enum SoundOnKeySetting : byte { off = 0, on = 1, On = 1 }
		public enum SoundOnAlarmSetting : byte { off = 0, on = 1, On = 1 }
		public enum SoundOnThresholdSetting : byte { off = 0, on = 1, On = 1 }
		public enum UnitsSetting : byte { ppm = 0, ppb = 1, mgpm3 = 2, mg_m3 = 2, ugpm3 = 3, Units_ug_m3 = 3, unspecified = 0xFF, Undefined = 0xFF }
		public enum LockSetting : byte { off = 0, on = 1, Locked = 1 }
		public enum TimeFormatSetting : byte { hr24 = 0, TF_24hr = 0, hr12 = 1, TF_12hr = 1, unspecified = 0xFF, Undefined = 0xFF }
		public enum ClockSyncSetting : byte { Off = 0, Computer = 1, Set = 2 }
		public enum SleepBetweenReadingsSetting : byte { off = 0, SBR_Off = 0, on = 1, SBR_On = 1, Undefined = 0xFF }
		public enum AutoLogStartSetting : byte { off = 0, Off = 0, on = 1, On = 1, Undefined = 0xFF }
		public enum TemperatureUnitsSetting : byte { Celcius = 0, Fahrenheit = 1, Unspecified = 0xFF, Undefined = 0xFF }
		public enum RecordModeSetting : byte { Single = 0, Average = 1, Maximum = 2, Undefined = 0xFF }
		public enum CalibrationSPAN2EnabledSetting : byte { off = 0, Off = 0, on = 1, On = 1 }
		public enum ZeroOnCarbonCanisterSetting : byte { off = 0, Off = 0, on = 1, On = 1 }
		public enum ZeroOnPowerSetting : byte { off = 0, Off = 0, on = 1, On = 1 }
		public enum ZeroSetting : byte { off = 0, Off = 0, tracking = 1, Tracking = 1, unspecified = 0xFF }
		/// <summary>low is the 8.4 eV lamp and high the 9.8 eV lamp (the view swaps the two radios
		/// when the gas table is not the 8.4 table).</summary>
		public enum LampSetting : byte { low = 0, EightPoint4eV = 0, high = 1, NinePoint8eV = 1, pid10p6 = 2, TenPoint6eV = 2, pid11p7 = 3, ElevenPoint7eV = 3, unspecified = 0xFF }
		public enum LogfullSetting : byte { alarm = 0, Alarm = 0, overwrite = 1, Overwrite = 1, unspecified = 0xFF }
		public enum VibrateSetting : byte { off = 0, Off = 0, on = 1, On = 1, unspecified = 0xFF }
		public enum TWASTELSetting : byte { EH40 = 0, OSHA = 1, NIOSH = 2, VME = 3, AGW = 4, unspecified = 0xFF }
		/// <summary>Event logging records on alarm, Normal logs at the reading interval, Plus is
		/// Data Log Plus.</summary>
		public enum LogModeSetting : byte { Event = 0, OnAlarm = 0, Normal = 1, Regular = 1, Plus = 2, DataLogPlus = 2, Undefined = 0xFF }
		public enum TigerSelectSTEL : byte { disabled = 0, active = 1, LaneSTEL_10s = 1 }
		/// <summary>
		/// Members run 0 to 16 in declaration order and are stored as single bytes. Reordering or
		/// inserting members changes what saved bytes mean.
		/// </summary>
		public enum SoftMenuItemSetting : byte { none = 0, OnOff, Info, Zone, Health_Safety, Gas, Sleep, Zero, Datalog, Options, Multilog, PeakHold, Average, TigerSelect, Stealth, TAC, CAL }

		/// <summary>Number of zones the instrument names.</summary>
		public const int ZoneCount = 10;

		/// <summary>
		/// Decides which optional tail blocks GetBin writes. A lower number produces the shorter
		/// layout that version expects.
		/// </summary>
		public int FileVersion = 10;
		public int CalibrationRH = 10;
		public TigerSelectSTEL TigerSelectSTELSetting;
		public BacklightSetting Backlight;
		public int BacklightTimer;
		public int ElectrodeStack;
		public int USBProtocol;
		public SoundOnKeySetting SoundOnKey;
		public SoundOnAlarmSetting SoundOnAlarm;
		public SoundOnThresholdSetting SoundOnThreshold;
		public int SoundVolume;
		public UnitsSetting Units;
		public LockSetting Lock;
		public LockSetting SleepOnComms;
		public TimeFormatSetting TimeFormat;
		/// <summary>
		/// Both default to the local clock at construction, and SetBin replaces them.
		/// </summary>
		public DateTime TimeValue = DateTime.Now;
		public DateTime DateValue = DateTime.Now.Date;
		public ClockSyncSetting ClockSync;
		public int ReadingIntervalValue = 1;
		public SleepBetweenReadingsSetting SleepBetweenReadings;
		public AutoLogStartSetting AutoLogStart;
		public TemperatureUnitsSetting TemperatureUnits;
		public RecordModeSetting RecordMode;
		public string[] ZoneName = new string[ZoneCount];
		public string CalibrationGasId = "";
		public int CalibrationSPAN1;
		public int CalibrationSPAN2;
		public CalibrationSPAN2EnabledSetting CalibrationSPAN2Enabled;
		public ZeroOnCarbonCanisterSetting ZeroOnCarbonCanister;
		/// <summary>
		/// Sizes the three menu arrays in the constructor. GetBin indexes SoftMenuA and SoftMenuB
		/// up to this count, so change it only together with the arrays.
		/// </summary>
		public int MaxItemsPerSoftMenu = 8;
		public SoftMenuItemSetting[] SoftMenuA;
		public SoftMenuItemSetting[] SoftMenuB;
		public SoftMenuItemSetting[] SoftMenuPark;
		public ZeroOnPowerSetting ZeroOnPower;
		public ZeroSetting Zero;
		public LampSetting Lamp;
		public LogfullSetting Logfull;
		public VibrateSetting Vibrate;
		public string StartupText = "";
		public TWASTELSetting TwaStel;
		public LogModeSetting LogMode = LogModeSetting.Normal;
		public int EventThreshold;
		public bool AlarmLatchEnable;
		public string TigerSelectGasId = "";
		public int TigerSelectSPAN1;
		public int STELTime = 15;
		public int TWATime = 8;
		public short DLPAverage = 60;
		public short DLPReadings = 5;
		public bool CalReminderEnable;
		public bool CalReminderType;
		public int CalReminderTime;
		public int CalReminderIntervalUnits;
		public int SelectConfiguration;
		public bool EnableDeadband;
		public int Deadband;
		public bool OverrideAlarm;
		public double UpperAlarm = 100;
		public double LowerAlarm = 50;

		public Config()
		{
			for (int i = 0; i < ZoneName.Length; i++)
			{
				ZoneName[i] = "";
			}
			// New arrays hold zero, which is none.
			SoftMenuA = new SoftMenuItemSetting[MaxItemsPerSoftMenu];
			SoftMenuB = new SoftMenuItemSetting[MaxItemsPerSoftMenu];
			SoftMenuPark = new SoftMenuItemSetting[MaxItemsPerSoftMenu];
		}

		/// <summary>
		/// Fills SoftMenuPark with the items that are in neither menu A nor menu B, in enum order,
		/// padded with none. Items beyond its length are left out.
		/// </summary>
		public void BuildParkedMenu()
		{
			int n = 0;
			// GetValues yields members in ascending value order, so parked items follow enum
			// order, not their order in either menu.
			foreach (SoftMenuItemSetting item in Enum.GetValues(typeof(SoftMenuItemSetting)))
			{
				if (item != SoftMenuItemSetting.none && n < SoftMenuPark.Length
					&& Array.IndexOf(SoftMenuA, item) < 0 && Array.IndexOf(SoftMenuB, item) < 0)
				{
					SoftMenuPark[n++] = item;
				}
			}
			// Clears slots left over from an earlier call.
			for (; n < SoftMenuPark.Length; n++)
			{
				SoftMenuPark[n] = SoftMenuItemSetting.none;
			}
		}

		/// <summary>
		/// The binary form, little-endian. Every version holds the common block; version 6 adds the
		/// STEL and TWA periods, 8 the Data Log Plus fields, 9 the calibration reminder and 10 the
		/// deadband and alarm override. From version 7 the spans are in tenths (same bytes).
		/// </summary>
		public byte[] GetBin()
		{
			MemoryStream ms = new MemoryStream();
			using (BinaryWriter w = new BinaryWriter(ms))
			{
				// The version goes first because SetBin reads it before anything else to choose
				// the optional blocks. Field order and widths here must match SetBin exactly.
				w.Write((short)FileVersion);
				w.Write((byte)Backlight);
				w.Write(BacklightTimer);
				// Int fields cast to byte keep only the low 8 bits, so 300 would be stored as 44.
				w.Write((byte)ElectrodeStack);
				w.Write((byte)USBProtocol);
				w.Write((byte)SoundOnKey);
				w.Write((byte)SoundOnAlarm);
				w.Write((byte)SoundOnThreshold);
				w.Write((byte)SoundVolume);
				w.Write((byte)Units);
				w.Write((byte)Lock);
				w.Write((byte)SleepOnComms);
				w.Write((byte)TimeFormat);
				// Only ticks are written. The DateTime Kind is lost, and SetBin rebuilds both
				// values as Unspecified.
				w.Write(TimeValue.Ticks);
				w.Write(DateValue.Ticks);
				w.Write((byte)ClockSync);
				w.Write(ReadingIntervalValue);
				w.Write((byte)SleepBetweenReadings);
				w.Write((byte)AutoLogStart);
				w.Write((byte)TemperatureUnits);
				w.Write((byte)RecordMode);
				w.Write(CalibrationRH);
				// The layout is one count byte, then length-prefixed strings. Null becomes empty
				// because Write(string) throws on null.
				w.Write((byte)ZoneName.Length);
				foreach (string zone in ZoneName)
				{
					w.Write(zone ?? "");
				}
				w.Write(CalibrationGasId ?? "");
				w.Write(CalibrationSPAN1);
				w.Write(CalibrationSPAN2);
				w.Write((byte)CalibrationSPAN2Enabled);
				w.Write((byte)ZeroOnCarbonCanister);
				w.Write((byte)MaxItemsPerSoftMenu);
				// A and B are interleaved slot by slot. SoftMenuPark is never written.
				for (int i = 0; i < MaxItemsPerSoftMenu; i++)
				{
					w.Write((byte)SoftMenuA[i]);
					w.Write((byte)SoftMenuB[i]);
				}
				w.Write((byte)ZeroOnPower);
				w.Write((byte)Zero);
				w.Write((byte)Lamp);
				w.Write((byte)Logfull);
				w.Write((byte)Vibrate);
				w.Write(StartupText ?? "");
				w.Write((byte)TwaStel);
				w.Write((byte)LogMode);
				w.Write(EventThreshold);
				w.Write(AlarmLatchEnable);
				w.Write(TigerSelectGasId ?? "");
				w.Write(TigerSelectSPAN1);
				w.Write((byte)TigerSelectSTELSetting);
				w.Write((byte)SelectConfiguration);
				if (FileVersion >= 6)
				{
					// Narrowed to 16 bits, matching ReadInt16 in SetBin.
					w.Write((short)STELTime);
					w.Write((short)TWATime);
				}
				if (FileVersion >= 8)
				{
					w.Write(DLPAverage);
					w.Write(DLPReadings);
				}
				if (FileVersion >= 9)
				{
					w.Write(CalReminderEnable);
					w.Write(CalReminderType);
					w.Write(CalReminderTime);
					w.Write(CalReminderIntervalUnits);
				}
				if (FileVersion >= 10)
				{
					w.Write(EnableDeadband);
					w.Write(Deadband);
					w.Write(OverrideAlarm);
					w.Write(UpperAlarm);
					w.Write(LowerAlarm);
				}
			}
			// ToArray still works after disposing the writer has closed the stream.
			return ms.ToArray();
		}

		/// <summary>
		/// Reads the form GetBin writes. Fields the bytes' version does not hold keep their values.
		/// </summary>
		public void SetBin(byte[] data)
		{
			// Fields are assigned as they are read. Short or corrupt data throws
			// EndOfStreamException part way, with earlier fields already overwritten.
			using (BinaryReader r = new BinaryReader(new MemoryStream(data)))
			{
				FileVersion = r.ReadInt16();
				Backlight = (BacklightSetting)r.ReadByte();
				BacklightTimer = r.ReadInt32();
				ElectrodeStack = r.ReadByte();
				USBProtocol = r.ReadByte();
				SoundOnKey = (SoundOnKeySetting)r.ReadByte();
				SoundOnAlarm = (SoundOnAlarmSetting)r.ReadByte();
				SoundOnThreshold = (SoundOnThresholdSetting)r.ReadByte();
				SoundVolume = r.ReadByte();
				Units = (UnitsSetting)r.ReadByte();
				Lock = (LockSetting)r.ReadByte();
				SleepOnComms = (LockSetting)r.ReadByte();
				TimeFormat = (TimeFormatSetting)r.ReadByte();
				// Ticks outside DateTime's range throw ArgumentOutOfRangeException.
				TimeValue = new DateTime(r.ReadInt64());
				DateValue = new DateTime(r.ReadInt64());
				ClockSync = (ClockSyncSetting)r.ReadByte();
				ReadingIntervalValue = r.ReadInt32();
				SleepBetweenReadings = (SleepBetweenReadingsSetting)r.ReadByte();
				AutoLogStart = (AutoLogStartSetting)r.ReadByte();
				TemperatureUnits = (TemperatureUnitsSetting)r.ReadByte();
				RecordMode = (RecordModeSetting)r.ReadByte();
				CalibrationRH = r.ReadInt32();
				// The count comes from the data and may differ from ZoneCount, including zero.
				ZoneName = new string[r.ReadByte()];
				for (int i = 0; i < ZoneName.Length; i++)
				{
					ZoneName[i] = r.ReadString();
				}
				CalibrationGasId = r.ReadString();
				CalibrationSPAN1 = r.ReadInt32();
				CalibrationSPAN2 = r.ReadInt32();
				CalibrationSPAN2Enabled = (CalibrationSPAN2EnabledSetting)r.ReadByte();
				ZeroOnCarbonCanister = (ZeroOnCarbonCanisterSetting)r.ReadByte();
				// The menu size comes from the data, so all three arrays are rebuilt to match.
				// SoftMenuPark comes back all none until BuildParkedMenu runs.
				MaxItemsPerSoftMenu = r.ReadByte();
				SoftMenuA = new SoftMenuItemSetting[MaxItemsPerSoftMenu];
				SoftMenuB = new SoftMenuItemSetting[MaxItemsPerSoftMenu];
				SoftMenuPark = new SoftMenuItemSetting[MaxItemsPerSoftMenu];
				for (int i = 0; i < MaxItemsPerSoftMenu; i++)
				{
					// The casts accept any byte, including values no member names.
					SoftMenuA[i] = (SoftMenuItemSetting)r.ReadByte();
					SoftMenuB[i] = (SoftMenuItemSetting)r.ReadByte();
				}
				ZeroOnPower = (ZeroOnPowerSetting)r.ReadByte();
				Zero = (ZeroSetting)r.ReadByte();
				Lamp = (LampSetting)r.ReadByte();
				Logfull = (LogfullSetting)r.ReadByte();
				Vibrate = (VibrateSetting)r.ReadByte();
				StartupText = r.ReadString();
				TwaStel = (TWASTELSetting)r.ReadByte();
				LogMode = (LogModeSetting)r.ReadByte();
				EventThreshold = r.ReadInt32();
				AlarmLatchEnable = r.ReadBoolean();
				TigerSelectGasId = r.ReadString();
				TigerSelectSPAN1 = r.ReadInt32();
				TigerSelectSTELSetting = (TigerSelectSTEL)r.ReadByte();
				SelectConfiguration = r.ReadByte();
				// Blocks must keep the same order and version thresholds as in GetBin.
				if (FileVersion >= 6)
				{
					STELTime = r.ReadInt16();
					TWATime = r.ReadInt16();
				}
				if (FileVersion >= 8)
				{
					DLPAverage = r.ReadInt16();
					DLPReadings = r.ReadInt16();
				}
				if (FileVersion >= 9)
				{
					CalReminderEnable = r.ReadBoolean();
					CalReminderType = r.ReadBoolean();
					CalReminderTime = r.ReadInt32();
					CalReminderIntervalUnits = r.ReadInt32();
				}
				if (FileVersion >= 10)
				{
					EnableDeadband = r.ReadBoolean();
					Deadband = r.ReadInt32();
					OverrideAlarm = r.ReadBoolean();
					UpperAlarm = r.ReadDouble();
					LowerAlarm = r.ReadDouble();
				}
			}
		}
	}
}
