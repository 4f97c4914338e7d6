/*
 * Builds the client settings DataSet by hand from three typed tables that share one generic table
 * and row base. Each table's constructor passes its columns as name/type pairs and its primary
 * key. The base has DataTable create the table's own row type, so NewRow, Find and Copy give typed
 * rows. Rows read a column by name through Get, which turns DBNull into the type's default, and
 * write through Set, which turns null into DBNull.
 */
using System;
using System.Data;

namespace SpExec.WebDrive.Client.Activation.ClientSettings
{
    /// <summary>
    /// The cloud client's settings, as a DataSet the host keeps: APPSETTINGS holds one text value
    /// per setting id, FOLDERS the local folders shown among the cloud folders (the todo folder),
    /// LIVEFOLDERS the cloud folders of the accounts with their visibility. Each row carries a
    /// SettingVersion that changes when the row does.
    /// </summary>
    public partial class DSAPPSETTINGS : DataSet
    {
        public DSAPPSETTINGS()
        {
            DataSetName = "DSAPPSETTINGS";
            // The table names given in the table constructors are the names the typed properties
            // below look up; a table missing under its name makes its property return null.
            Tables.Add(new APPSETTINGSDataTable());
            Tables.Add(new FOLDERSDataTable());
            Tables.Add(new LIVEFOLDERSDataTable());
        }

        public APPSETTINGSDataTable APPSETTINGS => (APPSETTINGSDataTable)Tables["APPSETTINGS"];

        public FOLDERSDataTable FOLDERS => (FOLDERSDataTable)Tables["FOLDERS"];

        public LIVEFOLDERSDataTable LIVEFOLDERS => (LIVEFOLDERSDataTable)Tables["LIVEFOLDERS"];

        /// <summary>
        /// A table of typed rows. Columns are found by name, so that the copies DataSet.Copy makes
        /// work alike.
        /// </summary>
        public abstract partial class SettingsDataTable<TRow> : TypedTableBase<TRow> where TRow : SettingsRow
        {
            /// <summary>
            /// columnNamesAndTypes alternates name and type; for example ("ID", typeof(string),
            /// "Value", typeof(string)) adds two string columns.
            /// </summary>
            protected SettingsDataTable(string tableName, string[] keyColumns, params object[] columnNamesAndTypes)
            {
                TableName = tableName;
                for (int i = 0; i < columnNamesAndTypes.Length; i += 2)
                    Columns.Add((string)columnNamesAndTypes[i], (Type)columnNamesAndTypes[i + 1]);
                // Comes after the columns are added, since Columns[name] only finds existing
                // columns. The Find methods rely on this key, as Rows.Find throws
                // MissingPrimaryKeyException on a table without one.
                PrimaryKey = Array.ConvertAll(keyColumns, name => Columns[name]);
            }

            /// <summary>
            /// Typed access by position in Rows.
            /// </summary>
            public TRow this[int index] => (TRow)Rows[index];

            /// <summary>
            /// Rows.Add checks the primary key, so a row with a key already in the table throws
            /// ConstraintException and is not added.
            /// </summary>
            protected TRow Add(TRow row)
            {
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Copy and Clone call this for the new table. Creating the concrete type keeps the
            /// typed tables typed in copies, so each derived table needs a public parameterless
            /// constructor.
            /// </summary>
            protected override DataTable CreateInstance() => (DataTable)Activator.CreateInstance(GetType());

            protected override Type GetRowType() => typeof(TRow);

            /// <summary>
            /// Every row built for the table, whether by NewRow or by a copy, is a TRow, so each
            /// row type needs a public constructor that takes a DataRowBuilder.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => (DataRow)Activator.CreateInstance(typeof(TRow), builder);
        }

        /// <summary>A row whose empty (DBNull) values read as the type's default.</summary>
        public abstract partial class SettingsRow : DataRow
        {
            protected SettingsRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// A DBNull column gives default(T): null for a string, false for a bool, 0 for an int,
            /// Guid.Empty for a Guid. Any other value is unboxed, so T must match the column's type
            /// exactly.
            /// </summary>
            protected T Get<T>(string column) => IsNull(column) ? default(T) : (T)this[column];

