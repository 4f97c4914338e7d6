using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;

namespace Zentevik.GALNENIA.SpeechExec.Worklist
{
    /// <summary>
    /// The program's help: the help file SpeechExec.chm in the program's folder, opened at a topic
    /// (by its help ID) or at its contents. The help file is not part of this source.
    /// </summary>
    internal sealed partial class Help : IHelpWrapper
    {
        private static readonly Help s_instance = new Help();

        internal static Help I
        {
            get { return s_instance; }
        }

        internal string HelpFile
        {
            get { return Path.Combine(Application.StartupPath, "SpeechExec.chm"); }
        }

        public void ShowHelp(Control parent, int helpID)
        {
            Trace.LogEnter("Help", "ShowHelp", "{0}", helpID);
            System.Windows.Forms.Help.ShowHelp(parent, HelpFile, HelpNavigator.TopicId, helpID.ToString(CultureInfo.InvariantCulture));
        }

        public void ShowContents(Control parent)
        {
            Trace.LogEnter("Help", "ShowContents");
            System.Windows.Forms.Help.ShowHelp(parent, HelpFile, HelpNavigator.TableOfContents);
        }
    }
}
