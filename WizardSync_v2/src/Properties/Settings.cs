using System.Configuration;
using System.Drawing;

namespace WizardSync_v2.Properties
{
	/// <summary>
	/// The program's settings, in the form Visual Studio generates: the theme colours, the stored
	/// user name, and the addresses of the registration, help-desk and update services. The
	/// addresses are application settings, which the .exe.config's applicationSettings section
	/// sets (Mono reads user settings only from user.config).
	/// </summary>
	public sealed partial class Settings : ApplicationSettingsBase
	{
		private static Settings defaultInstance = ((Settings)(ApplicationSettingsBase.Synchronized(new Settings())));

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		[UserScopedSetting()]
		[DefaultSettingValue("White")]
		public Color FontColor
		{
			get { return ((Color)(this["FontColor"])); }
			set { this["FontColor"] = value; }
		}

		[UserScopedSetting()]
		[DefaultSettingValue("AliceBlue")]
		public Color BackgroundColor
		{
			get { return ((Color)(this["BackgroundColor"])); }
			set { this["BackgroundColor"] = value; }
		}

		[UserScopedSetting()]
		[DefaultSettingValue("DarkSlateGray")]
		public Color BorderColor
		{
			get { return ((Color)(this["BorderColor"])); }
			set { this["BorderColor"] = value; }
		}

		[UserScopedSetting()]
		[DefaultSettingValue("SteelBlue")]
		public Color ThemeColor1
		{
			get { return ((Color)(this["ThemeColor1"])); }
			set { this["ThemeColor1"] = value; }
		}

		[UserScopedSetting()]
		[DefaultSettingValue("")]
		public string EncryptedUser
		{
			get { return ((string)(this["EncryptedUser"])); }
			set { this["EncryptedUser"] = value; }
		}

		[ApplicationScopedSetting()]
		[DefaultSettingValue("https://registration.example/api/userinfo")]
		public string RegistrationServiceUrl
		{
			get { return ((string)(this["RegistrationServiceUrl"])); }
		}

		[ApplicationScopedSetting()]
		[DefaultSettingValue("https://helpdesk.vendor.example/api/")]
		public string HelpDeskUrl
		{
			get { return ((string)(this["HelpDeskUrl"])); }
		}

		[ApplicationScopedSetting()]
		[DefaultSettingValue("https://vendor.example/update/")]
		public string UpdateCheckUrl
		{
			get { return ((string)(this["UpdateCheckUrl"])); }
		}
	}
}
