using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SpeechExec.Core.UI.WinForms.Forms;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// Base of the program's dialogs. A dialog opened again in the same session gets, on its first
    /// paint, the size it had when it was last closed, unless RestoreSizeInFirstPaint is off.
    /// </summary>
    public partial class FrmBase : FrmCoreBase
    {
        private static readonly Dictionary<string, Size> s_closedSizes = new Dictionary<string, Size>();
        private bool m_painted;

        public bool RestoreSizeInFirstPaint { get; set; } = true;

        protected override void OnPaint(PaintEventArgs e)
        {
            Size closedSize;
            if (!m_painted && RestoreSizeInFirstPaint && s_closedSizes.TryGetValue(Name, out closedSize))
            {
                Size = closedSize;
            }
            bool firstPaint = !m_painted;
            m_painted = true;
            base.OnPaint(e);
            if (firstPaint)
                OnFirstPaint(e);
        }

        /// <summary>
        /// Runs once, after the window has been painted for the first time.
        /// </summary>
        protected virtual void OnFirstPaint(PaintEventArgs e)
        {
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            s_closedSizes[Name] = Size;
            base.OnFormClosed(e);
        }
    }
}
