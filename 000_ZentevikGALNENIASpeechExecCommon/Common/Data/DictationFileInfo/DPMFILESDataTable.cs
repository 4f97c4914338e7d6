using System;
using System.Data;

namespace Zentevik.GALNENIA.SpeechExec.Common.Data.DictationFileInfo
{
    /// <summary>
    /// A list of dictations on a pocket device: one row per dictation with its file, creation
    /// time, length and whether it is encrypted.
    /// </summary>
    [Serializable]
    public partial class DPMFILESDataTable : DataTable
    {
        public DPMFILESDataTable() : base("DPMFILES")
        {
            Columns.Add("DPMDL_FILENAME", typeof(string));
            Columns.Add("DPMDL_FILESPEC", typeof(string));
            Columns.Add("DPMDL_CREATIONDATETIME", typeof(DateTime));
            Columns.Add("DPMDL_DICTLENGTH", typeof(TimeSpan));
            Columns.Add("DPMDL_ISENCRYPTED", typeof(bool));
        }

        public DPMFILESRow NewDPMFILESRow()
        {
            return (DPMFILESRow)NewRow();
        }

        public void AddDPMFILESRow(DPMFILESRow row)
        {
            Rows.Add(row);
        }

        protected override Type GetRowType()
        {
            return typeof(DPMFILESRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new DPMFILESRow(builder);
        }
    }

    public partial class DPMFILESRow : DataRow
    {
        internal DPMFILESRow(DataRowBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// The file name without its folder.
        /// </summary>
        public string DPMDL_FILENAME
        {
            get { return (string)this["DPMDL_FILENAME"]; }
            set { this["DPMDL_FILENAME"] = value; }
        }

        /// <summary>
        /// The full path of the file on the device's drive.
        /// </summary>
        public string DPMDL_FILESPEC
        {
            get { return (string)this["DPMDL_FILESPEC"]; }
            set { this["DPMDL_FILESPEC"] = value; }
        }

        public DateTime DPMDL_CREATIONDATETIME
        {
            get { return (DateTime)this["DPMDL_CREATIONDATETIME"]; }
            set { this["DPMDL_CREATIONDATETIME"] = value; }
        }

        public TimeSpan DPMDL_DICTLENGTH
        {
            get { return (TimeSpan)this["DPMDL_DICTLENGTH"]; }
            set { this["DPMDL_DICTLENGTH"] = value; }
        }

        public bool DPMDL_ISENCRYPTED
        {
            get { return (bool)this["DPMDL_ISENCRYPTED"]; }
            set { this["DPMDL_ISENCRYPTED"] = value; }
        }
    }
}
