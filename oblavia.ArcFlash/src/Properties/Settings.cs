using System.Configuration;

namespace oblavia.ArcFlash.Properties
{
	/// <summary>
	/// The Arc Flash module's user settings: the database in use, the database history and the
	/// label font.
	/// </summary>
	public sealed class Settings : ApplicationSettingsBase
	{
		private static Settings defaultInstance = (Settings)Synchronized(new Settings());

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string DbPath
		{
			get { return (string)this["DbPath"]; }
			set { this["DbPath"] = value; }
		}

		[UserScopedSetting]
		[SettingsSerializeAs(SettingsSerializeAs.Xml)]
		public DatabasePathCollection DatabaseHistory
		{
			get { return (DatabasePathCollection)this["DatabaseHistory"]; }
			set { this["DatabaseHistory"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string DefaultFont
		{
			get { return (string)this["DefaultFont"]; }
			set { this["DefaultFont"] = value; }
		}
	}
}
