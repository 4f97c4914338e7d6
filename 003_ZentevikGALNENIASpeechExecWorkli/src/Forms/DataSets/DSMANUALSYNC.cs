using System.Data;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms.DataSets
{
    /// <summary>
    /// The dictations of the local work folder whose folder the user chooses in the manual
    /// synchronization: sound file, author, state, and the folder it goes to (preset, or empty).
    /// </summary>
    internal partial class DSMANUALSYNC : DataSet
    {
        internal DSMANUALSYNC()
        {
            DataSetName = "DSMANUALSYNC";
            SYNCFILES = new DataTable("SYNCFILES");
            SYNCFILES.Columns.Add("FILENAME", typeof(string));
            SYNCFILES.Columns.Add("AUTHOR", typeof(string));
            SYNCFILES.Columns.Add("STATE", typeof(string));
            SYNCFILES.Columns.Add("TARGETFOLDER", typeof(string));
            Tables.Add(SYNCFILES);
        }

        internal DataTable SYNCFILES { get; private set; }

        internal void AddFileToSynchronizeManually(IDictationProperty dictProp, string sTargetFolder)
        {
            SYNCFILES.Rows.Add(dictProp.DictationFileName, dictProp.Author, DictContWrapper.getEnumText("Status", (int)dictProp.State), sTargetFolder);
        }
    }
}
