namespace EmbedUIResEditor.Properties
{
    /// <summary>
    /// The user's build settings: where Build copies the generated .h and .c files.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string IncludeFilePath
        {
            get { return ((string)(this["IncludeFilePath"])); }
            set { this["IncludeFilePath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SourceFilePath
        {
            get { return ((string)(this["SourceFilePath"])); }
            set { this["SourceFilePath"] = value; }
        }
    }
}
