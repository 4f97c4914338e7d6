using System;

namespace Zentevik.GALNENIA.SpeechExec.DictPropUI
{
    /// <summary>Buttons that close the dictation properties dialog.</summary>
    public enum enDictPropDialogPressedButtonEnum
    {
        OK,
        CANCEL,
    }

    /// <summary>
    /// A button of the dictation properties dialog was pressed. A handler sets Cancel to keep the
    /// dialog open (e.g. while a mandatory property is empty).
    /// </summary>
    public partial class DictPropDialogButtonPressedEventArgs : EventArgs
    {
        public DictPropDialogButtonPressedEventArgs(enDictPropDialogPressedButtonEnum pressedButton)
        {
            PressedButton = pressedButton;
        }

        public enDictPropDialogPressedButtonEnum PressedButton { get; private set; }

        public bool Cancel { get; set; }
    }

    public delegate void DictPropDialogButtonPressedEventHandler(DictPropDialogButtonPressedEventArgs e);
}
