using Zentevik.GALNENIA.SpeechExec.UICommon.Controls.Treenodes;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes
{
    /// <summary>
    /// The top node of the worklist's folders on this computer. It groups them and cannot be selected.
    /// </summary>
    internal partial class LocalFoldersTopNode : TreeNodeBase
    {
        internal const string NodeKey = "LOCAL_FOLDERS_TOP";

        internal LocalFoldersTopNode(string text) : base(NodeKey, text)
        {
        }
    }
}
