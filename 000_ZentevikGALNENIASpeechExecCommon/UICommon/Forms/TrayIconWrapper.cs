using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.Forms
{
    /// <summary>Fills the tray icon's menu with the entries that fit the moment it opens.</summary>
    public delegate void TrayIconRequestMenuItems(ref MenuItem[] items);

    /// <summary>
    /// The program's icon in the notification area. Its menu is built anew each time it opens,
    /// from RequestMenuItems; a double click raises IconDoubleClick.
    /// </summary>
    public partial class TrayIconWrapper : IDisposable
    {
        private readonly NotifyIcon m_notifyIcon = new NotifyIcon();

        public event TrayIconRequestMenuItems RequestMenuItems;

        public event EventHandler IconDoubleClick;

        public TrayIconWrapper()
        {
            m_notifyIcon.ContextMenu = new ContextMenu();
            m_notifyIcon.ContextMenu.Popup += onMenuPopup;
            m_notifyIcon.DoubleClick += (s, e) => IconDoubleClick?.Invoke(this, e);
        }

        public Icon Icon
        {
            get { return m_notifyIcon.Icon; }
            set { m_notifyIcon.Icon = value; }
        }

        /// <summary>The tool tip of the icon (at most 63 characters are shown).</summary>
        public string Text
        {
            get { return m_notifyIcon.Text; }
            set { m_notifyIcon.Text = (value != null && value.Length > 63) ? value.Substring(0, 63) : value; }
        }

        public bool Visible
        {
            get { return m_notifyIcon.Visible; }
            set { m_notifyIcon.Visible = value; }
        }

        /// <summary>The entries the menu shows now.</summary>
        public MenuItem[] GetMenuItems()
        {
            MenuItem[] items = new MenuItem[0];
            RequestMenuItems?.Invoke(ref items);
            return items ?? new MenuItem[0];
        }

        private void onMenuPopup(object sender, EventArgs e)
        {
            ContextMenu menu = m_notifyIcon.ContextMenu;
            menu.MenuItems.Clear();
            menu.MenuItems.AddRange(GetMenuItems());
        }

        public void Dispose()
        {
            m_notifyIcon.Visible = false;
            m_notifyIcon.Dispose();
        }
    }
}
