using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// A yes/no question that answers itself: it counts the seconds down under the question and
    /// closes with the default answer when they have run out.
    /// </summary>
    public partial class FrmAskQuestion : FrmMessageBase
    {
        private readonly Label m_lblCountDown = new Label { AutoSize = true };
        private readonly Timer m_timer = new Timer { Interval = 1000 };
        private int m_secondsLeft;
        private DialogResult m_defaultResult;
        private string m_countDownFormat;

        public FrmAskQuestion()
        {
            MessageBoxButtons = MessageBoxButtons.YesNo;
            StartPosition = FormStartPosition.CenterScreen;
            panExtra.Controls.Add(m_lblCountDown);
            m_timer.Tick += timer_Tick;
        }

        /// <summary>
        /// Asks the question; after the seconds it is answered with defaultResult. The count-down
        /// text is countDownFormat with the seconds left as {0}.
        /// </summary>
        public static DialogResult showDialog(string title, string message, Icon icon, int seconds, DialogResult defaultResult, string countDownFormat)
        {
            using (FrmAskQuestion frm = new FrmAskQuestion())
            {
                frm.Title = title;
                frm.Message = message;
                frm.Icon = icon;
                frm.m_secondsLeft = seconds;
                frm.m_defaultResult = defaultResult;
                frm.m_countDownFormat = countDownFormat;
                frm.showCountDown();
                return frm.ShowDialog();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            m_timer.Start();
            base.OnShown(e);
        }

        private void showCountDown()
        {
            m_lblCountDown.Text = string.Format(m_countDownFormat, m_secondsLeft);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (--m_secondsLeft > 0)
            {
                showCountDown();
                return;
            }
            m_timer.Stop();
            DialogResult = m_defaultResult;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
