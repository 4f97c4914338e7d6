/*
 * Runs a modal new-user wizard dialog that wraps a NewUserWizard control in a title banner and
 * Back, Next, Cancel and Help buttons. Both Back and Next go through changeActiveTab, which asks
 * the wizard to move a page, puts the returned page title in the banner, and then resets the
 * button states. The caller must assign SettingsObject so the wizard fills its controls before the
 * user sees them. Events from the wizard re-check whether Next may be enabled. Finish applies the
 * wizard's changes and closes the dialog with OK.
 */
#region Using directives

using Infragistics.Win;
using Infragistics.Win.Misc;
using Zentevik.GALNENIA.SpeechExec.Common.Enums;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings;
using Zentevik.GALNENIA.SpeechExec.Common.UserSettings;
using Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard.Resources;
using Zentevik.GALNENIA.SpeechExec.Shared;
using Zentevik.GALNENIA.SpeechExec.UICommon.Controls;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using SpeechExec.Core.UI.WinForms.Styling;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms.NewUserWizard
{
    public class FrmNewUserWizard : FrmBase
    {
        private UltraButton btnBack;
        private UltraButton btnNext;
        private UltraButton btnCancel;
        private UltraLabel lblTitle;
        private NewUserWizard newUserWizard;
        private UltraButton btnHelp;
        private Container components = null;

        /// <summary>
        /// InitializeComponent must run first because it creates every control that the rest of the
        /// constructor styles and subscribes to.
        /// </summary>
        public FrmNewUserWizard()
        {
            Trace.LogEnter("FrmNewUserWizard", "FrmNewUserWizard");

            InitializeComponent();

            this.RestoreSizeInFirstPaint = false;
            this.BackColor = StyleConstants.DefaultWindowBackgroundColor;
            lblTitle.Appearance.ImageBackground = Zentevik.GALNENIA.SpeechExec.UICommon.Properties.Resources.wizard_title_gradient;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

            newUserWizard.OnUserNameTextChanged += newUserWizard_OnUserNameTextChanged;
            newUserWizard.OnUseWindowsUserNameRadioButtonCheckedChanged += newUserWizard_OnUseWindowsUserNameRadioButtonCheckedChanged;
            newUserWizard.SelectedDragonUserChanged += NewUserWizard_OnSelectedDragonUserChanged;

            // Passes the designer text through TitleText so the first page's title gets the same
            // two-space padding as the titles set later.
            TitleText = lblTitle.Text;
            lblTitle.Appearance.ImageBackground = null;
            lblTitle.Appearance.BackColor = Color.FromArgb(230, 242, 251);
            lblTitle.Appearance.ForeColor = Color.FromArgb(42, 90, 125);
            lblTitle.Appearance.TextVAlign = VAlign.Middle;
            lblTitle.Font = new Font(new FontFamily("Calibri"), 22, FontStyle.Regular, GraphicsUnit.Point);
            // Moving the wizard up 20 pixels and making it 20 taller keeps its bottom edge where
            // it was. BringToFront then draws it above the title label where the two overlap.
            newUserWizard.Top -= 20;
            newUserWizard.Height += 20;
            newUserWizard.BringToFront();
        }

        public override void ShowHelp()
        {
            Trace.LogEnter("FrmNewUserWizard", "ShowHelp");

            // Takes the help topic from the wizard's current page, so help matches the page being
            // shown.
            this.HelpID = newUserWizard.HelpID;

            base.ShowHelp();
        }

        public UserSettingsBase SettingsObject
        {
            get
            {
                // Returns null if the wizard's settings object is not a UserSettingsBase.
                return newUserWizard.SettingsObject as UserSettingsBase;
            }

            set
            {
                newUserWizard.SettingsObject = value;
                // Fills the wizard's controls from the new settings object, so it must come after
                // the assignment.
                newUserWizard.transferSettingsToControls();

                // Falls back to the environment's user name only when the displayed name is
                // exactly the empty string.
                newUserWizard.UserNameText = UserSettController.QuickAccess.User_DisplayedName == "" ? SpeechExecEnvironment.I.UserName : UserSettController.QuickAccess.User_DisplayedName;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmNewUserWizard", "btnCancel_Click");

            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Write-only. The two leading spaces pad the title away from the label's left edge.
        /// </summary>
        private string TitleText { set { lblTitle.Text = "  " + value; } }

        private void changeActiveTab(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmNewUserWizard", "changeActiveTab");

            // Any sender other than the two navigation buttons returns before the button states
            // are recomputed.
            if (sender.Equals(btnBack))
            {
                TitleText = newUserWizard.ShowPreviousPage();
            }
            else if (sender.Equals(btnNext))
            {
                // This is checked before ShowNextPage, so clicking Next while the Finish caption
                // is shown applies the changes and sets OK.
                if (newUserWizard.IsLastPage)
                {
                    newUserWizard.ApplyChanges();
                    this.DialogResult = DialogResult.OK;
                }

                // Sets the pedal style while the foot-control page is still current, before the
                // wizard moves on.
                if (newUserWizard.IsFootControlWizardPage)
                {
                    newUserWizard.SetFootControlPedalStyle();
                }

                TitleText = newUserWizard.ShowNextPage();
            }
            else
            {
                return;
            }

            // Example: on the user-name page with the custom option chosen and a blank name, Next
            // stays disabled. On the last page its caption becomes Finish.
            btnBack.Enabled = !newUserWizard.IsFirstPage;
            btnNext.Enabled = !newUserWizard.IsUserNamePage || IsUserNameValid;
            btnNext.Text = newUserWizard.IsLastPage ? DevConfWizResources.NEXT_BUTTON_TEXT_FINISH : DevConfWizResources.NEXT_BUTTON_TEXT_NEXT;
        }

        private void newUserWizard_OnUserNameTextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmNewUserWizard", "newUserWizard_OnUserNameTextChanged");

            btnNext.Enabled = IsUserNameValid;
        }

        private void newUserWizard_OnUseWindowsUserNameRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmNewUserWizard", "newUserWizard_OnUseWindowsUserNameRadioButtonCheckedChanged");

            btnNext.Enabled = IsUserNameValid;
        }

        private void NewUserWizard_OnSelectedDragonUserChanged(bool noDragonUsersFound)
        {
            Trace.LogEnter("FrmNewUserWizard", "NewUserWizard_OnUseDragonUserNameRadioButtonCheckedChanged");

            // Next stays disabled while no Dragon users were found.
            btnNext.Enabled = !noDragonUsersFound;
        }

        private bool IsUserNameValid
        {
            get
            {
                // A name counts as valid when the custom-name option is off, or when the text is
                // non-empty after trimming. For example, "   " is invalid but " Ann " is valid.
                return (!newUserWizard.UseCustomUserNameRadioButtonChecked || !string.IsNullOrEmpty(newUserWizard.UserNameText.Trim()));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton makes Enter act like Next, and CancelButton makes Escape cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmNewUserWizard));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.btnBack = new UltraButton();
            this.btnNext = new UltraButton();
            this.btnCancel = new UltraButton();
            this.newUserWizard = new NewUserWizard();
            this.lblTitle = new UltraLabel();
            this.btnHelp = new UltraButton();
            this.SuspendLayout();

            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.Click += new System.EventHandler(this.changeActiveTab);

            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.Click += new System.EventHandler(this.changeActiveTab);

            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            resources.ApplyResources(this.newUserWizard, "newUserWizard");
            this.newUserWizard.AppType = WorklistAppType.Dictation;
            this.newUserWizard.Name = "newUserWizard";
            this.newUserWizard.SettingsObject = null;
            this.newUserWizard.UserNameText = "";
            this.newUserWizard.UserRole = enWorklistUserRoleEnum.Undefined;
            this.newUserWizard.WorkingStyle = SettingsWorkingStyleEnum.Standard;

            resources.ApplyResources(this.lblTitle, "lblTitle");
            appearance1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "FontData|";
            this.lblTitle.Appearance = appearance1;
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";

            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";

            this.AcceptButton = this.btnNext;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.newUserWizard);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnBack);
            this.Name = "FrmNewUserWizard";
            this.ResumeLayout(false);
        }
    }
}
