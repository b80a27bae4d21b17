namespace pp.Properties
{
    /// <summary>
    /// Ustawienia dodatku (okno Ustawienia), zakres użytkownika
    /// </summary>
    public sealed partial class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("False")]
        public bool handUwagi
        {
            get { return (bool)this["handUwagi"]; }
            set { this["handUwagi"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("False")]
        public bool handPD
        {
            get { return (bool)this["handPD"]; }
            set { this["handPD"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("False")]
        public bool magUwagi
        {
            get { return (bool)this["magUwagi"]; }
            set { this["magUwagi"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("False")]
        public bool magPD
        {
            get { return (bool)this["magPD"]; }
            set { this["magPD"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("False")]
        public bool zamUwagi
        {
            get { return (bool)this["zamUwagi"]; }
            set { this["zamUwagi"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("False")]
        public bool zamInfDod
        {
            get { return (bool)this["zamInfDod"]; }
            set { this["zamInfDod"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("False")]
        public bool zamKomentarz
        {
            get { return (bool)this["zamKomentarz"]; }
            set { this["zamKomentarz"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("False")]
        public bool zamPD
        {
            get { return (bool)this["zamPD"]; }
            set { this["zamPD"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string handPDnr
        {
            get { return (string)this["handPDnr"]; }
            set { this["handPDnr"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string magPDnr
        {
            get { return (string)this["magPDnr"]; }
            set { this["magPDnr"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string zamPDnr
        {
            get { return (string)this["zamPDnr"]; }
            set { this["zamPDnr"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string login
        {
            get { return (string)this["login"]; }
            set { this["login"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string haslo
        {
            get { return (string)this["haslo"]; }
            set { this["haslo"] = value; }
        }
    }
}
