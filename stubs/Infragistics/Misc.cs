// Stand-in for the Infragistics.Win.Misc controls (Infragistics WinForms, not on NuGet):
// UltraButton, UltraLabel, UltraPanel and UltraGroupBox on the WinForms Button, Label, Panel and
// GroupBox.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public partial class UltraButton : Button
    {
    }

    /// <summary>
    /// A Label whose Appearance gives its colours, vertical text alignment and background image.
    /// </summary>
    public partial class UltraLabel : Label
    {
        private Appearance m_appearance;

        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }

        public Appearance Appearance
        {
            get
            {
                if (m_appearance == null)
                {
                    Appearance = new Appearance();
                }
                return m_appearance;
            }
            set
            {
                if (m_appearance != null)
                {
                    m_appearance.Changed -= appearance_Changed;
                }
                m_appearance = value;
                if (m_appearance != null)
                {
                    m_appearance.Changed += appearance_Changed;
                    appearance_Changed(m_appearance, EventArgs.Empty);
                }
            }
        }

        private void appearance_Changed(object sender, EventArgs e)
        {
            // Empty colours are unset and leave the label's own colours.
            if (!m_appearance.BackColor.IsEmpty)
            {
                BackColor = m_appearance.BackColor;
            }
            if (!m_appearance.ForeColor.IsEmpty)
            {
                ForeColor = m_appearance.ForeColor;
            }
            TextAlign = m_appearance.TextVAlign == VAlign.Middle ? ContentAlignment.MiddleLeft
                : m_appearance.TextVAlign == VAlign.Bottom ? ContentAlignment.BottomLeft : ContentAlignment.TopLeft;
            BackgroundImage = m_appearance.ImageBackground;
        }
    }

    /// <summary>
    /// A Panel whose child controls go into ClientArea, which fills it.
    /// </summary>
    public partial class UltraPanel : Panel
    {
        private UIElementBorderStyle m_borderStyle;

        public UltraPanel()
        {
            ClientArea = new Panel { Dock = DockStyle.Fill };
            Controls.Add(ClientArea);
        }

        public Panel ClientArea { get; }

        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }

        public new UIElementBorderStyle BorderStyle
        {
            get { return m_borderStyle; }
            set
            {
                m_borderStyle = value;
                base.BorderStyle = value == UIElementBorderStyle.Solid ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.None;
            }
        }
    }

    public partial class UltraGroupBox : GroupBox, ISupportInitialize
    {
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }

        // Nothing is deferred during initialisation.
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
