namespace solrevel.Properties
{
    using System.Configuration;
    using System.Diagnostics;
    using System.CodeDom.Compiler;

    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings) Synchronized(new Settings()));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [DebuggerNonUserCode, SpecialSetting(SpecialSetting.ConnectionString), DefaultSettingValue("Data Source=dbserver.example\\SQL2008;Initial Catalog=solrevel;User ID=sa;Password=YOUR_PASSWORD_HERE"), ApplicationScopedSetting]
        public string MsSQLConnstring
        {
            get
            {
                return (string) this["MsSQLConnstring"];
            }
        }

        [DebuggerNonUserCode, UserScopedSetting, DefaultSettingValue("False")]
        public bool ConfigServerBool
        {
            get
            {
                return (bool) this["ConfigServerBool"];
            }
            set
            {
                this["ConfigServerBool"] = value;
            }
        }
    }
}
