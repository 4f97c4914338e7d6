using System.Drawing;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// One command button of a task dialog: its title, the description under it, whether it has
    /// the focus, an image (or null) and the result the dialog returns when it is clicked.
    /// </summary>
    public partial class ExeComBtnOptionItem
    {
        public enum CommandButtonType
        {
            Focused_Push_Button,
            Unfocused_Push_Button
        }

        public ExeComBtnOptionItem(string title, string description, CommandButtonType buttonType, Image image, int result)
        {
            Title = title;
            Description = description;
            ButtonType = buttonType;
            Image = image;
            Result = result;
        }

        public string Title { get; }

        public string Description { get; }

        public CommandButtonType ButtonType { get; }

        public Image Image { get; }

        public int Result { get; }
    }
}
