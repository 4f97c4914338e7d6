/*
 * Shows a small fading notification window with the counts of waiting and total dictations, split
 * into local and web drive columns, plus links and a context menu for starting the next
 * transcription or opening the worklist. Other threads push counts through properties that marshal
 * onto the form's thread and clamp negative values to zero. The context menu's check items mirror
 * user settings: they are filled from the settings controller, and each user change is reported as
 * a dictionary through NotificationSettingChanged. Handlers on those items are detached while
 * settings are reloaded, so loading values does not echo back as a user change.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Zentevik.GALNENIA.SpeechExec.Common;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Internal;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms.DataSets;
using Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;
using SpeechExec.Core.UI.WinForms.Forms;
using SpeechExec.Core.UI.WinForms.Styling;
using SpExec.Core.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms.NotificationDialogs
{
  public class FrmNewDictNotif : FrmNotifyWindowBase
  {
    #region fields
    /// <summary>
    /// Count fields hold only values of zero or more; the setters clamp negatives, so a count of -3
    /// is stored and shown as 0.
    /// </summary>
    private int _iNumOfWaitingDictValueLocal = 0;
    private int _iNumOfAllDictValueLocal = 0;
    private int _iNumOfWaitingDictValueWebDrive = 0;
    private int _iNumOfAllDictValueWebDrive = 0;
    /// <summary>
    /// Starts true to match the web drive labels laid out as visible; IsWebDriveEnabled acts only
    /// when this flag changes.
    /// </summary>
    private bool _isShowingWebDriveDictations = true;

    /// <summary>
    /// Receives only the settings touched by one check change, keyed by setting ID; it is not
    /// raised while handlers are detached.
    /// </summary>
    internal Action<Dictionary<SettingID, bool>> NotificationSettingChanged;

    private IContainer components;
    private Panel panMain;
    private PictureBox picShowWorklist;
    private PictureBox picStartTran;
    private Label lblSuspendedValueLocal;
    private Label labSuspInToDoText;
    private Label lblToDoAllValueLocal;
    private Label lblToDoAllText;
    private ContextMenuStrip ctx;
    private ToolStripMenuItem ctxMenuItemStartTranscription;
    private ToolStripMenuItem ctxMenuItemShowWorklist;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem ctxMenuItemDisplayVisualNotification;
    private ToolStripMenuItem ctxMenuItemDisplayReminder;
    private Label lblNotifCriteria;
    private Label llStartTrans;
    private Label llGotoWorklist;
    private ToolStripMenuItem ctxMenuItemDisplayVisualNotificationForHighPriority;
    private Label lblSuspendedValueSeparator;
    private Label lblToDoAllValueSeparator;
    private Label lblSuspendedValueWebDrive;
    private Label lblToDoAllValueWebDrive;
    private ToolTip toolTipManager;
    /// <summary>
    /// Data source bound to griDictations in InitializeComponent; its IsPriority, Author, Created
    /// and AudioLength columns are read in griDictations_InitializeRow.
    /// </summary>
    private DSNotifDictations dsNotifDictations;
    private Infragistics.Win.Misc.UltraLabel lblSeparator;
    private UltraGrid griDictations;
    #endregion

    #region constructors and overriden methods

    internal FrmNewDictNotif()
    {
      // Order matters: controls must exist before styling and images, and the context menu
      // handlers are attached last so that checking items from settings here does not raise
      // NotificationSettingChanged.
      Trace.LogEnter();
      InitializeComponent();
      initializeCustomStyles();
      initializeCustomStyles2019();
      RestoreSizeInFirstPaint = false;

      Image = Zentevik.GALNENIA.SpeechExec.Worklist.Resources.WLResources.mnu_file_open_dictation_l;
      picStartTran.Image = Zentevik.GALNENIA.SpeechExec.Worklist.Resources.WLResources.mnu_file_open_dictation_s;
      // The application icon is redrawn at 16x16 so it matches the size of the other link image.
      Bitmap curAppIcon = Zentevik.GALNENIA.SpeechExec.Worklist.Properties.
        AppSpecificResources.AppIcon.ToBitmap();
      curAppIcon = new Bitmap(curAppIcon, 16, 16);
      picShowWorklist.Image = curAppIcon;

      lblSuspendedValueLocal.Image = lblToDoAllValueLocal.Image = Zentevik.GALNENIA.SpeechExec.Worklist.Resources.WLResources.LocalDictations;
      lblSuspendedValueWebDrive.Image = lblToDoAllValueWebDrive.Image = Zentevik.GALNENIA.SpeechExec.Worklist.Resources.WLResources.WebDriveDictations;

      // Tooltips start from the initial zero counts and are rebuilt whenever a count setter runs.
      toolTipManager.SetToolTip(this.lblSuspendedValueLocal, this.labSuspInToDoText.Text + " " + String.Format(WLStrings.NUMBER_OF_DICTATIONS_IN_LOCAL_TODO, this._iNumOfWaitingDictValueLocal));
      toolTipManager.SetToolTip(this.lblToDoAllValueLocal, this.lblToDoAllText.Text + " " + String.Format(WLStrings.NUMBER_OF_DICTATIONS_IN_LOCAL_TODO, this._iNumOfAllDictValueLocal));

      toolTipManager.SetToolTip(this.lblSuspendedValueWebDrive, this.labSuspInToDoText.Text + " " + String.Format(WLStrings.NUMBER_OF_DICTATIONS_IN_WEBDRIVE_TODO, this._iNumOfWaitingDictValueWebDrive));
      toolTipManager.SetToolTip(this.lblToDoAllValueWebDrive, this.lblToDoAllText.Text + " " + String.Format(WLStrings.NUMBER_OF_DICTATIONS_IN_WEBDRIVE_TODO, this._iNumOfAllDictValueWebDrive));

      this.InitializeTimers();

      SetAndLockCheckboxesByUserSettings();

      UserSettController.UserSettingsChanged += new DelUserSettingsChanged(onUserSettingsChanged);

      // Places the criteria label 5 pixels right of whichever link ends further right, and
      // stretches it to the right edge of the local waiting count; with link right edges at 120
      // and 140 and that edge at 300, Left becomes 145 and Width 155.
      int linksRightMost = Math.Max(this.llGotoWorklist.Right, this.llStartTrans.Right);
      this.lblNotifCriteria.Left = linksRightMost + 5;
      this.lblNotifCriteria.Width = this.lblSuspendedValueLocal.Right - this.lblNotifCriteria.Left;

      // The dictation grid and its separator are hidden, and the form shrinks by the vertical span
      // from the grid's top to the separator's bottom.
      griDictations.Visible = false;
      lblSeparator.Visible = false;
      Height -= lblSeparator.Bottom - griDictations.Top;

      panContextMenuButton.BackgroundImageLayout = ImageLayout.Center;
      panCloseButton.BackgroundImageLayout = ImageLayout.Center;
      // Each button image is copied into a new Bitmap and scaled by the current DPI factor before
      // being set back.
      float scaleFactor = DpiHelper.GetScaleFactor();
      panContextMenuButton.BackgroundImage = ImageHelper.ResizeBitmap(new Bitmap(panContextMenuButton.BackgroundImage), scaleFactor);
      panCloseButton.BackgroundImage = ImageHelper.ResizeBitmap(new Bitmap(panCloseButton.BackgroundImage), scaleFactor);

      AttachContextMenuEventHandlers();
    }
    
    /// <summary>
    /// ORs one extended style bit onto the base form's parameters, so every style the base class
    /// sets is kept.
    /// </summary>
    protected override CreateParams CreateParams
    {
      get
      {
        CreateParams cp = base.CreateParams;
        cp.ExStyle |= 0x08000000;
        return cp;
      }
    }

    #endregion

    #region public methods

    /// <summary>
    /// Write-only; the text goes straight to the base window's Title.
    /// </summary>
    [Browsable(false)]
    internal string ExplanationText
    {
      set
      {
        this.Title = value;
      }
    }

    /// <summary>
    /// An empty string clears the label; any other value is prefixed with the localized caption
    /// from this form's resources and ": ". A null value is not equal to "", so it yields the
    /// caption followed by ": " and nothing after it.
    /// </summary>
    [Browsable(false)]
    internal string CriteriaText
    {
      set
      {
        if (value != "")
        {
          ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmNewDictNotif));
          this.lblNotifCriteria.Text = resources.GetString("lblNotifCriteria.Text") + ": " + value;
        }
        else
        {
          this.lblNotifCriteria.Text = "";
        }
      }
    }

    /// <summary>
    /// The setter uses Invoke, which waits, so the count and label are updated on the form's thread
    /// before the caller goes on; the getter returns the clamped value.
    /// </summary>
    [Browsable(false)]
    internal int NumOfWaitingDictValueLocal
    {
      get { return this._iNumOfWaitingDictValueLocal; }
      set
      {
        if (this.InvokeRequired)
        {
          this.Invoke(new Action<int, bool>(this.SetNumOfWaitingDictValue), value, true);
        }
        else
        {
          this.SetNumOfWaitingDictValue(value, true);
        }
      }
    }

    [Browsable(false)]
    internal int NumOfWaitingDictValueWebDrive
    {
      get { return this._iNumOfWaitingDictValueWebDrive; }
      set
      {
        if (this.InvokeRequired)
        {
          this.Invoke(new Action<int, bool>(this.SetNumOfWaitingDictValue), value, false);
        }
        else
        {
          this.SetNumOfWaitingDictValue(value, false);
        }
      }
    }

    /// <summary>
    /// Shared worker for both waiting-count setters: local selects the local label and field,
    /// otherwise the web drive ones. It does nothing once the form is disposed, so late updates
    /// from other threads are dropped.
    /// </summary>
    private void SetNumOfWaitingDictValue(int value, bool local)
    {
      Trace.LogEnter(value, local);
      if (!this.IsDisposed)
      {
        if (local)
        {
          _iNumOfWaitingDictValueLocal = value > 0 ? value : 0;
          this.lblSuspendedValueLocal.Text = this._iNumOfWaitingDictValueLocal.ToString();
          // Local tooltips exist only while the web drive column is shown; IsWebDriveEnabled
          // clears them when it hides that column, and this check keeps them cleared.
          if (_isShowingWebDriveDictations)
          {
            toolTipManager.SetToolTip(
              lblSuspendedValueLocal,
              labSuspInToDoText.Text + " " +
              string.Format(WLStrings.NUMBER_OF_DICTATIONS_IN_LOCAL_TODO, this._iNumOfWaitingDictValueLocal));
          }
        }
        else
        {
          // The web drive label and tooltip are always updated, even while hidden, so they hold
          // current values when the column is shown again.
          _iNumOfWaitingDictValueWebDrive = value > 0 ? value : 0;
          this.lblSuspendedValueWebDrive.Text = this._iNumOfWaitingDictValueWebDrive.ToString();
          toolTipManager.SetToolTip(
              lblSuspendedValueWebDrive,
              labSuspInToDoText.Text + " " +
              string.Format(WLStrings.NUMBER_OF_DICTATIONS_IN_WEBDRIVE_TODO, this._iNumOfWaitingDictValueWebDrive));
        }
      }
    }

    internal int NumOfAllDictValueLocal
    {
      get { return this._iNumOfAllDictValueLocal; }
      set
      {
        if (this.InvokeRequired)
        {
          this.Invoke(new Action<int, bool>(this.SetNumOfAllDictValue), value, true);
        }
        else
        {
          this.SetNumOfAllDictValue(value, true);
        }
      }
    }
    
    internal int NumOfAllDictValueWebDrive
    {
      get { return this._iNumOfAllDictValueWebDrive; }
      set
      {
        if (this.InvokeRequired)
        {
          this.Invoke(new Action<int, bool>(this.SetNumOfAllDictValue), value, false);
        }
        else
        {
          this.SetNumOfAllDictValue(value, false);
        }
      }
    }

    /// <summary>
    /// Same pattern as SetNumOfWaitingDictValue, applied to the total counts and their labels.
    /// </summary>
    private void SetNumOfAllDictValue(int value, bool local)
    {
      Trace.LogEnter(value, local);
      if (!this.IsDisposed)
      {
        if (local)
        {
          _iNumOfAllDictValueLocal = value > 0 ? value : 0;
          lblToDoAllValueLocal.Text = this._iNumOfAllDictValueLocal.ToString();
          if (_isShowingWebDriveDictations)
          {
            toolTipManager.SetToolTip(
              lblToDoAllValueLocal,
              lblToDoAllText.Text + " " +
              String.Format(WLStrings.NUMBER_OF_DICTATIONS_IN_LOCAL_TODO, this._iNumOfAllDictValueLocal));
          }
        }
        else
        {
          _iNumOfAllDictValueWebDrive = value > 0 ? value : 0;
          lblToDoAllValueWebDrive.Text = this._iNumOfAllDictValueWebDrive.ToString();
          toolTipManager.SetToolTip(
              lblToDoAllValueWebDrive,
              lblToDoAllText.Text + " " +
              String.Format(WLStrings.NUMBER_OF_DICTATIONS_IN_WEBDRIVE_TODO, this._iNumOfAllDictValueWebDrive));
        }
      }
    }

    /// <summary>
    /// Shows or hides the web drive column only when the requested state differs from the current
    /// one, so repeated sets of the same value change nothing.
    /// </summary>
    internal bool IsWebDriveEnabled
    {
      set
      {
        if (value)
        {
          if (!_isShowingWebDriveDictations)
          {
            _isShowingWebDriveDictations = true;

            // The width delta is the distance between the right edges of the two total-count
            // labels; with local at 200 and web drive at 260, the title bar and the window grow by
            // 60 pixels.
            int localToWebDriveWidth = lblToDoAllValueWebDrive.Right - lblToDoAllValueLocal.Right;
            lblToDoAllValueSeparator.Visible = lblToDoAllValueWebDrive.Visible = true;
            lblSuspendedValueSeparator.Visible = lblSuspendedValueWebDrive.Visible = true;

            panTitleBar.Width += localToWebDriveWidth;
            // The window's own width is changed by the main worklist form on its thread, not set
            // here.
            FormManager.I.WLMain.SetNotifWindowWidthInWLThread(this, localToWebDriveWidth);

            lblSuspendedValueLocal.Image = lblToDoAllValueLocal.Image = Zentevik.GALNENIA.SpeechExec.Worklist.Resources.WLResources.LocalDictations;

            toolTipManager.SetToolTip(
              lblToDoAllValueLocal,
              lblToDoAllText.Text + " " +
              String.Format(WLStrings.NUMBER_OF_DICTATIONS_IN_LOCAL_TODO, this._iNumOfAllDictValueLocal));

            // Local tooltips are rebuilt because hiding the column had cleared them.
            toolTipManager.SetToolTip(
              lblSuspendedValueLocal,
              labSuspInToDoText.Text + " " +
              String.Format(WLStrings.NUMBER_OF_DICTATIONS_IN_LOCAL_TODO, this._iNumOfWaitingDictValueLocal));
          }
        }
        else
        {
          if (_isShowingWebDriveDictations)
          {
            _isShowingWebDriveDictations = false; 
            
            // Measured before the labels are hidden, using the same formula as the enabling
            // branch, so turning the column off and on again restores the original width.
            int localToWebDriveWidth = lblToDoAllValueWebDrive.Right - lblToDoAllValueLocal.Right;
            lblToDoAllValueSeparator.Visible = lblToDoAllValueWebDrive.Visible = false;
            lblSuspendedValueSeparator.Visible = lblSuspendedValueWebDrive.Visible = false;

            panTitleBar.Width -= localToWebDriveWidth;
            FormManager.I.WLMain.SetNotifWindowWidthInWLThread(this, -localToWebDriveWidth);

            // Without a web drive column the local labels need no icon or tooltip to tell them
            // apart.
            lblSuspendedValueLocal.Image = lblToDoAllValueLocal.Image = null;

            toolTipManager.SetToolTip(this.lblToDoAllValueLocal, "");
            toolTipManager.SetToolTip(this.lblSuspendedValueLocal, "");
          }
        }
      }
    }

    #endregion
    #region private methods

    /// <summary>
    /// Applies the theme's text and border colours, overriding the blue link colour and grid text
    /// colour set in InitializeComponent.
    /// </summary>
    private void initializeCustomStyles2019()
    {
      panMain.ForeColor = StyleConstants2019.ForeColor;
      lblSeparator.StyleSetName = "";
      lblSeparator.Appearance.BorderColor = StyleConstants2019.BorderColor;
      griDictations.DisplayLayout.Override.CellAppearance.ForeColor = StyleConstants2019.ForeColor;
      llGotoWorklist.ForeColor = llStartTrans.ForeColor = StyleConstants2019.ForeColor;
    }

    private void initializeCustomStyles()
    {
      Trace.LogEnter();

      // ContextMenuStrip is a Control, so the menu receives the same foreground colour as the
      // labels.
      new List<Control>
      {
        this.lblNotifCriteria,
        this.lblSuspendedValueLocal,
        this.lblSuspendedValueWebDrive,
        this.lblToDoAllText,
        this.lblToDoAllValueLocal,
        this.lblToDoAllValueWebDrive,
        this.labSuspInToDoText,
        this.ctx
      }.ForEach((l) => l.ForeColor = StyleConstants2019.ForeColor);

      this.ctx.BackColor = System.Drawing.Color.White;
      // The tooltip keeps the system default text colour instead of the theme colour.
      this.toolTipManager.ForeColor = Control.DefaultForeColor;
    }

    /// <summary>
    /// Reads auto-close settings into the base window; the delay is stored in milliseconds, so a
    /// setting of 8 seconds becomes 8000. Also called when user settings change.
    /// </summary>
    internal void InitializeTimers()
    {
      Trace.LogEnter();
      this.AutomaticallyClose = UserSettController.I.getBoolItem(SettingIDs.Notif_AutoCloseNotificationEnabled).BoolValue;
      this.ShowBeforeFadeOut = UserSettController.I.getIntItem(SettingIDs.Notif_AutoCloseNotificationSeconds).IntValue * 1000;
    }

    internal void SetNotificationDictations(DSNotifDictations.DictationsDataTable dictations)
    {
    }

    internal void AddNotificationDication(IDictationProperty dictProp)
    {
    }

    internal void RemoveNotificationDication(string dictationFilePath)
    {
    }

    /// <summary>
    /// For each of the three settings, a null item leaves its menu entry unchanged; a locked item
    /// is shown with its value but disabled. Entries are never re-enabled here.
    /// </summary>
    private void SetAndLockCheckboxesByUserSettings()
    {
      Trace.LogEnter();
      BoolSettingItem notifSetting;
      notifSetting = UserSettController.I.getBoolItem(SettingIDs.Notif_ForAllDictations);
      if (notifSetting != null)
      {
        this.ctxMenuItemDisplayVisualNotification.Checked = notifSetting.BoolValue;
        if (notifSetting.Locked)
          // unavailability independet on selection event, user can't change it
          this.ctxMenuItemDisplayVisualNotification.Enabled = false;
      }
      notifSetting = UserSettController.I.getBoolItem(SettingIDs.Notif_ForUrgentDictationsOnly);
      if (notifSetting != null)
      {
        this.ctxMenuItemDisplayVisualNotificationForHighPriority.Checked = notifSetting.BoolValue;
        if (notifSetting.Locked)
          // unavailability independet on selection event, user can't change it
          this.ctxMenuItemDisplayVisualNotificationForHighPriority.Enabled = false;
      }
      notifSetting = UserSettController.I.getBoolItem(SettingIDs.Notif_ReminderEnabled);
      if (notifSetting != null)
      {
        this.ctxMenuItemDisplayReminder.Checked = notifSetting.BoolValue;
        if (notifSetting.Locked)
          // unavailability independet on selection event, user can't change it
          this.ctxMenuItemDisplayReminder.Enabled = false;
      }
    }

    private void onUserSettingsChanged(UserSettingsChangedEventArgs e)
    {
      Trace.LogEnter();
      // SetAndLockCheckboxesByUserSettings() changes "checked" state of 3 check-box controls 
      // -> each "changed" event calls "setNotificationSettingsToUserSettings", which reinitialize timers...
      InitializeTimers();
      // Handlers are reattached in finally so the menu keeps reporting user changes even if
      // loading settings throws.
      this.DetachContextMenuEventHandlers();
      try
      {
        // ...and save notification settings -> we have to set values only and then save them only by once
        this.SetAndLockCheckboxesByUserSettings();
      }
      finally
      {
        this.AttachContextMenuEventHandlers();
      }
    }

    /// <summary>
    /// The window is closed first in every branch. If the player is visible, a warning is shown
    /// instead of starting; if the next-dictation prompt is open, it is accepted; otherwise the
    /// start-next-transcription functionality runs.
    /// </summary>
    private void StartTranscription()
    {
      Trace.LogEnter();
      this.Close();
      if (PlayRecController.I.IsPlayerVisible)
      {
        MessageBox.Show(
          FormManager.I.TopMostForm,
          WLStrings.MESSAGE_CANT_TRANSCRIBE_NEXT_WHILE_RECORDER_OPEN,
          WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
          MessageBoxButtons.OK,
          MessageBoxIcon.Warning);
      }
      else if (FrmAskStartingNextDictation.IsOpen)
      {
        FrmAskStartingNextDictation.acceptIfOpen();
      }
      else
      {
        FunctionalityController.executeFunctionality(FunctionalityID.FUNC_START_NEXT_TRANSCRIPTION);
        // ^^ FunctionalityController calls (thru FormManager and FrmMain) call requered FunctionalityHandlers
        // FunctionalityHandlers execute the requered slots or forms of work-list (this.ShowWorklist() doesn't call any slot or function
        //  of FrmMain class or of the current form)
      }
    }

    /// <summary>
    /// When the player is visible, the current top-most window is activated instead of the
    /// application; the notification closes after activation in both cases.
    /// </summary>
    private void ShowWorklist()
    {
      Trace.LogEnter();
      if (PlayRecController.I.IsPlayerVisible)
      {
        IWindow topMostForm = FormManager.I.TopMostForm;
        if (topMostForm != null) topMostForm.ActivateForm();
      }
      else
      {
        FunctionalityHandlers.activateApplication();
        // ^^ FunctionalityController calls (thru FormManager and FrmMain) call requered FunctionalityHandlers
        // FunctionalityHandlers execut the requered slots or forms of work-list (at least activateApplication() 
        // execut FrmMain.ActivateOnTop())
      }
      this.Close();
    }

    /// <summary>
    /// Every call adds another subscription, so calls must be paired with
    /// DetachContextMenuEventHandlers, as in onUserSettingsChanged, or each change would be
    /// reported more than once.
    /// </summary>
    private void AttachContextMenuEventHandlers()
    {
      Trace.LogEnter();
      this.ctxMenuItemDisplayVisualNotification.CheckedChanged += new EventHandler(ctxNotificationSettingChanged);
      this.ctxMenuItemDisplayVisualNotificationForHighPriority.CheckedChanged += new EventHandler(ctxNotificationSettingChanged);
      this.ctxMenuItemDisplayReminder.CheckedChanged += new EventHandler(ctxNotificationSettingChanged);
    }

    private void DetachContextMenuEventHandlers()
    {
      Trace.LogEnter();

      // Each removal has its own try block, so a failure on one item still lets the others be
      // detached.
      try
      {
        this.ctxMenuItemDisplayVisualNotification.CheckedChanged -= new EventHandler(ctxNotificationSettingChanged);
      }
      catch { }

      try
      {
        this.ctxMenuItemDisplayVisualNotificationForHighPriority.CheckedChanged -= new EventHandler(ctxNotificationSettingChanged);
      }
      catch { }

      try
      {
        this.ctxMenuItemDisplayReminder.CheckedChanged -= new EventHandler(ctxNotificationSettingChanged);
      }
      catch { }
    }

    #endregion

    #region event-handlers
    
    #region Visible gui-operated event-handlers methods

    private void llStartTrans_Click(object sender, EventArgs e)
    {
      Trace.LogEnter();
      StartTranscription();
    }

    private void llGotoWorklist_Click(object sender, EventArgs e)
    {
      Trace.LogEnter();
      ShowWorklist();
    }

    private void FrmNewDictNotif_ContextMenuButtonClick(object sender, EventArgs e)
    {
      Trace.LogEnter();

      var point = Cursor.Position;
      var screen = Screen.FromPoint(point);
      // Opens the menu leftwards when it would pass the working area's width; with the cursor at x
      // 1850, menu width 200 and width 1920, 2050 is larger, so BelowLeft is used.
      var orientation = point.X + ctx.Width > screen.WorkingArea.Width ?
                            ToolStripDropDownDirection.BelowLeft
                            : ToolStripDropDownDirection.BelowRight;
      ctx.Show(Cursor.Position, orientation);
    }

    private void ctx_Closed(object sender, ToolStripDropDownClosedEventArgs e)
    {
      Trace.LogEnter();
      // The menu can close after the form has been disposed, for example when a menu action closed
      // the window.
      if (this.IsDisposed) return;

      this.panContextMenuButton.ResetAndRedraw();
    }

    private void ctxMenuItemStartTranscription_Click(object sender, EventArgs e)
    {
      Trace.LogEnter();
      this.StartTranscription();
    }

    private void ctxMenuItemShowWorklist_Click(object sender, EventArgs e)
    {
      Trace.LogEnter();
      this.ShowWorklist();
    }

    /// <summary>
    /// The "all dictations" and "urgent only" items are mutually exclusive but may both be off;
    /// unlike the reminder item they are not CheckOnClick, so clicks are handled here. Checking one
    /// while the other is on changes two Checked values and raises two setting notifications.
    /// </summary>
    private void ctxMenuItemDisplayVisualNotification_Click(object sender, EventArgs e)
    {
      Trace.LogEnter();
      if (this.ctxMenuItemDisplayVisualNotification.Checked)
      {
        this.ctxMenuItemDisplayVisualNotification.Checked = false;
      }
      else
      {
        this.ctxMenuItemDisplayVisualNotification.Checked = true;
        this.ctxMenuItemDisplayVisualNotificationForHighPriority.Checked = false;
      }
    }

    private void ctxMenuItemDisplayVisualNotificationForHighPriority_Click(object sender, EventArgs e)
    {
      Trace.LogEnter();
      if (this.ctxMenuItemDisplayVisualNotificationForHighPriority.Checked)
      {
        this.ctxMenuItemDisplayVisualNotificationForHighPriority.Checked = false;
      }
      else
      {
        this.ctxMenuItemDisplayVisualNotificationForHighPriority.Checked = true;
        this.ctxMenuItemDisplayVisualNotification.Checked = false;
      }
    }

    /// <summary>
    /// The two visual items are reported together: NotificationDisabled is true only when both are
    /// unchecked. Starting with "all" checked and clicking "urgent" gives first {disabled false,
    /// all true, urgent true}, then {disabled false, all false, urgent true}.
    /// </summary>
    private void ctxNotificationSettingChanged(object sender, EventArgs e)
    {
      Dictionary<SettingID, bool> changedSettings = new Dictionary<SettingID, bool>();
      if (sender.Equals(this.ctxMenuItemDisplayVisualNotification) || sender.Equals(this.ctxMenuItemDisplayVisualNotificationForHighPriority))
      {
        changedSettings.Add(SettingIDs.Notif_NotificationDisabled, !ctxMenuItemDisplayVisualNotification.Checked && !ctxMenuItemDisplayVisualNotificationForHighPriority.Checked);
        changedSettings.Add(SettingIDs.Notif_ForAllDictations, ctxMenuItemDisplayVisualNotification.Checked);
        changedSettings.Add(SettingIDs.Notif_ForUrgentDictationsOnly, ctxMenuItemDisplayVisualNotificationForHighPriority.Checked);
      }
      if (sender.Equals(this.ctxMenuItemDisplayReminder))
      {
        changedSettings.Add(SettingIDs.Notif_ReminderEnabled, ctxMenuItemDisplayReminder.Checked);
      }

      // Nothing is raised for senders other than the three items or when no listener is attached.
      if (changedSettings.Count > 0 && this.NotificationSettingChanged != null)
        this.NotificationSettingChanged(changedSettings);
    }

    #endregion Visible gui-operated event-handlers methods

    /// <summary>
    /// Priority rows are drawn in bold; each visible cell gets a tooltip made of the property's
    /// display name and the cell content. Author uses the raw value and may be empty, while Created
    /// and AudioLength use the grid's formatted text.
    /// </summary>
    private void griDictations_InitializeRow(object sender, InitializeRowEventArgs e)
    {
      if ((bool)e.Row.Cells[dsNotifDictations.Dictations.IsPriorityColumn.ColumnName].Value)
        e.Row.Appearance.FontData.Bold = DefaultableBoolean.True;
      e.Row.Cells[dsNotifDictations.Dictations.AuthorColumn.ColumnName].ToolTipText =
        DictContWrapper.getDictationPropertyInfoObject("Author").DisplayName + ": " +
        e.Row.Cells[dsNotifDictations.Dictations.AuthorColumn.ColumnName].Value?.ToString();
      e.Row.Cells[dsNotifDictations.Dictations.CreatedColumn.ColumnName].ToolTipText =
        DictContWrapper.getDictationPropertyInfoObject("CreationDateTime").DisplayName + ": " +
        e.Row.Cells[dsNotifDictations.Dictations.CreatedColumn.ColumnName].Text;
      e.Row.Cells[dsNotifDictations.Dictations.AudioLengthColumn.ColumnName].ToolTipText =
        DictContWrapper.getDictationPropertyInfoObject("DictationLength").DisplayName + ": " +
        e.Row.Cells[dsNotifDictations.Dictations.AudioLengthColumn.ColumnName].Text;
    }

    #endregion event-handlers

    /// <summary>
    /// Besides the designer components, the form unsubscribes from the static user-settings event,
    /// which would otherwise keep calling onUserSettingsChanged on a disposed form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
        try
        {
          UserSettController.UserSettingsChanged -= new DelUserSettingsChanged(onUserSettingsChanged);
        }
        catch
        { }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Designer layout: the grid shows one band without headers or editing, with FilePath hidden
    /// and IsPriority as a narrow first column. The two row layouts differ only in AudioLength,
    /// which sits under Created at origin (4,2) in "AudioLengthInNewRow" and beside it at (6,0) in
    /// "Normal".
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNewDictNotif));
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Dictations", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Author");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Created");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AudioLength");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FilePath");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsPriority");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.RowLayout rowLayout1 = new Infragistics.Win.UltraWinGrid.RowLayout("AudioLengthInNewRow");
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo1 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "Author", -1, Infragistics.Win.DefaultableBoolean.False);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo2 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "Created", -1, Infragistics.Win.DefaultableBoolean.False);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo3 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "AudioLength", -1, Infragistics.Win.DefaultableBoolean.False);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo4 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "FilePath", -1, Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo5 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "IsPriority", -1, Infragistics.Win.DefaultableBoolean.False);
            Infragistics.Win.UltraWinGrid.RowLayout rowLayout2 = new Infragistics.Win.UltraWinGrid.RowLayout("Normal");
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo6 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "Author", -1, Infragistics.Win.DefaultableBoolean.False);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo7 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "Created", -1, Infragistics.Win.DefaultableBoolean.False);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo8 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "AudioLength", -1, Infragistics.Win.DefaultableBoolean.False);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo9 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "FilePath", -1, Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo10 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "IsPriority", -1, Infragistics.Win.DefaultableBoolean.False);
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            this.panMain = new System.Windows.Forms.Panel();
            this.lblSuspendedValueSeparator = new System.Windows.Forms.Label();
            this.lblToDoAllValueSeparator = new System.Windows.Forms.Label();
            this.lblSuspendedValueWebDrive = new System.Windows.Forms.Label();
            this.lblToDoAllValueWebDrive = new System.Windows.Forms.Label();
            this.llGotoWorklist = new System.Windows.Forms.Label();
            this.llStartTrans = new System.Windows.Forms.Label();
            this.lblNotifCriteria = new System.Windows.Forms.Label();
            this.picShowWorklist = new System.Windows.Forms.PictureBox();
            this.picStartTran = new System.Windows.Forms.PictureBox();
            this.lblSuspendedValueLocal = new System.Windows.Forms.Label();
            this.labSuspInToDoText = new System.Windows.Forms.Label();
            this.lblToDoAllValueLocal = new System.Windows.Forms.Label();
            this.lblToDoAllText = new System.Windows.Forms.Label();
            this.ctx = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxMenuItemStartTranscription = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxMenuItemShowWorklist = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ctxMenuItemDisplayVisualNotification = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxMenuItemDisplayVisualNotificationForHighPriority = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxMenuItemDisplayReminder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTipManager = new System.Windows.Forms.ToolTip(this.components);
            this.dsNotifDictations = new Zentevik.GALNENIA.SpeechExec.Worklist.Forms.DataSets.DSNotifDictations();
            this.lblSeparator = new Infragistics.Win.Misc.UltraLabel();
            this.griDictations = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.pictIcon)).BeginInit();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picShowWorklist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStartTran)).BeginInit();
            this.ctx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsNotifDictations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.griDictations)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            // 
            // panCloseButton
            // 
            resources.ApplyResources(this.panCloseButton, "panCloseButton");
            // 
            // panContextMenuButton
            // 
            resources.ApplyResources(this.panContextMenuButton, "panContextMenuButton");
            // 
            // panTitleBar
            // 
            resources.ApplyResources(this.panTitleBar, "panTitleBar");
            // 
            // panMain
            // 
            resources.ApplyResources(this.panMain, "panMain");
            this.panMain.Controls.Add(this.lblSuspendedValueSeparator);
            this.panMain.Controls.Add(this.lblToDoAllValueSeparator);
            this.panMain.Controls.Add(this.lblSuspendedValueWebDrive);
            this.panMain.Controls.Add(this.lblToDoAllValueWebDrive);
            this.panMain.Controls.Add(this.llGotoWorklist);
            this.panMain.Controls.Add(this.llStartTrans);
            this.panMain.Controls.Add(this.lblNotifCriteria);
            this.panMain.Controls.Add(this.picShowWorklist);
            this.panMain.Controls.Add(this.picStartTran);
            this.panMain.Controls.Add(this.lblSuspendedValueLocal);
            this.panMain.Controls.Add(this.labSuspInToDoText);
            this.panMain.Controls.Add(this.lblToDoAllValueLocal);
            this.panMain.Controls.Add(this.lblToDoAllText);
            this.panMain.Name = "panMain";
            // 
            // lblSuspendedValueSeparator
            // 
            resources.ApplyResources(this.lblSuspendedValueSeparator, "lblSuspendedValueSeparator");
            this.lblSuspendedValueSeparator.Name = "lblSuspendedValueSeparator";
            // 
            // lblToDoAllValueSeparator
            // 
            resources.ApplyResources(this.lblToDoAllValueSeparator, "lblToDoAllValueSeparator");
            this.lblToDoAllValueSeparator.Name = "lblToDoAllValueSeparator";
            // 
            // lblSuspendedValueWebDrive
            // 
            resources.ApplyResources(this.lblSuspendedValueWebDrive, "lblSuspendedValueWebDrive");
            this.lblSuspendedValueWebDrive.Name = "lblSuspendedValueWebDrive";
            // 
            // lblToDoAllValueWebDrive
            // 
            resources.ApplyResources(this.lblToDoAllValueWebDrive, "lblToDoAllValueWebDrive");
            this.lblToDoAllValueWebDrive.Name = "lblToDoAllValueWebDrive";
            // 
            // llGotoWorklist
            // 
            resources.ApplyResources(this.llGotoWorklist, "llGotoWorklist");
            this.llGotoWorklist.Cursor = System.Windows.Forms.Cursors.Hand;
            this.llGotoWorklist.ForeColor = System.Drawing.Color.Blue;
            this.llGotoWorklist.Name = "llGotoWorklist";
            this.llGotoWorklist.Click += new System.EventHandler(this.llGotoWorklist_Click);
            // 
            // llStartTrans
            // 
            resources.ApplyResources(this.llStartTrans, "llStartTrans");
            this.llStartTrans.Cursor = System.Windows.Forms.Cursors.Hand;
            this.llStartTrans.ForeColor = System.Drawing.Color.Blue;
            this.llStartTrans.Name = "llStartTrans";
            this.llStartTrans.Click += new System.EventHandler(this.llStartTrans_Click);
            // 
            // lblNotifCriteria
            // 
            resources.ApplyResources(this.lblNotifCriteria, "lblNotifCriteria");
            this.lblNotifCriteria.Name = "lblNotifCriteria";
            // 
            // picShowWorklist
            // 
            resources.ApplyResources(this.picShowWorklist, "picShowWorklist");
            this.picShowWorklist.Name = "picShowWorklist";
            this.picShowWorklist.TabStop = false;
            // 
            // picStartTran
            // 
            resources.ApplyResources(this.picStartTran, "picStartTran");
            this.picStartTran.Name = "picStartTran";
            this.picStartTran.TabStop = false;
            // 
            // lblSuspendedValueLocal
            // 
            resources.ApplyResources(this.lblSuspendedValueLocal, "lblSuspendedValueLocal");
            this.lblSuspendedValueLocal.Name = "lblSuspendedValueLocal";
            // 
            // labSuspInToDoText
            // 
            resources.ApplyResources(this.labSuspInToDoText, "labSuspInToDoText");
            this.labSuspInToDoText.Name = "labSuspInToDoText";
            // 
            // lblToDoAllValueLocal
            // 
            resources.ApplyResources(this.lblToDoAllValueLocal, "lblToDoAllValueLocal");
            this.lblToDoAllValueLocal.Name = "lblToDoAllValueLocal";
            // 
            // lblToDoAllText
            // 
            resources.ApplyResources(this.lblToDoAllText, "lblToDoAllText");
            this.lblToDoAllText.Name = "lblToDoAllText";
            // 
            // ctx
            // 
            this.ctx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxMenuItemStartTranscription,
            this.ctxMenuItemShowWorklist,
            this.toolStripSeparator1,
            this.ctxMenuItemDisplayVisualNotification,
            this.ctxMenuItemDisplayVisualNotificationForHighPriority,
            this.ctxMenuItemDisplayReminder});
            this.ctx.Name = "ctx";
            resources.ApplyResources(this.ctx, "ctx");
            this.ctx.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.ctx_Closed);
            // 
            // ctxMenuItemStartTranscription
            // 
            this.ctxMenuItemStartTranscription.Name = "ctxMenuItemStartTranscription";
            resources.ApplyResources(this.ctxMenuItemStartTranscription, "ctxMenuItemStartTranscription");
            this.ctxMenuItemStartTranscription.Click += new System.EventHandler(this.ctxMenuItemStartTranscription_Click);
            // 
            // ctxMenuItemShowWorklist
            // 
            this.ctxMenuItemShowWorklist.Name = "ctxMenuItemShowWorklist";
            resources.ApplyResources(this.ctxMenuItemShowWorklist, "ctxMenuItemShowWorklist");
            this.ctxMenuItemShowWorklist.Click += new System.EventHandler(this.ctxMenuItemShowWorklist_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // ctxMenuItemDisplayVisualNotification
            // 
            this.ctxMenuItemDisplayVisualNotification.Name = "ctxMenuItemDisplayVisualNotification";
            resources.ApplyResources(this.ctxMenuItemDisplayVisualNotification, "ctxMenuItemDisplayVisualNotification");
            this.ctxMenuItemDisplayVisualNotification.Click += new System.EventHandler(this.ctxMenuItemDisplayVisualNotification_Click);
            // 
            // ctxMenuItemDisplayVisualNotificationForHighPriority
            // 
            this.ctxMenuItemDisplayVisualNotificationForHighPriority.Name = "ctxMenuItemDisplayVisualNotificationForHighPriority";
            resources.ApplyResources(this.ctxMenuItemDisplayVisualNotificationForHighPriority, "ctxMenuItemDisplayVisualNotificationForHighPriority");
            this.ctxMenuItemDisplayVisualNotificationForHighPriority.Click += new System.EventHandler(this.ctxMenuItemDisplayVisualNotificationForHighPriority_Click);
            // 
            // ctxMenuItemDisplayReminder
            // 
            this.ctxMenuItemDisplayReminder.CheckOnClick = true;
            this.ctxMenuItemDisplayReminder.Name = "ctxMenuItemDisplayReminder";
            resources.ApplyResources(this.ctxMenuItemDisplayReminder, "ctxMenuItemDisplayReminder");
            // 
            // toolTipManager
            // 
            this.toolTipManager.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            // 
            // dsNotifDictations
            // 
            this.dsNotifDictations.DataSetName = "DSNotifDictations";
            this.dsNotifDictations.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // lblSeparator
            // 
            appearance4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(161)))), ((int)(((byte)(209)))));
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|";
            this.lblSeparator.Appearance = appearance4;
            this.lblSeparator.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            resources.ApplyResources(this.lblSeparator, "lblSeparator");
            this.lblSeparator.Name = "lblSeparator";
            // 
            // griDictations
            // 
            resources.ApplyResources(this.griDictations, "griDictations");
            this.griDictations.DataSource = this.dsNotifDictations;
            appearance17.BackColor = System.Drawing.Color.Transparent;
            appearance17.BorderColor = System.Drawing.Color.Transparent;
            appearance17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
            resources.ApplyResources(appearance17, "appearance17");
            appearance17.ForceApplyResources = "FontData|";
            this.griDictations.DisplayLayout.Appearance = appearance17;
            this.griDictations.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand1.ColHeadersVisible = false;
            ultraGridColumn1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance1.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            ultraGridColumn1.CellAppearance = appearance1;
            ultraGridColumn1.Header.VisiblePosition = 1;
            ultraGridColumn1.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn1.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn1.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn1.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn1.TabStop = false;
            ultraGridColumn1.Width = 165;
            ultraGridColumn2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "";
            ultraGridColumn2.CellAppearance = appearance2;
            ultraGridColumn2.Header.VisiblePosition = 2;
            ultraGridColumn2.RowLayoutColumnInfo.OriginX = 4;
            ultraGridColumn2.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn2.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn2.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn2.TabStop = false;
            ultraGridColumn2.Width = 87;
            ultraGridColumn3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "";
            ultraGridColumn3.CellAppearance = appearance3;
            ultraGridColumn3.Header.VisiblePosition = 3;
            ultraGridColumn3.RowLayoutColumnInfo.OriginX = 6;
            ultraGridColumn3.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn3.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn3.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn3.TabStop = false;
            ultraGridColumn3.Width = 80;
            ultraGridColumn4.Header.VisiblePosition = 4;
            ultraGridColumn4.Hidden = true;
            ultraGridColumn4.RowLayoutColumnInfo.OriginX = 6;
            ultraGridColumn4.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn4.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn4.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn5.Header.VisiblePosition = 0;
            ultraGridColumn5.MinWidth = 7;
            ultraGridColumn5.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn5.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn5.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn5.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn5.Width = 7;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5});
            ultraGridBand1.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
            ultraGridBand1.Expandable = false;
            appearance18.BorderColor = System.Drawing.Color.Transparent;
            ultraGridBand1.Override.ActiveRowAppearance = appearance18;
            rowLayoutColumnInfo1.OriginX = 2;
            rowLayoutColumnInfo1.OriginY = 0;
            rowLayoutColumnInfo1.SpanX = 2;
            rowLayoutColumnInfo1.SpanY = 2;
            rowLayoutColumnInfo2.OriginX = 4;
            rowLayoutColumnInfo2.OriginY = 0;
            rowLayoutColumnInfo2.SpanX = 2;
            rowLayoutColumnInfo2.SpanY = 2;
            rowLayoutColumnInfo3.OriginX = 4;
            rowLayoutColumnInfo3.OriginY = 2;
            rowLayoutColumnInfo3.SpanX = 2;
            rowLayoutColumnInfo3.SpanY = 2;
            rowLayoutColumnInfo4.OriginX = 6;
            rowLayoutColumnInfo4.OriginY = 0;
            rowLayoutColumnInfo4.SpanX = 2;
            rowLayoutColumnInfo4.SpanY = 2;
            rowLayoutColumnInfo5.OriginX = 0;
            rowLayoutColumnInfo5.OriginY = 0;
            rowLayoutColumnInfo5.SpanX = 2;
            rowLayoutColumnInfo5.SpanY = 2;
            rowLayout1.ColumnInfos.AddRange(new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo[] {
            rowLayoutColumnInfo1,
            rowLayoutColumnInfo2,
            rowLayoutColumnInfo3,
            rowLayoutColumnInfo4,
            rowLayoutColumnInfo5});
            rowLayout1.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
            rowLayoutColumnInfo6.OriginX = 2;
            rowLayoutColumnInfo6.OriginY = 0;
            rowLayoutColumnInfo6.SpanX = 2;
            rowLayoutColumnInfo6.SpanY = 2;
            rowLayoutColumnInfo7.OriginX = 4;
            rowLayoutColumnInfo7.OriginY = 0;
            rowLayoutColumnInfo7.SpanX = 2;
            rowLayoutColumnInfo7.SpanY = 2;
            rowLayoutColumnInfo8.OriginX = 6;
            rowLayoutColumnInfo8.OriginY = 0;
            rowLayoutColumnInfo8.SpanX = 2;
            rowLayoutColumnInfo8.SpanY = 2;
            rowLayoutColumnInfo9.OriginX = 6;
            rowLayoutColumnInfo9.OriginY = 0;
            rowLayoutColumnInfo9.SpanX = 2;
            rowLayoutColumnInfo9.SpanY = 2;
            rowLayoutColumnInfo10.OriginX = 0;
            rowLayoutColumnInfo10.OriginY = 0;
            rowLayoutColumnInfo10.SpanX = 2;
            rowLayoutColumnInfo10.SpanY = 2;
            rowLayout2.ColumnInfos.AddRange(new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo[] {
            rowLayoutColumnInfo6,
            rowLayoutColumnInfo7,
            rowLayoutColumnInfo8,
            rowLayoutColumnInfo9,
            rowLayoutColumnInfo10});
            rowLayout2.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
            ultraGridBand1.RowLayouts.AddRange(new Infragistics.Win.UltraWinGrid.RowLayout[] {
            rowLayout1,
            rowLayout2});
            ultraGridBand1.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
            this.griDictations.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.griDictations.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.griDictations.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.griDictations.DisplayLayout.DefaultSelectedBackColor = System.Drawing.Color.Transparent;
            this.griDictations.DisplayLayout.DefaultSelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            appearance22.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance22.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance22.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance22.FontData, "appearance22.FontData");
            resources.ApplyResources(appearance22, "appearance22");
            appearance22.ForceApplyResources = "FontData|";
            this.griDictations.DisplayLayout.GroupByBox.Appearance = appearance22;
            appearance23.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance23.FontData, "appearance23.FontData");
            resources.ApplyResources(appearance23, "appearance23");
            appearance23.ForceApplyResources = "FontData|";
            this.griDictations.DisplayLayout.GroupByBox.BandLabelAppearance = appearance23;
            this.griDictations.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.griDictations.DisplayLayout.GroupByBox.Hidden = true;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance24.BackColor2 = System.Drawing.SystemColors.Control;
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance24.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance24.FontData, "appearance24.FontData");
            resources.ApplyResources(appearance24, "appearance24");
            appearance24.ForceApplyResources = "FontData|";
            this.griDictations.DisplayLayout.GroupByBox.PromptAppearance = appearance24;
            this.griDictations.DisplayLayout.MaxColScrollRegions = 1;
            this.griDictations.DisplayLayout.MaxRowScrollRegions = 1;
            this.griDictations.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.False;
            this.griDictations.DisplayLayout.Override.ActiveCellBorderThickness = 0;
            this.griDictations.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.griDictations.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.griDictations.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.griDictations.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.griDictations.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.griDictations.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            this.griDictations.DisplayLayout.Override.AllowGroupMoving = Infragistics.Win.UltraWinGrid.AllowGroupMoving.NotAllowed;
            this.griDictations.DisplayLayout.Override.AllowGroupSwapping = Infragistics.Win.UltraWinGrid.AllowGroupSwapping.NotAllowed;
            this.griDictations.DisplayLayout.Override.AllowMultiCellOperations = Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.None;
            this.griDictations.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.griDictations.DisplayLayout.Override.AllowRowLayoutCellSpanSizing = Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing.None;
            this.griDictations.DisplayLayout.Override.AllowRowLayoutColMoving = Infragistics.Win.Layout.GridBagLayoutAllowMoving.None;
            this.griDictations.DisplayLayout.Override.AllowRowLayoutLabelSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.None;
            this.griDictations.DisplayLayout.Override.AllowRowLayoutLabelSpanSizing = Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing.None;
            this.griDictations.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.False;
            this.griDictations.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.griDictations.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.griDictations.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
            this.griDictations.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            appearance25.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance25.FontData, "appearance25.FontData");
            resources.ApplyResources(appearance25, "appearance25");
            appearance25.ForceApplyResources = "FontData|";
            this.griDictations.DisplayLayout.Override.CardAreaAppearance = appearance25;
            appearance26.BorderColor = System.Drawing.Color.Transparent;
            appearance26.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance26.FontData, "appearance26.FontData");
            resources.ApplyResources(appearance26, "appearance26");
            appearance26.ForceApplyResources = "FontData|";
            this.griDictations.DisplayLayout.Override.CellAppearance = appearance26;
            this.griDictations.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.griDictations.DisplayLayout.Override.CellPadding = 0;
            this.griDictations.DisplayLayout.Override.GroupByColumnsHidden = Infragistics.Win.DefaultableBoolean.True;
            appearance27.BackColor = System.Drawing.SystemColors.Control;
            appearance27.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance27.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance27.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance27.FontData, "appearance27.FontData");
            resources.ApplyResources(appearance27, "appearance27");
            appearance27.ForceApplyResources = "FontData|";
            this.griDictations.DisplayLayout.Override.GroupByRowAppearance = appearance27;
            resources.ApplyResources(appearance28, "appearance28");
            resources.ApplyResources(appearance28.FontData, "appearance28.FontData");
            appearance28.ForceApplyResources = "FontData|";
            this.griDictations.DisplayLayout.Override.HeaderAppearance = appearance28;
            this.griDictations.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.griDictations.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance29.BackColor = System.Drawing.Color.Transparent;
            appearance29.BorderColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance29.FontData, "appearance29.FontData");
            resources.ApplyResources(appearance29, "appearance29");
            appearance29.ForceApplyResources = "FontData|";
            this.griDictations.DisplayLayout.Override.RowAppearance = appearance29;
            this.griDictations.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance30.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance30.FontData, "appearance30.FontData");
            resources.ApplyResources(appearance30, "appearance30");
            appearance30.ForceApplyResources = "FontData|";
            this.griDictations.DisplayLayout.Override.SelectedCellAppearance = appearance30;
            appearance31.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance31.FontData, "appearance31.FontData");
            resources.ApplyResources(appearance31, "appearance31");
            appearance31.ForceApplyResources = "FontData|";
            this.griDictations.DisplayLayout.Override.SelectedRowAppearance = appearance31;
            this.griDictations.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.griDictations.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.griDictations.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.griDictations.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.griDictations.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.None;
            this.griDictations.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.None;
            this.griDictations.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.griDictations.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.griDictations.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.griDictations.Name = "griDictations";
            this.griDictations.TabStop = false;
            // 
            // FrmNewDictNotif
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblSeparator);
            this.Controls.Add(this.griDictations);
            this.Controls.Add(this.panMain);
            this.FadeOutDuration = 1000D;
            this.FadeOutStep = 10;
            this.MaxTransparency = 0.9;
            this.Name = "FrmNewDictNotif";
            this.Title = "You have new dictations for transcription.";
            this.ContextMenuButtonClick += new System.EventHandler(this.FrmNewDictNotif_ContextMenuButtonClick);
            this.Controls.SetChildIndex(this.panTitleBar, 0);
            this.Controls.SetChildIndex(this.pictIcon, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.panContextMenuButton, 0);
            this.Controls.SetChildIndex(this.panCloseButton, 0);
            this.Controls.SetChildIndex(this.panMain, 0);
            this.Controls.SetChildIndex(this.griDictations, 0);
            this.Controls.SetChildIndex(this.lblSeparator, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictIcon)).EndInit();
            this.panMain.ResumeLayout(false);
            this.panMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picShowWorklist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStartTran)).EndInit();
            this.ctx.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dsNotifDictations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.griDictations)).EndInit();
            this.ResumeLayout(false);

    }

    #endregion
  }
}
