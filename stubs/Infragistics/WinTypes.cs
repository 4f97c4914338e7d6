// Stand-in for Infragistics.Win types: enums, UIElement and the Office 2007 colour table.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }

    public enum Alpha { Default, Opaque, Transparent }

    public enum GradientStyle { Default, None, Vertical, Horizontal }

    public enum GradientAlignment { Default, Element, Client, Form }

    public enum TextTrimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord }

    public enum ImageBackgroundStyle { Default, Centered, Stretched, Tiled }

    public enum HeaderStyle { Default, Standard, WindowsXPCommand }

    public enum EmbeddableElementDisplayStyle { Default, Standard, Office2007 }

    public enum TextPlacement { Default, Right, Left, BelowImage }

    /// <summary>The element that draws a part of a control; Control is the control it is drawn on.</summary>
    public partial class UIElement
    {
        public UIElement(Control control) { Control = control; }

        public Control Control { get; }
    }

    /// <summary>The colours of the Office 2007 (blue) look.</summary>
    public static partial class Office2007ColorTable
    {
        public static Office2007Colors Colors { get; } = new Office2007Colors();
    }

    public partial class Office2007Colors
    {
        public Color GroupBoxContentAreaGradientDark
        {
            get { return Color.FromArgb(199, 216, 237); }
        }
    }
}
