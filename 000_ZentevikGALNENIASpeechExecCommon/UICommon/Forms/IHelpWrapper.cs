using System.Windows.Forms;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// The program's help as a window opens it (its HelpWrapperObject): at the topic of a help ID,
    /// or at the contents.
    /// </summary>
    public partial interface IHelpWrapper
    {
        void ShowHelp(Control parent, int helpID);

        void ShowContents(Control parent);
    }
}
