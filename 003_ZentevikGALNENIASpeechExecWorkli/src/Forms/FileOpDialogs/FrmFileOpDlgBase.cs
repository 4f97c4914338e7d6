/*
 * Shows a question-style message with Yes, Yes to all, No, No to all and Cancel buttons, and
 * records the user's choice in FileOpDialogResult. The Windows DialogResult is always set to
 * Cancel, only to close the form. Every button, and the Escape key, goes through one click handler
 * that maps the sender to an enFileOpDialogResult value. When AutoDismissTime is positive,
 * ShowDialog arms a one-shot timer before it blocks; if the timer elapses, the dialog closes and
 * reports AutoDismissDialogResult instead. Derived dialogs set the message, the icon and which
 * button panels are visible through the internal properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms.FileOpDialogs
{
	/// <summary>
	/// Base class for file operations message dialogs.
	/// </summary>
    public class FrmFileOpDlgBase : FrmBase
    {
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnYesAll;
        private System.Windows.Forms.Button btnNoAll;
		private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.PictureBox pic;
        private System.Windows.Forms.Panel panButtons;
		private System.Windows.Forms.Panel panCancel;
		private System.Windows.Forms.Panel panNoAll;
		private System.Windows.Forms.Panel panYes;
		private System.Windows.Forms.Panel panYesAll;
		private System.Windows.Forms.Panel panNo;
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Fires once per arming because AutoReset is false. SynchronizingObject raises Elapsed on
        /// this form's thread, which is what lets the handler call Close or set DialogResult.
        /// </summary>
        private System.Timers.Timer timerAutoClose;

        /// <summary>
        /// Answer reported when the auto-close timer fires on a modal dialog.
        /// </summary>
        internal enFileOpDialogResult AutoDismissDialogResult = enFileOpDialogResult.NO;
        /// <summary>
        /// Answer that callers read after the dialog closes. It stays NO if the form is closed by
        /// any path other than a button, Escape or the timer.
        /// </summary>
        internal enFileOpDialogResult FileOpDialogResult = enFileOpDialogResult.NO;
        /// <summary>
        /// Auto-close delay in seconds; zero or a negative value disables auto-dismiss.
        /// </summary>
        private int autoDismissTime = 0;
        /// <summary>
        /// Initializes a new instance of the <see cref="FrmFileOpDlgBase"/> class.
        /// </summary>
        public FrmFileOpDlgBase() : base()
        {
			Trace.LogEnter(GetType().Name, "FrmFileOpDlgBase");
            InitializeComponent();
            RestoreSizeInFirstPaint = false;
            // Must follow InitializeComponent because the DialogIcon setter writes to pic;
            // Question is the default icon.
            DialogIcon = MessageBoxIcon.Question;
        }
        private void onCommonButtonClick(object sender, EventArgs e)
        {
			Trace.LogEnter(GetType().Name, "onCommonButtonClick");
            // Any sender other than the four named buttons maps to CANCEL, including btnCancel
            // passed in from the Escape handler.
            FileOpDialogResult = sender == btnYes ? enFileOpDialogResult.YES :
                                    sender == btnYesAll ? enFileOpDialogResult.YES_ALL :
                                        sender == btnNo ? enFileOpDialogResult.NO :
                                            sender == btnNoAll ? enFileOpDialogResult.NO_ALL : enFileOpDialogResult.CANCEL;
            // Always Cancel, because setting DialogResult ends a modal dialog; the real answer is
            // carried in FileOpDialogResult.
            DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Seconds are multiplied by 1000 into an int, so 5 becomes 5000 ms. The value must be
        /// positive when enabling, because System.Timers.Timer rejects an interval of 0.
        /// </summary>
        protected void SetAutoCloseTimer(bool bAutoCloseEnabled, int iAutoCloseIntervalSeconds)
        {
			Trace.LogEnter(GetType().Name, "SetAutoCloseTimer", "{0}, {1}", bAutoCloseEnabled, iAutoCloseIntervalSeconds);
            if (!bAutoCloseEnabled)
            {
                timerAutoClose.Stop();
                return;
            }

            //Convert into milliseconds.
            iAutoCloseIntervalSeconds = iAutoCloseIntervalSeconds * 1000;

            // A running timer with a different interval is stopped and reloaded. A running timer
            // with the same interval is left alone, so its countdown is not restarted.
            if (timerAutoClose.Enabled && timerAutoClose.Interval != iAutoCloseIntervalSeconds)
            {
                timerAutoClose.Stop();
                timerAutoClose.Interval = iAutoCloseIntervalSeconds;
            }
            else if (!timerAutoClose.Enabled)
            {
                timerAutoClose.Interval = iAutoCloseIntervalSeconds;
            }

            // Starts the timer; bAutoCloseEnabled is always true here because the false case
            // returned above.
            timerAutoClose.Enabled = bAutoCloseEnabled;
        }

        private void timerAutoClose_Elapsed(object sender, ElapsedEventArgs e)
        {
			Trace.LogEnter(GetType().Name, "timerAutoClose_Elapsed");
            // A modeless dialog has no modal loop to end, so it is closed directly.
            if (!Modal)
            {
                //Modeless dialogs should be closed directly in timer event.
                Close();
            }
            else
            {
                //Modal dialog.
                FileOpDialogResult = this.AutoDismissDialogResult;
                // Ends the modal loop the same way a button click does.
                DialogResult = DialogResult.Cancel;
            }
        }
        public override DialogResult ShowDialog(IWin32Window owner)
        {
			Trace.LogEnter(GetType().Name, "ShowDialog");
            // Armed before base.ShowDialog because that call blocks until the dialog closes.
            if (AutoDismiss)
                SetAutoCloseTimer(true, this.autoDismissTime);
            return base.ShowDialog(owner);
        }
        private void FrmFileOpDlgBase_KeyDown(object sender, KeyEventArgs e)
        {
			Trace.LogEnter(GetType().Name, "FrmFileOpDlgBase_KeyDown");
            // Escape behaves exactly like clicking Cancel.
            if (e.KeyCode == Keys.Escape)
                onCommonButtonClick(btnCancel, null);
        }
		
        [System.ComponentModel.Browsable(true)]
        internal bool AutoDismiss
        {
            // True only for a positive delay.
            get { return autoDismissTime > 0; }
        }
        [System.ComponentModel.Browsable(true)]
        internal int AutoDismissTime
        {
            // Write-only and in seconds. It is read when ShowDialog is called, so it must be set
            // beforehand.
            set { autoDismissTime = value; }
        }
        private MessageBoxIcon m_icon;
        [System.ComponentModel.Browsable(true)]
        internal virtual MessageBoxIcon DialogIcon
        {
            get { return m_icon; }
            set
            {
                m_icon = value;

                // Error, Hand and Stop map to the error icon, Question to the question icon, and
                // Information and Asterisk to the information icon. Any other value, such as
                // Warning, yields null and clears the picture.
                Icon dlgIcon = (m_icon == MessageBoxIcon.Error ? SystemIcons.Error : (m_icon == MessageBoxIcon.Hand ? SystemIcons.Error :
                                (m_icon == MessageBoxIcon.Stop ? SystemIcons.Error : (m_icon == MessageBoxIcon.Question ? SystemIcons.Question : (m_icon == MessageBoxIcon.Information ? SystemIcons.Information :
                                (m_icon == MessageBoxIcon.Asterisk ? SystemIcons.Information : null))))));

                Bitmap dlgIconBmp = null;
                if (dlgIcon != null)
                    dlgIconBmp = Bitmap.FromHicon(dlgIcon.Handle);

                pic.Image = dlgIconBmp;
            }
        }
        [System.ComponentModel.Browsable(true)]
        internal virtual string DialogMessageText
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }
        [System.ComponentModel.Browsable(false)]
        internal virtual bool YesNoAllButtonsVisible
        {
            // Shows or hides the panels that host the Yes to all and No to all buttons, not the
            // buttons themselves.
            set { panNoAll.Visible = panYesAll.Visible = value; }
        }
        [System.ComponentModel.Browsable(false)]
        internal virtual bool CancelButtonVisible
        {
            // Shows or hides the panel that hosts Cancel.
            set { panCancel.Visible = value; }
        }
		protected override void Dispose(bool disposing)
		{
			Trace.LogEnter(GetType().Name, "Dispose", "{0}", disposing);
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Each button sits in its own panel inside panButtons, so a button's slot can be hidden as
		/// a unit. All five buttons share onCommonButtonClick, and the timer stays disabled until
		/// SetAutoCloseTimer enables it.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFileOpDlgBase));
			this.btnYes = new System.Windows.Forms.Button();
			this.btnYesAll = new System.Windows.Forms.Button();
			this.btnNoAll = new System.Windows.Forms.Button();
			this.btnNo = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pic = new System.Windows.Forms.PictureBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.panButtons = new System.Windows.Forms.Panel();
			this.panYes = new System.Windows.Forms.Panel();
			this.panYesAll = new System.Windows.Forms.Panel();
			this.panNo = new System.Windows.Forms.Panel();
			this.panNoAll = new System.Windows.Forms.Panel();
			this.panCancel = new System.Windows.Forms.Panel();
			this.timerAutoClose = new System.Timers.Timer();
			((System.ComponentModel.ISupportInitialize)(this.pic)).BeginInit();
			this.panButtons.SuspendLayout();
			this.panYes.SuspendLayout();
			this.panYesAll.SuspendLayout();
			this.panNo.SuspendLayout();
			this.panNoAll.SuspendLayout();
			this.panCancel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timerAutoClose)).BeginInit();
			this.SuspendLayout();
			// 
			// btnYes
			// 
			resources.ApplyResources(this.btnYes, "btnYes");
			this.btnYes.Name = "btnYes";
			this.btnYes.Click += new System.EventHandler(this.onCommonButtonClick);
			// 
			// btnYesAll
			// 
			resources.ApplyResources(this.btnYesAll, "btnYesAll");
			this.btnYesAll.Name = "btnYesAll";
			this.btnYesAll.Click += new System.EventHandler(this.onCommonButtonClick);
			// 
			// btnNoAll
			// 
			resources.ApplyResources(this.btnNoAll, "btnNoAll");
			this.btnNoAll.Name = "btnNoAll";
			this.btnNoAll.Click += new System.EventHandler(this.onCommonButtonClick);
			// 
			// btnNo
			// 
			resources.ApplyResources(this.btnNo, "btnNo");
			this.btnNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnNo.Name = "btnNo";
			this.btnNo.Click += new System.EventHandler(this.onCommonButtonClick);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.onCommonButtonClick);
			// 
			// pic
			// 
			resources.ApplyResources(this.pic, "pic");
			this.pic.Name = "pic";
			this.pic.TabStop = false;
			// 
			// lblMessage
			// 
			resources.ApplyResources(this.lblMessage, "lblMessage");
			this.lblMessage.Name = "lblMessage";
			// 
			// panButtons
			// 
			this.panButtons.Controls.Add(this.panYes);
			this.panButtons.Controls.Add(this.panYesAll);
			this.panButtons.Controls.Add(this.panNo);
			this.panButtons.Controls.Add(this.panNoAll);
			this.panButtons.Controls.Add(this.panCancel);
			resources.ApplyResources(this.panButtons, "panButtons");
			this.panButtons.Name = "panButtons";
			// 
			// panYes
			// 
			this.panYes.Controls.Add(this.btnYes);
			resources.ApplyResources(this.panYes, "panYes");
			this.panYes.Name = "panYes";
			// 
			// panYesAll
			// 
			this.panYesAll.Controls.Add(this.btnYesAll);
			resources.ApplyResources(this.panYesAll, "panYesAll");
			this.panYesAll.Name = "panYesAll";
			// 
			// panNo
			// 
			this.panNo.Controls.Add(this.btnNo);
			resources.ApplyResources(this.panNo, "panNo");
			this.panNo.Name = "panNo";
			// 
			// panNoAll
			// 
			this.panNoAll.Controls.Add(this.btnNoAll);
			resources.ApplyResources(this.panNoAll, "panNoAll");
			this.panNoAll.Name = "panNoAll";
			// 
			// panCancel
			// 
			this.panCancel.Controls.Add(this.btnCancel);
			resources.ApplyResources(this.panCancel, "panCancel");
			this.panCancel.Name = "panCancel";
			// 
			// timerAutoClose
			// 
			this.timerAutoClose.AutoReset = false;
			this.timerAutoClose.SynchronizingObject = this;
			this.timerAutoClose.Elapsed += new System.Timers.ElapsedEventHandler(this.timerAutoClose_Elapsed);
			// 
			// FrmFileOpDlgBase
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panButtons);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.pic);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FrmFileOpDlgBase";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmFileOpDlgBase_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.pic)).EndInit();
			this.panButtons.ResumeLayout(false);
			this.panYes.ResumeLayout(false);
			this.panYesAll.ResumeLayout(false);
			this.panNo.ResumeLayout(false);
			this.panNoAll.ResumeLayout(false);
			this.panCancel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.timerAutoClose)).EndInit();
			this.ResumeLayout(false);
		}
    }
}
