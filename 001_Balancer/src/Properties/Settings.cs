/*
 * Exposes the stored legacy user settings as typed properties over ApplicationSettingsBase. Each
 * property reads and writes the base indexer under a string key equal to its own name, then casts
 * the stored object to its declared type. When no stored value exists, the DefaultSettingValue
 * string is converted to that type; for example, "0.035" reads back as the double 0.035. Every
 * property is user scoped, and changes reach user.config only when Save is called on the instance.
 */
namespace Balancer.Properties
{
    /// <summary>
    /// The legacy user settings (user.config); the settings document reads them in LoadLegacySettings.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Built once, when the class is first used. Synchronized wraps it so that property access
        /// from several threads takes a lock on the one shared instance.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// The one shared settings instance of the application.
        /// </summary>
        public static Settings Default
        {
            // Every read returns the same wrapped instance, so a value set through Default is seen
            // by every other reader of Default.
            get { return defaultInstance; }
        }

        /// <summary>
        /// User scope makes the value writable at run time and stored separately for each Windows
        /// user.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Sensor1MC0
        {
            // The key string must match a defined setting name exactly, because an unknown key
            // makes the indexer throw SettingsPropertyNotFoundException instead of returning null.
            // The cast unboxes the stored double.
            get { return ((double)(this["Sensor1MC0"])); }
            // The base indexer first raises SettingChanging, where a handler may cancel the
            // change, and then raises PropertyChanged. Nothing is written to disk by this setter.
            set { this["Sensor1MC0"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Sensor1MC1
        {
            get { return ((double)(this["Sensor1MC1"])); }
            set { this["Sensor1MC1"] = value; }
        }

        /// <summary>
        /// MC0, MC1 and MC3 default to 0, but MC2 defaults to 1. Sensors 2 and 3 follow the same
        /// pattern.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double Sensor1MC2
        {
            get { return ((double)(this["Sensor1MC2"])); }
            set { this["Sensor1MC2"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Sensor1MC3
        {
            get { return ((double)(this["Sensor1MC3"])); }
            set { this["Sensor1MC3"] = value; }
        }

        /// <summary>
        /// Sensor 2 repeats sensor 1's four MC keys under its own prefix, with the same defaults.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Sensor2MC0
        {
            get { return ((double)(this["Sensor2MC0"])); }
            set { this["Sensor2MC0"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Sensor2MC1
        {
            get { return ((double)(this["Sensor2MC1"])); }
            set { this["Sensor2MC1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double Sensor2MC2
        {
            get { return ((double)(this["Sensor2MC2"])); }
            set { this["Sensor2MC2"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Sensor2MC3
        {
            get { return ((double)(this["Sensor2MC3"])); }
            set { this["Sensor2MC3"] = value; }
        }

        /// <summary>
        /// The third sensor's MC values follow the same key pattern, the sensor prefix followed by
        /// MC0 to MC3.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Sensor3MC0
        {
            get { return ((double)(this["Sensor3MC0"])); }
            set { this["Sensor3MC0"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Sensor3MC1
        {
            get { return ((double)(this["Sensor3MC1"])); }
            set { this["Sensor3MC1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double Sensor3MC2
        {
            get { return ((double)(this["Sensor3MC2"])); }
            set { this["Sensor3MC2"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Sensor3MC3
        {
            get { return ((double)(this["Sensor3MC3"])); }
            set { this["Sensor3MC3"] = value; }
        }

        /// <summary>
        /// The AC group starts here. All twelve AC values, Sensor1AC0 through Sensor3AC3, default
        /// to 0, so until one is stored each reads back as 0.0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Sensor1AC0
        {
            get { return ((double)(this["Sensor1AC0"])); }
            set { this["Sensor1AC0"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Sensor1AC1
        {
            get { return ((double)(this["Sensor1AC1"])); }
            set { this["Sensor1AC1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Sensor1AC2
        {
            get { return ((double)(this["Sensor1AC2"])); }
            set { this["Sensor1AC2"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Sensor1AC3
        {
            get { return ((double)(this["Sensor1AC3"])); }
            set { this["Sensor1AC3"] = value; }
        }

        /// <summary>
        /// Sensor 2's AC keys mirror sensor 1's, differing only in the prefix.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Sensor2AC0
        {
            get { return ((double)(this["Sensor2AC0"])); }
            set { this["Sensor2AC0"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Sensor2AC1
        {
            get { return ((double)(this["Sensor2AC1"])); }
            set { this["Sensor2AC1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Sensor2AC2
        {
            get { return ((double)(this["Sensor2AC2"])); }
            set { this["Sensor2AC2"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Sensor2AC3
        {
            get { return ((double)(this["Sensor2AC3"])); }
            set { this["Sensor2AC3"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Sensor3AC0
        {
            get { return ((double)(this["Sensor3AC0"])); }
            set { this["Sensor3AC0"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Sensor3AC1
        {
            get { return ((double)(this["Sensor3AC1"])); }
            set { this["Sensor3AC1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Sensor3AC2
        {
            get { return ((double)(this["Sensor3AC2"])); }
            set { this["Sensor3AC2"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Sensor3AC3
        {
            // This is the last AC value. Three sensors, four indices and two groups give 3 × 4 × 2
            // = 24 numeric sensor settings in all.
            get { return ((double)(this["Sensor3AC3"])); }
            set { this["Sensor3AC3"] = value; }
        }

        /// <summary>
        /// Returns the attribute text until a different string has been set, whether in this
        /// session or saved earlier.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Default Operator Name")]
        public string BalancerOperatorName
        {
            get { return ((string)(this["BalancerOperatorName"])); }
            set { this["BalancerOperatorName"] = value; }
        }

        /// <summary>
        /// Defaults to 0, and the setter does no range check.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double MaxPartRadius
        {
            get { return ((double)(this["MaxPartRadius"])); }
            set { this["MaxPartRadius"] = value; }
        }

        /// <summary>
        /// The left and right known masses share the default 0.035, and both known angles default
        /// to 0. Each setter accepts any double.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.035")]
        public double LeftKnownMass
        {
            get { return ((double)(this["LeftKnownMass"])); }
            set { this["LeftKnownMass"] = value; }
        }

        /// <summary>
        /// Stored as a plain double; the setter applies no normalization to the angle.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double LeftKnownAngle
        {
            get { return ((double)(this["LeftKnownAngle"])); }
            set { this["LeftKnownAngle"] = value; }
        }

        /// <summary>
        /// Mirrors the left pair under Right keys, with the same defaults.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.035")]
        public double RightKnownMass
        {
            get { return ((double)(this["RightKnownMass"])); }
            set { this["RightKnownMass"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double RightKnownAngle
        {
            get { return ((double)(this["RightKnownAngle"])); }
            set { this["RightKnownAngle"] = value; }
        }

        /// <summary>
        /// Kept as a plain string; this class does not parse or check its format.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("tcp://127.0.0.1:55555")]
        public string DAQEndpoint
        {
            get { return ((string)(this["DAQEndpoint"])); }
            set { this["DAQEndpoint"] = value; }
        }

        /// <summary>
        /// The real controller's driver program that -l DAQDriver starts, beside Balancer.exe
        /// unless a full path is given.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DAQDriver.exe")]
        public string DAQDriverProcessPath
        {
            get { return ((string)(this["DAQDriverProcessPath"])); }
            set { this["DAQDriverProcessPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DAQConsoleServer.exe")]
        public string DAQProcessPath
        {
            // Like DAQDriverProcessPath, its default is a bare file name with no directory part.
            get { return ((string)(this["DAQProcessPath"])); }
            set { this["DAQProcessPath"] = value; }
        }
    }
}
