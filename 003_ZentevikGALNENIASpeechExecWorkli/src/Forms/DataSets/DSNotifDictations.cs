/*
 * Builds the table of the new-dictation notification in code. The constructor creates one
 * DataTable named Dictations, with columns for author, creation time, audio length, file path and
 * priority, and adds it to the set. The columns' typed properties are set once, while the table is
 * built.
 */
using System;
using System.Data;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms.DataSets
{
    /// <summary>
    /// The dictations listed in the new-dictation notification.
    /// </summary>
    public partial class DSNotifDictations : DataSet
    {
        public DSNotifDictations()
        {
            DataSetName = "DSNotifDictations";
            Dictations = new DictationsDataTable();
            Tables.Add(Dictations);
        }

        public DictationsDataTable Dictations { get; private set; }

        public partial class DictationsDataTable : DataTable
        {
            public DictationsDataTable() : base("Dictations")
            {
                AuthorColumn = Columns.Add("Author", typeof(string));
                CreatedColumn = Columns.Add("Created", typeof(DateTime));
                AudioLengthColumn = Columns.Add("AudioLength", typeof(TimeSpan));
                // FilePath gets no column property, so callers reach it by the name "FilePath".
                Columns.Add("FilePath", typeof(string));
                IsPriorityColumn = Columns.Add("IsPriority", typeof(bool));
            }

            public DataColumn AuthorColumn { get; private set; }

            public DataColumn CreatedColumn { get; private set; }

            public DataColumn AudioLengthColumn { get; private set; }

            public DataColumn IsPriorityColumn { get; private set; }
        }
    }
}
