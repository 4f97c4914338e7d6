using System.Windows.Forms;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// A message with a check box under it, e.g. "Do not show this warning again"; an empty
    /// CheckBoxText leaves the check box out.
    /// </summary>
    public partial class FrmMessageWithDisableChk : FrmMessageBase
    {
        private readonly CheckBox m_chkDisable = new CheckBox { AutoSize = true, Visible = false };

        public FrmMessageWithDisableChk()
        {
            panExtra.Controls.Add(m_chkDisable);
        }

        public string CheckBoxText
        {
            get { return m_chkDisable.Text; }
            set
            {
                m_chkDisable.Text = value;
                m_chkDisable.Visible = !string.IsNullOrEmpty(value);
            }
        }

        public bool CheckBoxChecked
        {
            get { return m_chkDisable.Checked; }
        }
    }
}
