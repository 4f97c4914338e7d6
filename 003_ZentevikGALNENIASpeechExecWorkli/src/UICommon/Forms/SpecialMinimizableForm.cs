using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.UICommon.UserSettings;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.Forms
{
    public delegate void DelControlEnumerate(Control c);

    /// <summary>
    /// A main window that can live in the notification area. Its icon is shown there while the
    /// window is loaded; a double click on it activates the window. When the window is minimized
    /// while m_bShowInTaskbarWhenMinimized is cleared, it hides into the notification area. The last
    /// state that was not minimized is kept in m_prevWindowState. Place and state are restored from
    /// the local preferences when the window loads and stored there when it closes.
    /// </summary>
    public partial class SpecialMinimizableForm : FrmBase
    {
        protected TrayIconWrapper m_trayIconWrapper = new TrayIconWrapper();
        protected FormWindowState m_prevWindowState = FormWindowState.Normal;
        protected bool m_bShowInTaskbarWhenMinimized = true;

        public SpecialMinimizableForm()
        {
            m_trayIconWrapper.IconDoubleClick += (s, e) => activateWindow();
        }

        protected override void OnLoad(EventArgs e)
        {
            if (LocalPreferencesManager.I.getStoredFormBounds(this) != null)
            {
                restoreSizeFromUserLocalPreferences();

                FormWindowState storedState = LocalPreferencesManager.I.getStoredFormState(this);

                if (storedState != FormWindowState.Minimized)
                {
                    WindowState = storedState;
                }
            }

            m_trayIconWrapper.Icon = Icon;
            m_trayIconWrapper.Text = Text;
            m_trayIconWrapper.Visible = true;

            base.OnLoad(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            m_trayIconWrapper.Text = Text;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if (WindowState == FormWindowState.Minimized)
            {
                if (!m_bShowInTaskbarWhenMinimized)
                {
                    ShowInTaskbar = false;
                    Visible = false;
                }
            }
            else
            {
                m_prevWindowState = WindowState;
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            if (!e.Cancel)
            {
                LocalPreferencesManager.I.storeFormPlacement(this);
            }
        }

        /// <summary>
        /// Puts the window at its stored normal bounds, if some are stored and they are on a screen.
        /// </summary>
        public virtual void restoreSizeFromUserLocalPreferences()
        {
            Rectangle? bounds = LocalPreferencesManager.I.getStoredFormBounds(this);

            if (bounds != null && Screen.AllScreens.Any(s => s.WorkingArea.IntersectsWith(bounds.Value)))
            {
                StartPosition = FormStartPosition.Manual;
                Bounds = bounds.Value;
            }
        }

        /// <summary>Shows the window in its last state that was not minimized and activates it.</summary>
        internal virtual void activateWindow()
        {
            ShowInTaskbar = true;
            Visible = true;

            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = m_prevWindowState;
            }

            Activate();
        }

        /// <summary>Calls del for every control in the collection and, depth first, in their children.</summary>
        protected void enumerateControls(Control.ControlCollection controls, DelControlEnumerate del)
        {
            foreach (Control c in controls)
            {
                del(c);
                enumerateControls(c.Controls, del);
            }
        }

        /// <summary>Removes the data bindings of the control and of all controls in it.</summary>
        protected void clearChildBindings(Control control)
        {
            control.DataBindings.Clear();
            enumerateControls(control.Controls, c => c.DataBindings.Clear());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_trayIconWrapper.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
