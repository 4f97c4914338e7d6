// Stand-in for the Infragistics.Win.Appearance and FontData members that the worklist (part 003) sets: gradient, border, image and text trimming.
using System.Drawing;

namespace Infragistics.Win
{
    public partial class Appearance
    {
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

    public partial class FontData
    {
        public DefaultableBoolean Bold { get; set; }
    }
}
