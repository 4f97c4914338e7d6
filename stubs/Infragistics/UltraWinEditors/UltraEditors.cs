// Stand-in for Infragistics.Win.UltraWinEditors (UltraTextEditor, UltraComboEditor), on WinForms TextBox and ComboBox.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>A text box whose Appearance gives its colours (opaque back colours only; a TextBox cannot be see-through).</summary>
    public partial class UltraTextEditor : TextBox, System.ComponentModel.ISupportInitialize
    {
        private Appearance _appearance;
        private UIElementBorderStyle _borderStyle;

        public UltraTextEditor()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// These settings are only stored here and change nothing shown, while Infragistics uses
        /// them to change how the editor edits, draws or takes its style.
        /// </summary>
        public bool AlwaysInEditMode { get; set; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }

        /// <summary>The scroll bars of a multi-line editor.</summary>
        public ScrollBars Scrollbars
        {
            get { return ScrollBars; }
            set { ScrollBars = value; }
        }

        public new UIElementBorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                // Every style but None gives one flat line here, where Infragistics draws each
                // border style in its own way.
                base.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public Appearance Appearance
        {
            get
            {
                if (_appearance == null)
                    Appearance = new Appearance();
                return _appearance;
            }
            set
            {
                if (_appearance != null)
                    _appearance.Changed -= Appearance_Changed;
                _appearance = value;
                if (_appearance != null)
                {
                    _appearance.Changed += Appearance_Changed;
                    Appearance_Changed(_appearance, EventArgs.Empty);
                }
            }
        }

        // Nothing is deferred during initialisation.
        public void BeginInit() { }

        public void EndInit() { }

        private void Appearance_Changed(object sender, EventArgs e)
        {
            if (_appearance.BackColor.A == 255)
                BackColor = _appearance.BackColor;
            if (!_appearance.ForeColor.IsEmpty)
                ForeColor = _appearance.ForeColor;
        }
    }

    /// <summary>A drop-down list of values.</summary>
    public partial class UltraComboEditor : ComboBox
    {
    }
}
