using Zentevik.GALNENIA.SpeechExec.UICommon.Controls.Treenodes;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.FolderTree.Treenodes
{
    /// <summary>
    /// The top node of the cloud service's folders (its text names the account). It groups them and
    /// cannot be selected.
    /// </summary>
    internal partial class SELiveFoldersTopNode : TreeNodeBase
    {
        internal const string NodeKey = "SELIVE_FOLDERS_TOP";

        internal SELiveFoldersTopNode(string text) : base(NodeKey, text)
        {
        }
    }
}