            /// <summary>
            /// Null is stored as DBNull, so Get reads it back as default(T).
            /// </summary>
            protected void Set(string column, object value) => this[column] = value ?? DBNull.Value;

            public string SettingVersion
            {
                // Null until it is set.
                get => Get<string>("SettingVersion");
                set => Set("SettingVersion", value);
            }
        }

        public partial class APPSETTINGSDataTable : SettingsDataTable<APPSETTINGSRow>
        {
            /// <summary>
            /// Keyed by ID, so at most one row per setting; Add refuses a second row with the same
            /// ID.
            /// </summary>
            public APPSETTINGSDataTable()
                : base("APPSETTINGS", new[] { "ID" }, "ID", typeof(string), "Value", typeof(string), "SettingVersion", typeof(string))
            {
            }

            /// <summary>
            /// Null when no row has the id.
            /// </summary>
            public APPSETTINGSRow FindByID(string id) => (APPSETTINGSRow)Rows.Find(id);

            public APPSETTINGSRow AddAPPSETTINGSRow(string settingVersion, string id, string value)
            {
                // NewRow creates a detached APPSETTINGSRow through NewRowFromBuilder; the row
                // joins the table only at Add, after its values are set.
                var row = (APPSETTINGSRow)NewRow();
                row.SettingVersion = settingVersion;
                row.ID = id;
                row.Value = value;
                return Add(row);
            }
        }

        public partial class APPSETTINGSRow : SettingsRow
        {
            public APPSETTINGSRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string ID { get => Get<string>("ID"); set => Set("ID", value); }

            public string Value { get => Get<string>("Value"); set => Set("Value", value); }
        }

        public partial class FOLDERSDataTable : SettingsDataTable<FOLDERSRow>
        {
            /// <summary>
            /// Keyed by ID. A flag column left DBNull reads as false.
            /// </summary>
            public FOLDERSDataTable()
                : base("FOLDERS", new[] { "ID" }, "ID", typeof(string), "FolderType", typeof(string), "FriendlyName", typeof(string),
                      "IsVisible", typeof(bool), "IsSubfoldersVisible", typeof(bool), "IsSubDictationsVisible", typeof(bool), "SettingVersion", typeof(string))
            {
            }

            public FOLDERSRow FindByID(string id) => (FOLDERSRow)Rows.Find(id);

            /// <summary>
            /// settingVersion comes before id, as in AddAPPSETTINGSRow.
            /// </summary>
            public FOLDERSRow AddFOLDERSRow(string settingVersion, string id, string folderType, string friendlyName,
                bool isVisible, bool isSubfoldersVisible, bool isSubDictationsVisible)
            {
                var row = (FOLDERSRow)NewRow();
                row.SettingVersion = settingVersion;
                row.ID = id;
                row.FolderType = folderType;
                row.FriendlyName = friendlyName;
                row.IsVisible = isVisible;
                row.IsSubfoldersVisible = isSubfoldersVisible;
                row.IsSubDictationsVisible = isSubDictationsVisible;
                return Add(row);
            }
        }

        /// <summary>A local folder; FolderType is a WebDriveFolderTypes name.</summary>
        public partial class FOLDERSRow : SettingsRow
        {
            public FOLDERSRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string ID { get => Get<string>("ID"); set => Set("ID", value); }

            public string FolderType { get => Get<string>("FolderType"); set => Set("FolderType", value); }

            public string FriendlyName { get => Get<string>("FriendlyName"); set => Set("FriendlyName", value); }

            public bool IsVisible { get => Get<bool>("IsVisible"); set => Set("IsVisible", value); }

            public bool IsSubfoldersVisible { get => Get<bool>("IsSubfoldersVisible"); set => Set("IsSubfoldersVisible", value); }

            public bool IsSubDictationsVisible { get => Get<bool>("IsSubDictationsVisible"); set => Set("IsSubDictationsVisible", value); }
        }

