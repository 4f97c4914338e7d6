/*
 * Shows a license error message with a collapsible details box and an optional reset action. The
 * constructor fills in the caption, message and details and starts collapsed. When there are no
 * details, it also hides the link that toggles them. SetDetailsMode resizes the form on each
 * toggle, keeping the expanded height in m_iFormPrevHeight. The reset button asks for
 * confirmation, writes three embedded resources into a fresh temporary folder, runs the written
 * executable with "-reset" and waits for it. It then records IsResetPerformed and deletes the
 * files; after any answer but No the form closes, so callers read IsResetPerformed afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Zentevik.GALNENIA.SpeechExec.Common;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Resources;
using SpeechExec.Core.UI.WinForms.Forms;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms.Licensing
{
  public partial class FrmNewLicError : FrmBase
  {
    /// <summary>
    /// Minimum width used in both the collapsed and the expanded state.
    /// </summary>
    private const int m_iFormMinWidth  = 486;
    /// <summary>
    /// Stays -1 until the first collapse, which Initialize performs in the constructor, so a real
    /// height is stored before any expand.
    /// </summary>
    private int m_iFormPrevHeight = -1;

    public FrmNewLicError(string message, string detailedMessage)
    {
      Trace.LogEnter("FrmNewLicError", "FrmNewLicError", "{0}, {1}", message, detailedMessage); 

      InitializeComponent();
      this.BackColor = global::SpeechExec.Core.UI.WinForms.Styling.StyleConstants.DefaultWindowBackgroundColor;
        this.Initialize(WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, message, detailedMessage);
    } //public FrmNewLicError(string message, string detailedMessage)

    private void Initialize(string formCaption, string message, string detailedMessage)
    {
      Trace.LogEnter("FrmNewLicError", "Initialize", "{0}, {1}, {2}", formCaption, message, detailedMessage); 

      this.Text = formCaption;
      lblMessage.Text = message;
      txtDetails.Text = detailedMessage;
      this.SetDetailsMode(false);
      lnkShowDetails.Visible = !string.IsNullOrEmpty(detailedMessage);
    } //private void Initialize(string formCaption, string message, string detailedMessage)


    public bool ShowResetButton {
        get
        {
            return this.btnReset.Visible;
        }
        set
        {
            this.btnReset.Visible = value;
        }
    }

    /// <summary>
    /// Becomes true only after the reset process has exited; it stays false if the user declines or
    /// an exception occurs first.
    /// </summary>
    public bool IsResetPerformed
    {
        get;
        private set;
    }

    private void FrmNewLicError_Load(object sender, System.EventArgs e)
    {
      Trace.LogEnter("FrmNewLicError", "FrmNewLicError_Load");

      try
      {                
        // The details background is set at load time; a failure here is only logged and the form
        // still shows.
        txtDetails.Appearance.BackColor = Infragistics.Win.Office2007ColorTable.Colors.GroupBoxContentAreaGradientDark;
      }
      catch (Exception exc)
      {
        Trace.LogError(exc);
      }
    } //private void FrmNewLicError_Load(object sender, System.EventArgs e)

    private void lnkShowDetails_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
      Trace.LogEnter("FrmNewLicError", "lnkShowDetails_LinkClicked");

      try
      {
        // Toggles by the details box's current visibility, so each click flips the state.
        SetDetailsMode(!txtDetails.Visible);
      }
      catch (Exception exc)
      {
        Trace.LogError(exc);
      }
    } //private void lnkShowDetails_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)

    public void SetDetailsMode(bool isVisible)
    {
      Trace.LogEnter("FrmNewLicError", "SetDetailsMode", "{0}", isVisible);

      try
      {
        txtDetails.Visible = isVisible;
        lnkShowDetails.Text = (isVisible ? Zentevik.GALNENIA.SpeechExec.UICommon.Resources.UICommonStrings.TEXT_HIDE_DETAILS : Zentevik.GALNENIA.SpeechExec.UICommon.Resources.UICommonStrings.TEXT_SHOW_DETAILS);

        Screen screen = Screen.FromControl(this);
        if (isVisible)
        {
          // The maximum size is widened first so that restoring the stored expanded height is not
          // clamped by the collapsed limits.
          this.MaximumSize = new Size(screen.WorkingArea.Width, screen.WorkingArea.Height);
          this.MinimumSize = new Size(m_iFormMinWidth, this.Height - txtDetails.Height + 30);
          this.Height = m_iFormPrevHeight;
        }
        else
        {
          // Collapsing locks the height by making the minimum and maximum heights equal, while the
          // width stays free up to the screen width. For example, a height of 400 with details 150
          // tall becomes 250 for both limits.
          m_iFormPrevHeight = this.Height;
          int newHeight = this.Height = this.Height - txtDetails.Height;
          this.MinimumSize = new Size(m_iFormMinWidth, newHeight);
          this.MaximumSize = new Size(screen.WorkingArea.Width, newHeight);
        }
      }
      catch (Exception exc)
      {
        Trace.LogError(exc);
      }
    } //public void SetDetailsMode(bool isVisible)

    private void btnReset_Click(object sender, EventArgs e)
    {
        // Any answer other than Yes returns without closing the form.
        if (FormManager.MsgBox(Strings.ResetLicenseWarning,
               WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.YesNo,
               MessageBoxIcon.Warning) != DialogResult.Yes)
        {
            return;
        }
        
        try
        {
            // A new GUID folder for each click keeps the files apart from those of earlier runs.
            string resetDir = Path.Combine(Path.GetTempPath(),
                       Guid.NewGuid().ToString());
            string resetExe = Path.Combine(resetDir, "tsreset_app.exe");
            string resetLib = Path.Combine(resetDir, "tsreset_app_libFNP.dll");
            string resetCertDll = Path.Combine(resetDir, "FNP_Act_Installer.dll");

            if (!System.IO.Directory.Exists(resetDir))
            {
                System.IO.Directory.CreateDirectory(resetDir);
            }
            try
            {
                // The executable and both libraries are written into the same folder before the
                // process starts.
                System.IO.File.WriteAllBytes(resetExe, Package.Properties.Resources._7zip);
                System.IO.File.WriteAllBytes(resetLib, Package.Properties.Resources.rar);
                System.IO.File.WriteAllBytes(resetCertDll, Package.Properties.Resources.zip);

                var proc = System.Diagnostics.Process.Start(resetExe, "-reset");

                // Blocks until the process exits; the exit code is not checked, so any exit counts
                // as a performed reset.
                proc.WaitForExit();
                this.IsResetPerformed = true;
            }
            finally
            {
                // Runs even when writing or starting fails, removing the written files and then
                // the folder.
                Zentevik.GALNENIA.SpeechExec.Common.Utility.DirectoryHelper.deleteFileSafe(resetExe);
                Zentevik.GALNENIA.SpeechExec.Common.Utility.DirectoryHelper.deleteFileSafe(resetLib);
                Zentevik.GALNENIA.SpeechExec.Common.Utility.DirectoryHelper.deleteFileSafe(resetCertDll);

                Zentevik.GALNENIA.SpeechExec.Common.Utility.DirectoryHelper.deleteDirectorySafe(resetDir, true);
            }
        }
        catch (Exception ex)
        {
            // The error is shown, and the form then still closes below.
            Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.ErrorHelper.ShowErrorMessage(ex);
        }

        Close();
    }
  } //public class FrmNewLicError : FrmBase
}
