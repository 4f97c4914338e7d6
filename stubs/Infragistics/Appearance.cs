// Stand-in for Infragistics.Win.Appearance and the Infragistics.Win enums the project sets
// (Infragistics WinForms, not on NuGet): the colours, vertical text alignment and background
// image that an UltraLabel shows, and the gradient, border, image and text trimming settings.
using System;
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>
    /// Look of a control. Every change raises Changed, so the control that shows it repaints.
    /// </summary>
    public partial class Appearance
    {
        private Color m_backColor;
        private Color m_foreColor;
        private VAlign m_textVAlign;
        private Image m_imageBackground;

        public event EventHandler Changed;

        public Color BackColor { get { return m_backColor; } set { m_backColor = value; OnChanged(); } }
        public Color ForeColor { get { return m_foreColor; } set { m_foreColor = value; OnChanged(); } }
        public Color ForeColorDisabled { get; set; }
        public VAlign TextVAlign { get { return m_textVAlign; } set { m_textVAlign = value; OnChanged(); } }
        public Image ImageBackground { get { return m_imageBackground; } set { m_imageBackground = value; OnChanged(); } }

        /// <summary>
        /// Font settings that the resources may fill.
        /// </summary>
        public FontData FontData { get; } = new FontData();

        /// <summary>
        /// Names of sub-objects whose resources are applied even when unchanged (designer use).
        /// </summary>
        public string ForceApplyResources { get; set; }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        private Color m_borderColor;
        private Image m_image;

        public Color BackColor2 { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public Alpha BorderAlpha { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public ImageBackgroundStyle ImageBackgroundStyle { get; set; }

        public Color BorderColor { get { return m_borderColor; } set { m_borderColor = value; OnChanged(); } }

        /// <summary>The image shown beside the text.</summary>
        public Image Image { get { return m_image; } set { m_image = value; OnChanged(); } }
    }

    /// <summary>
    /// Font settings of an Appearance.
    /// </summary>
    public partial class FontData
    {
        public DefaultableBoolean Bold { get; set; }
    }

    public enum VAlign
    {
        Top,
        Middle,
        Bottom
    }

    public enum UIElementBorderStyle
    {
        Default,
        None,
        Solid,
        Rounded4
    }

    public enum ToolTipDisplayStyle
    {
        Default,
        Office2007
    }
}
