using System;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// A message with a link under it; clicking the link calls LinkCallback (e.g. to open a help
    /// topic with ShowHelp).
    /// </summary>
    internal partial class FrmMessageWithLink : FrmMessageBase
    {
        private readonly LinkLabel m_lnkLink = new LinkLabel { AutoSize = true };

        internal event Action LinkCallback;

        internal FrmMessageWithLink()
        {
            panExtra.Controls.Add(m_lnkLink);
            m_lnkLink.LinkClicked += (sender, e) => LinkCallback?.Invoke();
        }

        internal string LinkText
        {
            get { return m_lnkLink.Text; }
            set { m_lnkLink.Text = value; }
        }

        /// <summary>
        /// Opens the program's help at the topic.
        /// </summary>
        internal void ShowHelp(int helpID)
        {
            Trace.LogEnter("FrmMessageWithLink", "ShowHelp", "{0}", helpID);
            Help.I.ShowHelp(this, helpID);
        }
    }
}
