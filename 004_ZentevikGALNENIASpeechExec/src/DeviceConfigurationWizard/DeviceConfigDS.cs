/*
 * Holds device configuration data in memory as three tables joined on a string ConfigurationId
 * column. Device rows are keyed by their integer LFH, DeviceConfiguration rows carry boolean and
 * integer settings, and ButtonConfiguration rows pair a button name with an event name and a
 * barcode flag. The constructor builds the tables and links each device to its child rows by
 * matching ConfigurationId values. A generic base table adds the shared key column, default values
 * for the setting columns, and creation of the typed row classes. Callers look up a device with
 * FindByLFH and read its rows through the typed getters, which cast the stored values directly.
 */
namespace Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Typed DataSet of the factory configuration of the devices (DeviceConfiguration.config):
    /// each device model (LFH number) names a configuration, which has one DeviceConfiguration row
    /// with the general settings and a ButtonConfiguration row per button. Columns missing from the
    /// file read as false or 0.
    /// </summary>
    public partial class DeviceConfigDS : DataSet
    {
        public DeviceConfigDS()
        {
            DataSetName = "DeviceConfigDS";
            Device = new DeviceDataTable();
            DeviceConfiguration = new DeviceConfigurationDataTable();
            ButtonConfiguration = new ButtonConfigurationDataTable();
            // The tables join the DataSet before the relations are added, because a DataSet
            // accepts only relations between its own tables.
            Tables.AddRange(new DataTable[] { Device, DeviceConfiguration, ButtonConfiguration });
            // Many devices share one configuration, so the relations create no constraints.
            Relations.Add(new DataRelation("Device_DeviceConfiguration", Device.Columns["ConfigurationId"], DeviceConfiguration.Columns["ConfigurationId"], false));
            // Both relations use the device's ConfigurationId as the parent column, so
            // GetChildRows returns every row of the child table whose ConfigurationId equals the
            // device's. With no constraints, a configuration row needs no matching device, and no
            // foreign key checks run.
            Relations.Add(new DataRelation("Device_ButtonConfiguration", Device.Columns["ConfigurationId"], ButtonConfiguration.Columns["ConfigurationId"], false));
        }

        /// <summary>
        /// These are set once in the constructor and are the same objects that sit in Tables.
        /// </summary>
        public DeviceDataTable Device { get; }
        public DeviceConfigurationDataTable DeviceConfiguration { get; }
        public ButtonConfigurationDataTable ButtonConfiguration { get; }

        /// <summary>
        /// A table whose rows are of type TRow.
        /// </summary>
        public abstract class TypedDataTable<TRow> : DataTable where TRow : DataRow
        {
            /// <summary>
            /// Every table gets ConfigurationId first, which is the column both relations join on.
            /// </summary>
            protected TypedDataTable(string tableName) : base(tableName)
            {
                Columns.Add("ConfigurationId", typeof(string));
            }

            /// <summary>
            /// Each named column gets the same type and default. A new row therefore holds the
            /// default rather than DBNull for any column it is not given, which the row getters
            /// rely on when they unbox. For example, AddColumns(typeof(int), 0, "LFH") adds one int
            /// column whose default is 0.
            /// </summary>
            protected void AddColumns(Type type, object defaultValue, params string[] columnNames)
            {
                foreach (string columnName in columnNames)
                {
                    Columns.Add(columnName, type).DefaultValue = defaultValue;
                }
            }

            /// <summary>
            /// This tells DataTable the concrete row class, so row arrays it builds are typed as
            /// TRow.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(TRow);
            }

            /// <summary>
            /// DataTable calls this for each row it creates, both through NewRow and while loading.
            /// The row constructors are internal, so the reflection lookup must include non-public
            /// instance constructors. A TRow without a constructor taking one DataRowBuilder makes
            /// this call throw.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return (TRow)Activator.CreateInstance(typeof(TRow), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { builder }, null);
            }
        }

        public partial class DeviceDataTable : TypedDataTable<DeviceRow>
        {
            /// <summary>
            /// The LFH default of 0 means a row added without an LFH gets key 0, and a second such
            /// row breaks the key's uniqueness.
            /// </summary>
            internal DeviceDataTable() : base("Device")
            {
                AddColumns(typeof(int), 0, "LFH");
                // The primary key makes each LFH unique, and Rows.Find needs a key to search by.
                PrimaryKey = new[] { Columns["LFH"] };
            }

            /// <summary>
            /// The device with this LFH number, or null.
            /// </summary>
            public DeviceRow FindByLFH(int lfh)
            {
                // Rows.Find returns null when no row has this key, and the cast passes null
                // through.
                return (DeviceRow)Rows.Find(lfh);
            }
        }

        public partial class DeviceConfigurationDataTable : TypedDataTable<DeviceConfigurationRow>
        {
            internal DeviceConfigurationDataTable() : base("DeviceConfiguration")
            {
                // The boolean settings default to false.
                AddColumns(typeof(bool), false, "EnableScrollWheel", "EnableScrollWheelVolumeControl", "EnableTrackball",
                    "EnableButtonClickSuppression", "StandardPowerMode", "LockDeviceSettings", "BarcodeScanModeHIDEvent",
                    "EnableDynamicCursor", "EnableHapticalWarning", "EnableAcousticWarning");
                // The integer settings default to 0.
                AddColumns(typeof(int), 0, "TrackballSpeed", "PickAndDropDelay", "SleepModeTime", "PowerOffTime",
                    "OORDisconnectTimeoutSec", "MicrophoneMotionControl");
            }
        }

        public partial class ButtonConfigurationDataTable : TypedDataTable<ButtonConfigurationRow>
        {
            internal ButtonConfigurationDataTable() : base("ButtonConfiguration")
            {
                // The button and event columns hold names as strings, and the barcode flag below
                // defaults to false.
                AddColumns(typeof(string), null, "ButtonId", "EventId");
                AddColumns(typeof(bool), false, "MapBarcode");
            }
        }

        public partial class DeviceRow : DataRow
        {
            /// <summary>
            /// NewRowFromBuilder reaches this constructor through reflection.
            /// </summary>
            internal DeviceRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int LFH
            {
                // This unboxes directly, so it relies on LFH never being DBNull.
                get { return (int)this["LFH"]; }
            }

            public DeviceConfigurationRow[] GetDeviceConfigurationRows()
            {
                // The cast succeeds because NewRowFromBuilder makes every row of that table a
                // DeviceConfigurationRow.
                return GetChildRows("Device_DeviceConfiguration").Cast<DeviceConfigurationRow>().ToArray();
            }

            public ButtonConfigurationRow[] GetButtonConfigurationRows()
            {
                // A device can have any number of button rows, including none, and the result is
                // then an empty array.
                return GetChildRows("Device_ButtonConfiguration").Cast<ButtonConfigurationRow>().ToArray();
            }
        }

        public partial class DeviceConfigurationRow : DataRow
        {
            /// <summary>
            /// NewRowFromBuilder reaches this constructor through reflection.
            /// </summary>
            internal DeviceConfigurationRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Each getter below unboxes the stored value, so it depends on the column defaults
            /// keeping DBNull out of these columns.
            /// </summary>
            public bool EnableScrollWheel { get { return (bool)this["EnableScrollWheel"]; } }
            public bool EnableScrollWheelVolumeControl { get { return (bool)this["EnableScrollWheelVolumeControl"]; } }
            public bool EnableTrackball { get { return (bool)this["EnableTrackball"]; } }
            public bool EnableButtonClickSuppression { get { return (bool)this["EnableButtonClickSuppression"]; } }
            public bool StandardPowerMode { get { return (bool)this["StandardPowerMode"]; } }
            public bool LockDeviceSettings { get { return (bool)this["LockDeviceSettings"]; } }
            public bool BarcodeScanModeHIDEvent { get { return (bool)this["BarcodeScanModeHIDEvent"]; } }
            public bool EnableDynamicCursor { get { return (bool)this["EnableDynamicCursor"]; } }
            public bool EnableHapticalWarning { get { return (bool)this["EnableHapticalWarning"]; } }
            public bool EnableAcousticWarning { get { return (bool)this["EnableAcousticWarning"]; } }
            /// <summary>
            /// The integer settings are passed on as stored, and this class enforces no range on
            /// them.
            /// </summary>
            public int TrackballSpeed { get { return (int)this["TrackballSpeed"]; } }
            public int PickAndDropDelay { get { return (int)this["PickAndDropDelay"]; } }
            public int SleepModeTime { get { return (int)this["SleepModeTime"]; } }
            public int PowerOffTime { get { return (int)this["PowerOffTime"]; } }
            public int OORDisconnectTimeoutSec { get { return (int)this["OORDisconnectTimeoutSec"]; } }
            public int MicrophoneMotionControl { get { return (int)this["MicrophoneMotionControl"]; } }
        }

        public partial class ButtonConfigurationRow : DataRow
        {
            /// <summary>
            /// NewRowFromBuilder reaches this constructor through reflection.
            /// </summary>
            internal ButtonConfigurationRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// A SpeechMikeButton name.
            /// </summary>
            public string ButtonId { get { return (string)this["ButtonId"]; } }

            /// <summary>
            /// A SpeechMikeConfigurationEvent name.
            /// </summary>
            public string EventId { get { return (string)this["EventId"]; } }

            /// <summary>
            /// Whether the button starts the barcode scanner.
            /// </summary>
            public bool MapBarcode { get { return (bool)this["MapBarcode"]; } }
        }
    }
}
