namespace BranoRex.Properties
{
    /// <summary>
    /// The user's settings: the serial port of the tester and the last firmware file.
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string Port
        {
            get { return (string)this["Port"]; }
            set { this["Port"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string FWFile
        {
            get { return (string)this["FWFile"]; }
            set { this["FWFile"] = value; }
        }
    }
}
