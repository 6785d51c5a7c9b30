using System.Collections.Specialized;
using System.Configuration;
using System.Drawing;

namespace Tiger.Properties
{
	/// <summary>
	/// The user's settings, kept between runs by Save().
	/// </summary>
	public sealed class Settings : ApplicationSettingsBase
	{
		/// <summary>
		/// Synchronized wraps the instance so property reads and writes from different threads are
		/// serialized through one lock.
		/// </summary>
		private static Settings defaultInstance = (Settings)Synchronized(new Settings());

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string UserId
		{
			get { return (string)this["UserId"]; }
			set { this["UserId"] = value; }
		}

		/// <summary>
		/// DefaultSettingValue strings are parsed by the type's converter, so "50, 50" gives
		/// Point(50, 50).
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("50, 50")]
		public Point WindowLocation
		{
			get { return (Point)this["WindowLocation"]; }
			set { this["WindowLocation"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("1024, 768")]
		public Size WindowSize
		{
			get { return (Size)this["WindowSize"]; }
			set { this["WindowSize"] = value; }
		}

		/// <summary>
		/// This setting has no DefaultSettingValue, so the getter can return null until a
		/// collection has been assigned.
		/// </summary>
		[UserScopedSetting]
		public StringCollection GasTableView
		{
			get { return (StringCollection)this["GasTableView"]; }
			set { this["GasTableView"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool Locked
		{
			get { return (bool)this["Locked"]; }
			set { this["Locked"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ShowAdvanced
		{
			get { return (bool)this["ShowAdvanced"]; }
			set { this["ShowAdvanced"] = value; }
		}

		/// <summary>
		/// The hash of the password that locks and unlocks the config view; empty until one is set.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string Password
		{
			get { return (string)this["Password"]; }
			set { this["Password"] = value; }
		}
	}
}
