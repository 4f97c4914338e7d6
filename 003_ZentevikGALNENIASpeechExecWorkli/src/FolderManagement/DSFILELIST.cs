/*
 * Holds the dictations of a folder as a typed DataSet with a single DICTATION table keyed by
 * FILESPEC. The table has four fixed columns plus one per entry of
 * DictationPropertyDictionary.All, and columnType chooses each column's type.
 * AddOrUpdateDICTATIONRow takes the sound file name from the dictation's XML file name and finds
 * or creates the row for it. It fills the row through setProperties and adds the row to the table
 * only when it is new. setProperties writes the file name, the lock state and the upload state,
 * then converts each property through columnValue, storing DBNull when there is no value.
 * setUploadState can also be called alone to refresh just the upload column.
 */
using System;
using System.Data;
using System.IO;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.DictionaryProperties;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.UploadQueue;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement
{
    /// <summary>
    /// The dictations of a folder, one DICTATION row each: its sound file (FILESPEC, the key), the
    /// file name shown, whether it is locked, its upload state to the cloud service, and a column per
    /// known dictation property (by the property's ID). Enum properties hold their display text,
    /// the length is a time span.
    /// </summary>
    internal partial class DSFILELIST : DataSet
    {
        internal DSFILELIST()
        {
            DataSetName = "DSFILELIST";
            // The table exists from construction, so DICTATION is never null.
            DICTATION = new DICTATIONDataTable();
            Tables.Add(DICTATION);
        }

        internal DICTATIONDataTable DICTATION { get; }

        internal partial class DICTATIONDataTable : DataTable
        {
            internal const string FILESPEC = "FILESPEC";
            internal const string WL_FILENAME = "WL_FILENAME";
            internal const string LOCKED = "LOCKED";
            internal const string WL_WEBDRIVE_UPLOAD_STATE = "WL_WEBDRIVE_UPLOAD_STATE";
            internal const string DictationLength = "DictationLength";
            internal const string Priority = "Priority";

            internal DICTATIONDataTable() : base("DICTATION")
            {
                Columns.Add(FILESPEC, typeof(string));
                Columns.Add(WL_FILENAME, typeof(string));
                Columns.Add(LOCKED, typeof(bool));
                Columns.Add(WL_WEBDRIVE_UPLOAD_STATE, typeof(string));

                foreach (IDictationPropertyInformation info in DictationPropertyDictionary.All)
                {
                    // The lock is the LOCKED column already (column names do not tell case apart).
                    if (!Columns.Contains(info.PropertyIdentifier))
                    {
                        // Each property column gets the type chosen by columnType.
                        Columns.Add(info.PropertyIdentifier, columnType(info));
                    }
                }

                // The key lets Rows.Find look rows up by FILESPEC and rejects a second row for the
                // same file.
                PrimaryKey = new DataColumn[] { Columns[FILESPEC] };
            }

            private static Type columnType(IDictationPropertyInformation info)
            {
                // The length is checked before the basic type, so it is always a TimeSpan;
                // columnValue converts its milliseconds to match.
                if (info.PropertyIdentifier == DictationLength)
                    return typeof(TimeSpan);

                switch (info.Type)
                {
                    case enBasicTypes.eLong: return typeof(int);
                    case enBasicTypes.eBool: return typeof(bool);
                    case enBasicTypes.eDateTime: return typeof(DateTime);
                    // Types not listed here, eShort among them, become text; columnValue stores
                    // eShort values as their enum display text.
                    default: return typeof(string);
                }
            }

            /// <summary>
            /// Together with NewRowFromBuilder, this makes the table create DICTATIONRow objects,
            /// so the casts in FindByFILESPEC and AddOrUpdateDICTATIONRow hold.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(DICTATIONRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DICTATIONRow(builder);
            }

            internal DICTATIONRow FindByFILESPEC(string fileSpec)
            {
                // Gives null when no row has that file, which AddOrUpdateDICTATIONRow treats as a
                // new dictation.
                return (DICTATIONRow)Rows.Find(fileSpec);
            }

            /// <summary>Adds the dictation's row, or brings its row up to date.</summary>
            internal DICTATIONRow AddOrUpdateDICTATIONRow(IDictationProperty dictation)
            {
                // Rows are keyed by the sound file, not by the XML file that holds the properties.
                string fileSpec = DictationProperty.GetSoundFileName(dictation.XMLFileName);
                DICTATIONRow row = FindByFILESPEC(fileSpec);
                bool isNew = (row == null);

                if (isNew)
                {
                    row = (DICTATIONRow)NewRow();
                    // FILESPEC must be set before setProperties, because the file name and upload
                    // state are derived from it.
                    row.FILESPEC = fileSpec;
                }

                row.setProperties(dictation);

                if (isNew)
                {
                    // A new row joins the table only once all its values are set; an existing row
                    // is changed in place.
                    Rows.Add(row);
                }

                return row;
            }
        }

        internal partial class DICTATIONRow : DataRow
        {
            internal DICTATIONRow(DataRowBuilder builder) : base(builder)
            {
            }

            internal string FILESPEC
            {
                get { return (string)this[DICTATIONDataTable.FILESPEC]; }
                set { this[DICTATIONDataTable.FILESPEC] = value; }
            }

            internal bool LOCKED
            {
                get { return (bool)this[DICTATIONDataTable.LOCKED]; }
            }

            internal TimeSpan DictationLength
            {
                // An empty length reads as TimeSpan.Zero.
                get { return IsNull(DICTATIONDataTable.DictationLength) ? TimeSpan.Zero : (TimeSpan)this[DICTATIONDataTable.DictationLength]; }
            }

            internal int Priority
            {
                // An empty priority reads as 0.
                get { return IsNull(DICTATIONDataTable.Priority) ? 0 : (int)this[DICTATIONDataTable.Priority]; }
            }

            internal void setProperties(IDictationProperty dictation)
            {
                this[DICTATIONDataTable.WL_FILENAME] = Path.GetFileName(FILESPEC);
                this[DICTATIONDataTable.LOCKED] = dictation.Locked;
                setUploadState();

                foreach (IDictationPropertyInformation info in DictationPropertyDictionary.All)
                {
                    // Skips any property whose ID equals LOCKED ignoring case, as well as any
                    // property without a column.
                    if (string.Equals(info.PropertyIdentifier, DICTATIONDataTable.LOCKED, StringComparison.OrdinalIgnoreCase) || !Table.Columns.Contains(info.PropertyIdentifier))
                        continue;

                    object value = null;
                    dictation.GetCustomProperty(info.PropertyIdentifier, ref value);
                    // A missing value is stored as DBNull rather than null.
                    this[info.PropertyIdentifier] = columnValue(info, value) ?? DBNull.Value;
                }
            }

            /// <summary>Takes the dictation's state in the upload queue (none when it is not in it).</summary>
            internal void setUploadState()
            {
                // A file that is not in the queue gets DBNull.
                object state = (object)WebDriveQueueUploader.I.GetStateText(FILESPEC) ?? DBNull.Value;
                // Writing only when the state differs leaves unchanged rows untouched when every
                // row is refreshed.
                if (!Equals(this[DICTATIONDataTable.WL_WEBDRIVE_UPLOAD_STATE], state))
                    this[DICTATIONDataTable.WL_WEBDRIVE_UPLOAD_STATE] = state;
            }

            private static object columnValue(IDictationPropertyInformation info, object value)
            {
                if (value == null)
                    return null;

                if (info.PropertyIdentifier == DICTATIONDataTable.DictationLength)
                    return TimeSpan.FromMilliseconds(Convert.ToDouble(value));

                if (info.Type == enBasicTypes.eShort)
                    return DictContWrapper.getEnumText(info.PropertyIdentifier, Convert.ToInt32(value));

                return DictationPropertyDictionary.ConvertValue(info.PropertyIdentifier, value);
            }
        }
    }
}