        public partial class LIVEFOLDERSDataTable : SettingsDataTable<LIVEFOLDERSRow>
        {
            /// <summary>
            /// FolderGuid is the first column but not part of the key. A row is found by
            /// SubscriptionID and FolderID together, so the same FolderID may have one row under
            /// each account.
            /// </summary>
            public LIVEFOLDERSDataTable()
                : base("LIVEFOLDERS", new[] { "SubscriptionID", "FolderID" }, "FolderGuid", typeof(string), "SubscriptionID", typeof(int), "FolderID", typeof(Guid),
                      "IsOwnedByCurrentUser", typeof(bool), "FolderTypeForCurrentUser", typeof(int), "FolderTypeForOtherOwner", typeof(int), "OtherOwnerText", typeof(string),
                      "IsVisible", typeof(bool), "IsSubfoldersVisible", typeof(bool), "IsSubDictationsVisible", typeof(bool), "SettingVersion", typeof(string))
            {
            }

            /// <summary>
            /// The key values are given in the key's order: SubscriptionID, then FolderID.
            /// </summary>
            public LIVEFOLDERSRow FindBySubscriptionIDFolderID(int subscriptionID, Guid folderID) => (LIVEFOLDERSRow)Rows.Find(new object[] { subscriptionID, folderID });

            /// <summary>
            /// The row stays detached until AddLIVEFOLDERSRow adds it, so it can be filled first.
            /// </summary>
            public LIVEFOLDERSRow NewLIVEFOLDERSRow() => (LIVEFOLDERSRow)NewRow();

            public void AddLIVEFOLDERSRow(LIVEFOLDERSRow row) => Add(row);

            public LIVEFOLDERSRow AddLIVEFOLDERSRow(string folderGuid, int subscriptionID, Guid folderID, bool isOwnedByCurrentUser, int folderTypeForCurrentUser,
                int folderTypeForOtherOwner, string otherOwnerText, bool isVisible, bool isSubfoldersVisible, bool isSubDictationsVisible)
            {
                var row = NewLIVEFOLDERSRow();
                // The values follow the constructor's column order, and each must match its
                // column's type. A null otherOwnerText is stored as DBNull. The last value,
                // SettingVersion, starts as DBNull, so it reads null until set.
                row.ItemArray = new object[] { folderGuid, subscriptionID, folderID, isOwnedByCurrentUser, folderTypeForCurrentUser, folderTypeForOtherOwner,
                    (object)otherOwnerText ?? DBNull.Value, isVisible, isSubfoldersVisible, isSubDictationsVisible, DBNull.Value };
                return Add(row);
            }

            /// <summary>
            /// Rows.Remove takes the row out of the table at once, with no deleted row left behind.
            /// </summary>
            public void RemoveLIVEFOLDERSRow(LIVEFOLDERSRow row) => Rows.Remove(row);
        }

        /// <summary>
        /// A cloud folder of an account. FolderTypeForCurrentUser and FolderTypeForOtherOwner are
        /// WebDriveFolderTypes values; OtherOwnerText names the other owner of a shared folder.
        /// </summary>
        public partial class LIVEFOLDERSRow : SettingsRow
        {
            public LIVEFOLDERSRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int SubscriptionID { get => Get<int>("SubscriptionID"); set => Set("SubscriptionID", value); }

            public Guid FolderID { get => Get<Guid>("FolderID"); set => Set("FolderID", value); }

            public bool IsOwnedByCurrentUser { get => Get<bool>("IsOwnedByCurrentUser"); set => Set("IsOwnedByCurrentUser", value); }

            public int FolderTypeForCurrentUser { get => Get<int>("FolderTypeForCurrentUser"); set => Set("FolderTypeForCurrentUser", value); }

            public int FolderTypeForOtherOwner { get => Get<int>("FolderTypeForOtherOwner"); set => Set("FolderTypeForOtherOwner", value); }

            public string OtherOwnerText { get => Get<string>("OtherOwnerText"); set => Set("OtherOwnerText", value); }

            /// <summary>
            /// Set stores null as DBNull, so this is true exactly when OtherOwnerText reads null.
            /// </summary>
            public bool IsOtherOwnerTextNull() => IsNull("OtherOwnerText");

            public bool IsVisible { get => Get<bool>("IsVisible"); set => Set("IsVisible", value); }

            public bool IsSubfoldersVisible { get => Get<bool>("IsSubfoldersVisible"); set => Set("IsSubfoldersVisible", value); }

            public bool IsSubDictationsVisible { get => Get<bool>("IsSubDictationsVisible"); set => Set("IsSubDictationsVisible", value); }
        }
    }
}
