using System;
using System.Windows.Forms;

namespace Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems
{
    /// <summary>A key combination that starts one player/recorder command; the ID names the command.</summary>
    public partial class HotkeySettingItem : SettingItemBase
    {
        public HotkeySettingItem(string id, Keys hotkey) : base(id)
        {
            Hotkey = hotkey;
        }

        public Keys Hotkey { get; set; }

        public override string ValueText
        {
            get { return Hotkey.ToString(); }
            set { Hotkey = (Keys)Enum.Parse(typeof(Keys), value); }
        }
    }
}
