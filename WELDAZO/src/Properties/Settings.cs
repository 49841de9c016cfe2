namespace WELDAZO.Properties
{
    using System.Configuration;

    /// <summary>
    /// The add-in's application settings; the values below stand where the configuration file
    /// sets none.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("800, 600")]
        public System.Drawing.Size WebBrowserSize
        {
            get { return (System.Drawing.Size)this["WebBrowserSize"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("application/x-www-form-urlencoded")]
        public string ContentType
        {
            get { return (string)this["ContentType"]; }
        }
    }
}
