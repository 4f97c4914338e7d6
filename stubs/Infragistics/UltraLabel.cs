// Stand-in for the outer border of Infragistics.Win.Misc.UltraLabel (the rest of the label is in Misc.cs).
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public partial class UltraLabel
    {
        private UIElementBorderStyle m_borderStyleOuter;

        /// <summary>The border drawn around the label, in Appearance.BorderColor (none for Default/None).</summary>
        public UIElementBorderStyle BorderStyleOuter
        {
            get { return m_borderStyleOuter; }
            set
            {
                m_borderStyleOuter = value;
                Paint -= DrawBorderOuter;
                Paint += DrawBorderOuter;
                Invalidate();
            }
        }

        private void DrawBorderOuter(object sender, PaintEventArgs e)
        {
            if (m_borderStyleOuter == UIElementBorderStyle.Default || m_borderStyleOuter == UIElementBorderStyle.None)
                return;

            Color color = Appearance.BorderColor.IsEmpty ? SystemColors.ControlDark : Appearance.BorderColor;
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, color, ButtonBorderStyle.Solid);
        }
    }
}
