namespace IxvoTro.Properties
{
    // the add-in's application settings; each can be overridden in the add-in's .config file
    [global::System.Configuration.SettingsProvider(typeof(global::System.Configuration.LocalFileSettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        // white-label build: the product is shown as Solriza instead of PerfectIt
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool Solriza
        {
            get { return ((bool)(this["Solriza"])); }
        }

        // batch mode: runs the checks over folders of documents without messages
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool MultiDoc
        {
            get { return ((bool)(this["MultiDoc"])); }
        }

        // Innodata build: reads the Innodata set of preferences and style sheets
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool Innodata
        {
            get { return ((bool)(this["Innodata"])); }
        }

        // the licence server's token address (this machine)
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("http://127.0.0.1:47810")]
        public string AuthUrl
        {
            get { return ((string)(this["AuthUrl"])); }
        }

        // the licence server's activation address (this machine)
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("http://127.0.0.1:47810/licences")]
        public string LicensingApiUrl
        {
            get { return ((string)(this["LicensingApiUrl"])); }
        }
    }
}
