using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.UserSettings
{
    /// <summary>
    /// What the worklist's main window keeps here: its place and state, and the folder selected in
    /// the folder tree.
    /// </summary>
    public partial class LocalPreferencesManager
    {
        /// <summary>Stores the form's state and its normal (not maximized) bounds, by the form's name.</summary>
        public void storeFormPlacement(Form form)
        {
            Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            lock (m_Values)
            {
                m_Values["FormState/" + form.Name] = form.WindowState.ToString();
                m_Values["FormBounds/" + form.Name] = string.Join(",", new[] { bounds.X, bounds.Y, bounds.Width, bounds.Height }
                    .Select(i => i.ToString(CultureInfo.InvariantCulture)));
            }
            save();
        }

        /// <summary>The normal bounds stored for the form; null when none are stored.</summary>
        public Rectangle? getStoredFormBounds(Form form)
        {
            string value = getValue("FormBounds/" + form.Name);
            if (value == null)
                return null;
            int[] v = value.Split(',').Select(s => int.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            return new Rectangle(v[0], v[1], v[2], v[3]);
        }

        public void storeSelectedFolderKey(string key)
        {
            setValue("SelectedFolder", key ?? "");
        }

        /// <summary>The key of the folder selected last; null when none is stored.</summary>
        public string loadSelectedFolderKey()
        {
            string value = getValue("SelectedFolder");
            return string.IsNullOrEmpty(value) ? null : value;
        }
    }
}
