/*
 * Shows a fixed-size modal dialog whose label and OK/Help button texts come from the form's
 * resources, with help id 128 attached to it. Callers go through show(), which moves onto the
 * parent's UI thread when needed, opens the dialog modally and disposes it once it closes. The
 * static constructor runs once per process, before the first instance is built. It stores in
 * ms_Icon the first manifest resource of the entry assembly whose name contains ".Bitmaps.".
 */
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;
using System;
using System.Drawing;
using System.Reflection;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms.Licensing
{
    public class FrmInvalidLicense : FrmBase
    {
        #region Member fields

        // Icon to use in title bar
        static Icon ms_Icon;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnHelp;
        private System.ComponentModel.IContainer components;

        #endregion Member fields

        #region Constructors

        public FrmInvalidLicense()
        {
            Trace.LogEnter("FrmInvalidLicense", "FrmInvalidLicense");

            InitializeComponent();
            // The form gets a taskbar button only when FormManager.I exists and currently has a
            // top-most form; in every other case it stays out of the taskbar.
            ShowInTaskbar = (FormManager.I != null && FormManager.I.TopMostForm != null);

            // Make sure the form returns the right help id.
            HelpWrapperObject = Help.I;
            HelpID = 128;
        }

        #endregion Constructors

        /// <summary>
        /// Static Constructor
        /// </summary>
        static FrmInvalidLicense()
        {
            // Load the icon used in this taskbar button of this form
            Assembly m_Assembly = Assembly.GetEntryAssembly();
            // Resources are scanned in the order the assembly lists them, and the break stops at
            // the first name that matches. If nothing matches, ms_Icon stays null.
            foreach (string str in m_Assembly.GetManifestResourceNames())
            {
                if (str.IndexOf(".Bitmaps.") > -1)
                {
                    System.IO.Stream bmStream = m_Assembly.GetManifestResourceStream(str);
                    ms_Icon = new Icon(bmStream);
                    bmStream.Close();
                    break;
                }
            }
        }

        #region Public methods

        /// <summary>
        /// Function to call to show an instance of this form
        /// </summary>
        /// <param name="parent">A parent window, may be null</param>
        internal static void show(FrmBase parent)
        {
            Trace.LogEnter("FrmInvalidLicense", "show");

            // Invoke runs show again on the thread that owns parent and blocks until that call
            // returns. That call only returns after the modal dialog closes, so the form is
            // created and shown on the UI thread. A null parent skips this step.
            if (parent != null && parent.InvokeRequired)
            {
                parent.Invoke(new Action<FrmBase>(show), parent);
                return;
            }
            // A form opened with ShowDialog is hidden, not disposed, when it closes, so the using
            // block releases it after ShowDialog(parent) returns.
            using (FrmInvalidLicense frm = new FrmInvalidLicense())
            {
                frm.ShowDialog(parent);
            }
        }

        #endregion Public methods

        #region Overrides of FormCoreBase

        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter("FrmInvalidLicense", "Dispose", "{0}", new object[] { disposing });
            // Components are released only on an explicit dispose; when the finalizer runs,
            // disposing is false and only the base class cleanup is done.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Overrides of FormCoreBase

        #region Windows Form Designer generated code

        /// <summary>
        /// btnOK is both AcceptButton and CancelButton and carries DialogResult.Cancel, so Enter,
        /// Escape and a click on OK all close the dialog with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInvalidLicense));
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            // 
            // FrmInvalidLicense
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmInvalidLicense";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
