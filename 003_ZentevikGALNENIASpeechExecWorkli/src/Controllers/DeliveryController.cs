#region Using declarations

using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Specialized;
using System.Threading;
using System.Diagnostics;

using SpeechExec.Core.UI.WinForms.Forms;

using Zentevik.GALNENIA.SpeechExec.Common;
using Zentevik.GALNENIA.SpeechExec.Common.Resources;

using Zentevik.GALNENIA.SpeechExec.Delivery;

using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;
using Zentevik.GALNENIA.SpeechExec.Worklist.Workflow;
using Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Properties;

using Zentevik.GALNENIA.SpeechExec.Common.Utility;

using Zentevik.GALNENIA.SpeechExec.DictController;

using Zentevik.GALNENIA.SpeechExec.Delivery.Templates;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;

using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Delivery.Mapi;
using System.Timers;

using Zentevik.GALNENIA.SpeechExec.Shared.Exceptions;
using SpExec.Common.Profiles.Delivery;
using SpExec.Common.Profiles;
using SpExec.Core.UI;

#endregion

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// Implementation of Delivery Controller class
    /// </summary>
    internal sealed class DeliveryController
    {
        #region Consts

        /// <summary>
        /// Receiving folders are named with this prefix, and deleteUnusedReceivingFolders searches
        /// for the literal pattern "RCV*". The two must stay in step, or leftover folders from
        /// earlier sessions are no longer found and cleaned up.
        /// </summary>
        private const string RECEIVING_FOLDER_PREFIX = "RCV";

        #endregion

        #region Member variables

        #region Singleton imp

        private static DeliveryController m_I;

        #endregion

        /// <summary>
        /// An empty string means the path is not set yet. makeReceivingFolder only builds a new
        /// receiving folder name when m_sReceivingPath is "", and deinitializeInstance resets all
        /// four paths to "".
        /// </summary>
        private string m_sReceivingPath                                     = "";
        private string m_sInbox                                             = "";
        private string m_sOutbox                                            = "";
        private string m_sSentItems                                         = "";

        /// <summary>
        /// Delivery progress form
        /// </summary>
        private FrmDeliveryProgress m_frmPrg;

        /// <summary>
        /// Delivery routines
        /// </summary>
        private Delivery.Delivery m_objDel;

        /// <summary>
        /// The performer owns the delivery thread. The timer is a System.Timers.Timer, so its
        /// Elapsed event runs on a thread-pool thread rather than the UI thread.
        /// </summary>
        private DeliveryPerformer m_delPerformer;
        private System.Timers.Timer m_timDelivery;

        /// <summary>
        /// Static, so it lives independently of the singleton instance. It is logged off and
        /// cleared in deinitialize even when m_I is already null.
        /// </summary>
        private static Redemption32Controller _redemption32BitController;

        #endregion

        #region Singleton imp


        /// <summary>
        /// Private constructor: doesn't do anything, only avoids implicit default public ctor.
        /// </summary>
        private DeliveryController()
        {
            Trace.LogEnter();
        }

        #endregion

        #region Properties

        /// <summary>
        /// DeliveryController singleton object instance.
        /// </summary>
        internal static DeliveryController I
        {
            // May return null before initialize or after deinitialize. It also stays non-null when
            // initializeInstance failed, in which case m_objDel is null and
            // IsDeliverySubsystemAvailable reports false.
            get
            {
                return m_I;
            }
        }

        #endregion

        #region Static methods

        #region Initialize/Deinit

        /// <summary>
        /// Initialisation code. Call this once before using the controller!
        /// </summary>
        internal static void initialize()
        {
            // Calling deinitialize first makes a repeated initialize tear down the previous
            // instance, its receiving folder and its event subscriptions before the new one is
            // built. A failure to set up the 32-bit Redemption controller is only logged, so the
            // rest of delivery still initializes without it.
            Trace.LogEnter();

            // in case
            deinitialize();

            // one alloc
            m_I = new DeliveryController();
            m_I.initializeInstance();

            try
            {
                _redemption32BitController = RedemptionFactory.InitializeFor32BitExecution();
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }
        }

        /// <summary>
        /// Deinitialisation code. Call this before program closing!
        /// </summary>
        internal static void deinitialize()
        {
            // Redemption is logged off before the null check, so the static controller is released
            // even when no instance exists.
            Trace.LogEnter();

            redemptionDeinit();

            // allowed
            if (m_I == null)
            {
                return;
            }

            // free up memory there
            m_I.deinitializeInstance();
            m_I = null;
        }

        private static void redemptionDeinit()
        {
            // Clearing the field after LogOff makes a second call a no-op.
            if (_redemption32BitController is not null)
            {
                _redemption32BitController.LogOff();
                _redemption32BitController = null;
            }
        }

        #endregion

        #region Global initialization methods

        /// <summary>
        /// Make global receiving folder
        /// </summary>
        internal void makeReceivingFolder()
        {
            // The folder is created only once per instance. Later calls, such as the one at the
            // start of every delivery session, keep the existing path and only re-check that it is
            // writable. When the user temp location is not writable, a fresh name under the system
            // temp directory is used and that directory is created.
            Trace.LogEnter();

            // try the configured base folder
            if (m_sReceivingPath == "")
                m_sReceivingPath = Zentevik.GALNENIA.SpeechExec.Common.Utility.DirectoryHelper.addMissingBackslash(
                    createReceivingFolderName(
                    UserSettController.QuickAccess.USER_TEMP_PATH));

            if (!Zentevik.GALNENIA.SpeechExec.Common.Utility.DirectoryHelper.directoryWritable(ReceivingPath))
            {
                // initialize with the temporary folder if possible
                m_sReceivingPath = createReceivingFolderName(Zentevik.GALNENIA.SpeechExec.Common.Utility.DirectoryHelper.getTempDirectory());
                Zentevik.GALNENIA.SpeechExec.Common.Utility.DirectoryHelper.createDirectory(ReceivingPath);
            }
        }

        private string createReceivingFolderName(string sBaseFolder)
        {
            Trace.LogEnter(sBaseFolder);

            // The name joins the prefix, the current Environment.TickCount and the first 5 hex
            // characters of a new GUID. For example, TickCount 123456 and GUID "3f2a9c…" give
            // "RCV123456_3f2a9", which keeps names apart across restarts and instances.
            return Path.Combine(sBaseFolder, 
                RECEIVING_FOLDER_PREFIX + Environment.TickCount.ToString() + "_" + Guid.NewGuid().ToString("N").Substring(0,5));
        }
        #endregion

        #region PlugIn testing and configuration methods

        internal bool TestPlugins(ArrayList logItems)
        {
            // Without a Delivery object, a single "not initialized" log item is added and false is
            // returned without testing anything. Otherwise the active manual e-mail and FTP
            // profiles are applied first, so the test runs against the same plug-in settings a
            // delivery session would use.
            Trace.LogEnter();

            if (m_objDel == null)
            {

                LogItem item = new LogItem();
                item.ItemName = WLStrings.MESSAGE_TITLE_DELIVERY_GENERIC;
                item.Description = CommonErrorStrings.SPX_E_NOT_INITIALIZED;
                item.FullDescription = CommonErrorStrings.SPX_E_NOT_INITIALIZED;

                logItems.Add(item);

                return false;
            }
            LogItem liItem;

            // The plug-ins of the active profiles are tested, set up as a delivery cycle sets them up.
            applyEMailConfiguration(m_objDel);
            FTPProfile objFTPProfile = getManDelActiveFTPProfile();
            if (objFTPProfile != null)
                m_objDel.ApplyXMLSettingsString(DeliveryUIHelper.I.getPluginIDFromProfile(objFTPProfile), objFTPProfile.SpecialSettingString);

            Hashtable htDescr = new Hashtable(6);
            Hashtable htFullDescr = new Hashtable(6);

            bool bRet = m_objDel.TestPlugins(htDescr, htFullDescr);

            // Each key of htDescr is turned into one log item. The key must also be present in
            // htFullDescr, because its value is read with ToString. Keys not listed in the switch
            // still produce an item, only without an ItemName.
            foreach (string sTest in htDescr.Keys)
            {
                liItem = new LogItem();
                liItem.Description = htDescr[sTest].ToString();
                liItem.FullDescription = htFullDescr[sTest].ToString();

                switch (sTest)
                {
                    case "PlugInSMAPI":
                        liItem.ItemName = WLStrings.DELIVERY_SIMPLE_MAPI;
                        break;

                    case "PlugInMAPI":
                        liItem.ItemName = WLStrings.DELIVERY_EXTENDED_MAPI;
                        break;

                    case "PlugInPOPSMTP":
                        liItem.ItemName = WLStrings.DELIVERY_SMTP_POP;
                        break;

                    case "PlugInFTP":
                        liItem.ItemName = WLStrings.DELIVERY_FTP;
                        break;

                    case "PlugInGroupwise":
                        liItem.ItemName = WLStrings.DELIVERY_NOVELL_GROUPWISE;
                        break;

                    case "PlugInNotes":
                        liItem.ItemName = WLStrings.DELIVERY_LOTUS_NOTES;
                        break;
                }

                logItems.Add(liItem);
            }

            return bRet;
        }

        #endregion

        #region User Setting update methods

        private void UpdateDeliveryFolderPaths()
        {
            // Copies the inbox, outbox and sent-items paths from the user settings. It runs at
            // start-up and again on every settings change, so a delivery always reads the current
            // paths through the helper properties.
            Trace.LogEnter();

            // inbox path
            m_sInbox = UserSettController.QuickAccess.USER_INBOX_PATH;
            Trace.Log("DeliveryController.initializeInstance: inbox. path: " + m_sInbox);

            // OutBox path
            m_sOutbox = UserSettController.QuickAccess.USER_OUTBOX_PATH;
            Trace.Log("DeliveryController.initializeInstance: outbox. path: " + m_sOutbox);

            // sentitems path
            m_sSentItems = UserSettController.QuickAccess.USER_SENT_FOLDER_PATH;
            Trace.Log("DeliveryController.initializeInstance: sentitems path: " + m_sSentItems);
        }

        #endregion

        #endregion

        #region Ctor/Dtor

        private void CreateProgressFormIfNeeded()
        {
            // The form is built once and reused across sessions while it is alive. It starts as a
            // non-top-level window so that it can exist hidden for timer-started sessions, and
            // innerStart turns it top-level only when it must be shown.
            Trace.LogEnter();

            // form is still alive
            if (m_frmPrg != null)
            {
                return;
            }

            try
            {
                m_frmPrg = new FrmDeliveryProgress();
                m_frmPrg.StopClick += FrmDeliveryProgress_StopClick;
                // Reading Handle forces the native window to be created now, so later calls on the
                // form find a real handle.
                m_frmPrg.TopLevel = false;

                // for some reason, the internal handle is not
                // created until we start to use it
                IntPtr hWnd = m_frmPrg.Handle;
            }
            catch (Exception ex)
            {
                Trace.LogError("Delivery progress form cannot be initialised!");
                Trace.LogError(ex);

                // A form failure tears down the whole delivery instance, not only the form, and
                // then reports the error to the user.
                deinitializeInstance();

                FormManager.MsgBox(ErrorHelper.ErrorString(ex), "Delivery initialisation error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Initialisation code of singleton object: call this once before using it!
        /// </summary>
        private void initializeInstance()
        {
            // Order matters here. Old temp directories and empty RCV folders are removed before
            // makeReceivingFolder creates this session's folder, so the new empty folder cannot be
            // deleted by the cleanup. The paths are read before Initialize receives them. The
            // performer must exist before enableDeliverySendNowIfPossible, because
            // IsDeliveryTransferPossible checks it.
            Trace.LogEnter();

            try
            {
                m_objDel = new Delivery.Delivery();

                // delete temp folders if any are hanging around
                Delivery.Delivery.DeleteTempDirectories();
                deleteUnusedReceivingFolders();

                // update all paths from user settings
                makeReceivingFolder();
                Trace.Log("DeliveryController.initializeInstance: receiving path: " + m_sReceivingPath);
                UpdateDeliveryFolderPaths();

                RedemptionFactory.Initialize();

                // and make sure it initializes at once at
                // app startup
                m_objDel.Initialize(
                    (IDictationPropertyControl)DictContWrapper.DictPropController,
                    m_sInbox, m_sOutbox, m_sSentItems, ReceivingPath,
                    UICommon.UserSettings.LocalPreferencesManager.I.LocalPreferencesFilePath);

                // init delivery performer
                initDeliveryPerformer();

                // add events
                UserSettController.UserSettingsChanged += onUserSettingsChanged;

                // send now button is initialized only after we can decide
                // if we have plugins configured
                enableDeliverySendNowIfPossible();

                // Timer is used for automatic start of delivery.
                // Initialized according to the user settings.
                m_timDelivery = new System.Timers.Timer();
                // A new timer starts out stopped. setDeliveryTimer decides from the auto-send
                // settings whether and how often it runs.
                m_timDelivery.Stop();
                m_timDelivery.Elapsed += onDeliveryTimerElapsed;
                setDeliveryTimer();
            }
            catch (Exception ex)
            {
                Trace.LogError("Delivery cannot be initialised!");
                Trace.LogError(ex);

                // After a failure, the instance stays in m_I but with m_objDel null and the paths
                // cleared, so IsDeliverySubsystemAvailable reports false and the send-now button
                // is not enabled through it.
                deinitializeInstance();

                FormManager.MsgBox(ErrorHelper.ErrorString(ex), "Delivery initialisation error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FrmDeliveryProgress_StopClick(object sender, EventArgs e)
        {
            Trace.LogEnter();

            // A stop click while no session runs is ignored. The request only sets a flag that the
            // delivery thread polls between steps and in progress callbacks.
            if (IsDeliveryRunning)
            {
                requestStop();
            }
        }

        /// <summary>
        /// Recalculates the timer because of config changes
        /// </summary>
        private void setDeliveryTimer()
        {
            Trace.LogEnter();

            // Auto-send needs both an existing settings controller and the enabled flag. Otherwise
            // the timer is stopped and no interval is read.
            bool bEnabled = UserSettController.I != null && UserSettController.QuickAccess.WL_AutoSendEnabled;

            // check if enabled
            if (!bEnabled)
            {
                m_timDelivery.Stop();

                return;
            }


            // The setting is in minutes. For example, 5 becomes 300000 ms, and 0 stops the timer
            // instead of starting it with a zero interval.
            int iInterval = UserSettController.I.getIntItem(SettingIDs.WL_AutoSendMinutes).IntValue;

            // get the value in milliseconds
            iInterval *= 60000; // 1 min

            if (iInterval == 0)
            {
                m_timDelivery.Stop();

                return;
            }

            // do we count this?
            if (m_timDelivery.Enabled && m_timDelivery.Interval != iInterval)
            {
                // When the running timer has a different interval, it is stopped and given the new
                // one. Enabling it again below then restarts the count with that interval. A
                // running timer with the same interval keeps its current count.
                m_timDelivery.Stop();
                m_timDelivery.Interval = iInterval;
            }

            // timer enabled
            else if (!m_timDelivery.Enabled)
            {
                // A stopped timer only needs the interval before the final Enabled assignment
                // starts it.
                m_timDelivery.Interval = iInterval;
            }

            // start or change timer if interval changed!
            m_timDelivery.Enabled = bEnabled;
        }

        /// <summary>
        /// This method start incoming deliver everytime if needed
        /// </summary>
        private void onDeliveryTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Auto-delivery runs only while the receive-now function is enabled. The actual start
            // is marshalled to the main window thread by startByTimer, since this handler runs on
            // a timer thread.
            Trace.LogEnter();

            // check if enabled and send now is enabled at the moment
            if (FunctionalityController.isFunctionalityEnabled(FunctionalityID.MNU_FILE_RECEIVE_NOW))
            {
                startByTimer();
            }
        }

        /// <summary>
        /// Handle user setting changes: we have to update paths
        /// </summary>
        /// <param name="e"></param>
        private void onUserSettingsChanged(UserSettingsChangedEventArgs e)
        {
            Trace.LogEnter();

            // now just update paths, set timer
            UpdateDeliveryFolderPaths();
            // The button state and the timer are recomputed because a settings change can switch
            // e-mail profiles, auto-send or its interval.
            enableDeliverySendNowIfPossible();
            setDeliveryTimer();
        }

        private void initDeliveryPerformer()
        {
            Trace.LogEnter();

            // Every performer event is raised from the delivery thread, so these handlers run on
            // that thread and not on the UI thread.
            m_delPerformer = new DeliveryPerformer();
            m_delPerformer.DeliveryThreadStopped += m_delPerformer_DeliveryThreadStopped;
            m_delPerformer.DeliveryProgressItemPrepared += m_delPerformer_DeliveryProgressItemPrepared;
            m_delPerformer.DeliveryProgressItemUpdated += m_delPerformer_DeliveryProgressItemUpdated;
            m_delPerformer.DeliveryInitSuccessful += m_delPerformer_DeliveryInitSuccessful;
            m_delPerformer.DeliveryRoutingStarted += m_delPerformer_DeliveryRoutingStarted;
        }

        /// <summary>
        /// Deinitialisation subfunction: 
        /// </summary>
        private void deinitializeInstance()
        {
            Trace.LogEnter();

            // The receiving folder is deleted recursively together with anything still in it.
            // Clearing m_sReceivingPath makes a later makeReceivingFolder create a new one.
            DirectoryHelper.deleteDirectorySafe(m_sReceivingPath, true);
            m_sReceivingPath = "";
            m_sInbox = "";
            m_sOutbox = "";
            m_sSentItems = "";

            // Each teardown step has its own try block, so a failure in one still lets the
            // following steps run. This matters because the method is also called from the
            // finalizer and from failed initialization.
            try
            {
                UserSettController.UserSettingsChanged -= onUserSettingsChanged;
            }
            catch { }

            try
            {
                if (m_frmPrg != null)
                {
                    m_frmPrg.StopClick -= FrmDeliveryProgress_StopClick;
                }
            }
            catch { }

            try
            {
                if (m_frmPrg != null)
                {
                    m_frmPrg.Close();
                }
            }
            catch { }

            try
            {
                if (m_frmPrg != null)
                {
                    m_frmPrg.Dispose();
                }
            }
            catch { }

            // does not need dispose there
            if (m_objDel != null)
                m_objDel = null;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~DeliveryController()
        {
            try
            {
                deinitializeInstance();
            }
            catch { }
        }

        #endregion

        #region Helper properties

        /// <summary>
        /// Get the Receiving folder path (ends with backslash)
        /// </summary>
        private string ReceivingPath
        {
            get
            {
                return m_sReceivingPath;
            }
        }

        /// <summary>
        /// Get the Inbox path (ends with backslash)
        /// </summary>
        private string InboxPath
        {
            get
            {
                return m_sInbox;
            }
        }

        /// <summary>
        /// Get the Outbox path (ends with backslash)
        /// </summary>
        private string OutboxPath
        {
            get
            {
                return m_sOutbox;
            }
        }

        /// <summary>
        /// Get the sent items path (ends with backslash)
        /// </summary>
        private string SentItemsPath
        {
            get
            {
                return m_sSentItems;
            }
        }

        /// <summary>
        /// Returns true if inner object is instanced
        /// </summary>
        internal static bool IsDeliverySubsystemAvailable
        {
            get
            {
                // True only once initializeInstance has created the Delivery object and until
                // deinitializeInstance clears it.
                return m_I != null && m_I.m_objDel != null;
            }
        }

        /// <summary>
        /// Returns true if we can run a delivery
        /// </summary>
        internal static bool IsDeliveryTransferPossible
        {
            get
            {
                return (IsAnyEmailAvailable || IsAnyFTPAvailable) && I.m_delPerformer != null;
            }
        }

        /// <summary>
        /// Returns true if we can run an e-mail delivery
        /// </summary>
        internal static bool IsAnyEmailAvailable
        {
            get
            {
                // Needs a resolvable manual-delivery e-mail profile. A profile ID that names no
                // existing profile counts as unavailable.
                return IsDeliverySubsystemAvailable && I.getManDelActiveEmailProfile() != null;
            }
        }

        /// <summary>
        /// Check if manual delivery is available
        /// </summary>
        internal static bool IsManDelEmailAvailable
        {
            get
            {
                // Unlike IsAnyEmailAvailable, this also accepts the quick-send option when no
                // active profile is set. It requires manual e-mail delivery to be enabled in the
                // settings.
                return IsDeliverySubsystemAvailable
                    && UserSettController.QuickAccess.ManDel_EMailEnabled
                    && (I.getManDelActiveEmailProfile() != null || UserSettController.QuickAccess.Del_EmailUseQuickSend);
            }
        }

        internal static bool IsDictFinishDelEmailAvailable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Check if user defined and enough parameters
        /// </summary>
        internal static bool IsAnyFTPAvailable
        {
            get
            {
                // Returns false in every case, so enableManualFTPIfPossible never enables the FTP
                // upload menu, and FTP never makes a transfer possible.
                return false;
            }
        }

        /// <summary>
        /// Check if user defined and enough parameters
        /// </summary>
        internal static bool IsManDelFTPAvailable
        {
            get
            {
                return false;
            }
        }

        internal static bool IsDictFinishDelFTPAvailable
        {
            get
            {
                return false;
            }
        }

        internal bool IsDeliveryRunning
        {
            get
            {
                // Reads the performer's flag, which is guarded by the performer's lock.
                return m_delPerformer != null && m_delPerformer.DeliveryRunning;
            }
        }

        /// <summary>
        /// Handle of the progress form
        /// </summary>
        internal IntPtr ProgressWindowHandle
        {
            get
            {
                // Returns IntPtr.Zero unless the form exists, is not disposed and is visible.
                // During timer-started sessions the form stays hidden, so callers get IntPtr.Zero
                // then. Exceptions while reading the handle also yield IntPtr.Zero.
                IntPtr hWnd = IntPtr.Zero;

                // try at least!
                if (m_frmPrg != null && !m_frmPrg.IsDisposed && m_frmPrg.Visible)
                {
                    try
                    {
                        hWnd = m_frmPrg.Handle;
                    }
                    catch { }
                }

                return hWnd;
            }
        }

        #endregion

        #region Helper functions

        #region Active Profile Get functions

        /// <summary>
        /// Returns the active profile
        /// </summary>
        /// <returns></returns>
        private EMailProfileBase getDPMDownloadDelActiveEmailProfile()
        {
            // Each profile getter pairs a setting that stores an active profile ID with the
            // setting that stores the profile collection. The as-casts turn a profile of the wrong
            // kind into null.
            Trace.LogEnter();

            return getActiveProfile(SettingIDs.DPM_ActiveMailProfileIDAfterDownload, SettingIDs.WL_EMailProfiles) as EMailProfileBase;
        }

        private EMailProfileBase getDictFinishDelActiveEmailProfile()
        {
            Trace.LogEnter();

            return getActiveProfile(SettingIDs.Dict_ActiveMailProfileIDWhenDictFinished, SettingIDs.WL_EMailProfiles) as EMailProfileBase;
        }

        private FTPProfile getDPMDownloadDelActiveFTPProfile()
        {
            Trace.LogEnter();

            return getActiveProfile(SettingIDs.DPM_ActiveFTPProfileIDAfterDownload, SettingIDs.WL_FTPProfiles) as FTPProfile;
        }

        private FTPProfile getDictFinishDelActiveFTPProfile()
        {
            Trace.LogEnter();

            return getActiveProfile(SettingIDs.Dict_ActiveFTPProfileIDWhenDictFinished, SettingIDs.WL_FTPProfiles) as FTPProfile;
        }

        private EMailProfileBase getManDelActiveEmailProfile()
        {
            Trace.LogEnter();

            return getActiveProfile(SettingIDs.ManDel_ActiveMailProfileID, SettingIDs.WL_EMailProfiles) as EMailProfileBase;
        }

        private FTPProfile getManDelActiveFTPProfile()
        {
            Trace.LogEnter();

            return getActiveProfile(SettingIDs.WL_FTPActiveProfileID, SettingIDs.WL_FTPProfiles) as FTPProfile;
        }

        /// <summary>
        /// Returns the active profile of the given setting ID
        /// </summary>
        /// <param name="activeProfileSettID">the setting ID which contains the name of the active profile</param>
        /// <param name="profileCollSettID">the setting ID which contain the profile collection</param>
        /// <returns></returns>
        private DeliveryProfileBase getActiveProfile(SettingID activeProfileSettID, SettingID profileCollSettID)
        {
            Trace.LogEnter();

            // A missing settings controller, a missing string item or an exception while reading
            // the item all leave the ID null or empty, so the method returns null. The same
            // happens when the ID is not in the collection.
            string activeProfileID = "";
            try { activeProfileID = UserSettController.I?.getStringItem(activeProfileSettID)?.Value; }
            catch { }

            if (string.IsNullOrEmpty(activeProfileID))
                return null;

            ProfileCollection profs = UserSettController.I.getProfileColl(profileCollSettID);
            if (profs != null && profs.Exists(activeProfileID))
                return profs[activeProfileID] as DeliveryProfileBase;

            // no active profile found
            return null;
        }
        #endregion

        private void setMailTemplateToAddresses(MailTemplateClass template, string[] arrToAddresses)
        {
            Trace.LogEnter();

            template.To = arrToAddresses;
        }

        private string[] getMailTemplateAttachments(MailTemplateClass template)
        {
            Trace.LogEnter();

            if (template != null)
                return template.Attachments;

            return null;
        }

        /// <summary>
        /// Add the attachments to the collection, skipping those already in it
        /// </summary>
        /// <param name="arrAttachFiles">Attachments to add</param>
        /// <param name="collTarget">Collection to extend (created if null)</param>
        private void addAttachmentsToColl(string[] arrAttachFiles, ref StringCollection collTarget)
        {
            Trace.LogEnter();

            // The target is created even when there is nothing to add, so callers always get a
            // non-null collection back. Duplicates are detected with StringCollection.Contains,
            // which compares strings exactly, so paths differing only in case are both kept.
            if (collTarget == null)
            {
                collTarget = new StringCollection();
            }

            if (arrAttachFiles == null || arrAttachFiles.Length == 0)
            {
                return;
            }

            for (int i = 0; i < arrAttachFiles.Length; i++)
            {
                if (!collTarget.Contains(arrAttachFiles[i]))
                {
                    collTarget.Add(arrAttachFiles[i]);
                }
            }
        }

        /// <summary>
        /// Configuration of mail driver
        /// </summary>
        /// <param name="objDel">Delivery object</param>
        private string applyEMailConfiguration(Delivery.Delivery objDel)
        {
            Trace.LogEnter();

            // Returns the plug-in ID of the applied profile, or "" when no active manual e-mail
            // profile exists. reconfigureDelivery treats "" as "no e-mail this session".
            EMailProfileBase objMailProfile = getManDelActiveEmailProfile();
            string sPluginID = "";

            // set to null if profile not found or not defined
            if (objMailProfile != null)
            {
                sPluginID = DeliveryUIHelper.I.getPluginIDFromProfile(objMailProfile);
                objDel.ApplyXMLSettingsString(sPluginID, objMailProfile.SpecialSettingString);
            }

            return sPluginID;
        }

        /// <summary>
        /// Apply a preconfigured email to a template
        /// </summary>
        /// <param name="template"></param>
        private void applyPreconfEmailContentsToTemplate(MailTemplateClass template, string sPreconfXMLContents)
        {
            Trace.LogEnter(sPreconfXMLContents);

            // The input must not be null, since Trim is called on it. Text that is only whitespace
            // leaves the template unchanged.
            sPreconfXMLContents = sPreconfXMLContents.Trim();

            if (sPreconfXMLContents != "")
            {
                template.ApplySettingsAsXML(sPreconfXMLContents, false);
            }
        }
        #endregion

        #region Public functions

        /// <summary>
        /// Disable delivery send now button (MNU_FILE_RECEIVE_NOW)
        /// </summary>
        internal static void disableDeliveryTransfer()
        {
            Trace.LogEnter();

            // Only disables the function. Re-enabling goes through
            // enableDeliverySendNowIfPossible.
            FunctionalityController.disableFunctionality(FunctionalityID.MNU_FILE_RECEIVE_NOW);
        }

        /// <summary>
        /// Enable manual deliver button (MNU_FILE_SEND_EMAIL) if possible
        /// </summary>
        internal static void enableManualEMailIfPossible()
        {
            // Only ever enables the menu item. Disabling it is left to other code.
            Trace.LogEnter();

            // manual activites with dictation: try to enable
            if (IsManDelEmailAvailable)
            {
                FunctionalityController.enableFunctionality(FunctionalityID.MNU_FILE_SEND_EMAIL);
            }
        }

        internal static void enableManualFTPIfPossible()
        {
            Trace.LogEnter();

            if (IsManDelFTPAvailable)
            {
                FunctionalityController.enableFunctionality(FunctionalityID.MNU_FILE_UPLOAD_FTP);
            }
        }

        internal static void enableDeliverySendNowIfPossible()
        {
            Trace.LogEnter();

            // The button stays enabled while a session is running. Clicking it then goes through
            // innerStart, which shows the progress form again without starting a second session.
            bool bEnabled
                = IsDeliveryTransferPossible
                || (m_I != null && m_I.IsDeliveryRunning);

            FunctionalityController.setFunctionalityEnabledState(
                FunctionalityID.MNU_FILE_RECEIVE_NOW, bEnabled, true);
        }

        internal void showDictationDeliveryPropDialog(string sDictFileName, string sDelInfo)
        {
            Trace.LogEnter(sDictFileName, sDelInfo);

            // Needs the Delivery object created by initializeInstance, so it must not be called
            // when IsDeliverySubsystemAvailable is false.
            m_objDel.DisplayDeliveryItem(FormManager.I.TopMostForm, sDictFileName, sDelInfo);
        }

        internal void requestStop()
        {
            Trace.LogEnter();

            // Has no effect when no session is running, so a stop flag cannot stay set into the
            // next session.
            if (m_delPerformer != null && m_delPerformer.DeliveryRunning)
            {
                m_delPerformer.RequestStop();
            }
        }

        #endregion

        #region Delivery main methods

        internal void start()
        {
	        Trace.LogEnter();

            // The manual start always shows the progress form.
            innerStart(true);
        }

        /// <summary>
        /// Autostart feature: starts the delivery on the main window's thread
        /// without showing the progress form.
        /// </summary>
        private void startByTimer()
        {
            Trace.LogEnter();

            // Re-invokes itself synchronously on the main window thread, so innerStart and the
            // form work always happen on the UI thread.
            if (FormManager.I.WLMain.InvokeRequired)
            {
                FormManager.I.WLMain.Invoke((Action)startByTimer);

                return;
            }

            innerStart(false);
        }

        /// <summary>
        /// This routine does the precheck of delivery, puts up the initial GUI, if necessary (the visibility of the 
        /// initial window on the main WL windows is determined only by the existence of the delivery module)
        /// and starts up the delivery module thread, which does everything else till the end.
        /// Only one instance of this thread exists throughout the time! Therefor this forms' close button is disabled
        /// ---
        /// Autostart feature was implemented - in this case is appear sync window
        /// </summary>
        private void innerStart(bool bShowProgressForm)
        {
            Trace.LogEnter(bShowProgressForm);

            // The form is shown before the running check. A start request during a running session
            // brings the progress window back up without touching the performer.
            CreateProgressFormIfNeeded();

            if (bShowProgressForm)
            {
                m_frmPrg.TopLevel = true;
                m_frmPrg.Owner = FormManager.I.WLMain;

                m_frmPrg.Show();
            }

            // avoid running second delivery session
            if (m_delPerformer != null && !IsDeliveryRunning)
            {
                // stop timer there
                m_timDelivery.Stop();

                // stop? or not!
                m_frmPrg.reinit();
                // The form is reset before the performer starts, so the progress items raised by
                // the new thread land in an empty list. The timer stopped just above is restarted
                // by setDeliveryTimer when the thread-stopped event arrives.
                m_delPerformer.start();
            }
        }

        /// <summary>
        /// Delete all old empty receiving folders which are there for any reason
        /// </summary>
        private void deleteUnusedReceivingFolders()
        {
            Trace.LogEnter();

            // get all RCV folders (possibly from interrupted earlier delivery sessions)
            string[] arrFolders = null;

            try
            {
                // A temp path that is missing or unreadable leaves the list null, and cleanup is
                // skipped. A folder is removed only when both its subfolder list and its file list
                // come back empty. Folders with content are logged and kept.
                arrFolders = Directory.GetDirectories(UserSettController.QuickAccess.USER_TEMP_PATH, "RCV*");
            }
            catch { }

            // exit if nothing is there to do
            if (arrFolders == null || arrFolders.Length == 0)
            {
                return;
            }

            // try to delete the RCV folders - chances are they're all empty
            string[] arrSubDirs = null;
            string[] arrFiles = null;
            foreach (string sFolder in arrFolders)
            {
                try
                {
                    // do not touch those which have items in there!
                    try
                    {
                        arrSubDirs = Directory.GetDirectories(sFolder);
                    }
                    catch { }

                    if (arrSubDirs != null && arrSubDirs.Length != 0)
                    {
                        Trace.LogError("Old receiving folder has subfolders:" + sFolder);
                        continue;
                    }

                    // do not touch those which have items in there!
                    try
                    {
                        arrFiles = Directory.GetFiles(sFolder);
                    }
                    catch { }

                    if (arrFiles != null && arrFiles.Length != 0)
                    {
                        Trace.LogError("Old receiving folder contains files:" + sFolder);
                        continue;
                    }

                    // the right time now!
                    DirectoryHelper.deleteDirectorySafe(sFolder, true);
                }
                catch
                {
                    Trace.LogError("Couldn't delete old receiving folder:" + sFolder);
                }

                // The arrays are reset so that a failed listing for the next folder does not reuse
                // the previous folder's result and skip or delete it wrongly.
                arrSubDirs = null;
                arrFiles = null;
            }
        }

        internal void enableProgressWindow()
        {
            Trace.LogEnter();

            try
            {
                // Enabled is changed only when needed. Exceptions are swallowed because these
                // calls come from the delivery thread while a plug-in window opens or closes.
                if (m_frmPrg != null && !m_frmPrg.IsDisposed && !m_frmPrg.Enabled)
                {
                    m_frmPrg.Enabled = true;
                }
            }
            catch { }
        }

        internal void disableProgressWindow()
        {
            Trace.LogEnter();

            try
            {
                if (m_frmPrg != null && !m_frmPrg.IsDisposed && m_frmPrg.Enabled)
                {
                    m_frmPrg.Enabled = false;
                }
            }
            catch { }
        }

        #endregion

        #region EventHandler methods

        private void m_delPerformer_DeliveryProgressItemPrepared(DeliveryProgressEventArgs e)
        {
            Trace.LogEnter();

            // The null checks let the performer raise events after deinitializeInstance or before
            // a form exists without failing.
            if (m_frmPrg != null)
            {
                m_frmPrg.addProgressItem(e.ProgItem);
            }
        }

        private void m_delPerformer_DeliveryProgressItemUpdated(DeliveryProgressEventArgs e)
        {
            Trace.LogEnter();

            if (m_frmPrg != null)
            {
                m_frmPrg.updateProgItem(e.ProgItem);
            }
        }

        private void m_delPerformer_DeliveryInitSuccessful(object sender, EventArgs e)
        {
            Trace.LogEnter();

            // Stop becomes usable only after configuration succeeded. The routing-started and
            // thread-stopped handlers below disable it again.
            if (m_frmPrg != null)
            {
                m_frmPrg.StopButtonEnabled = true;
            }
        }

        private void m_delPerformer_DeliveryRoutingStarted(object sender, EventArgs e)
        {
            Trace.LogEnter();

            if (m_frmPrg != null)
            {
                m_frmPrg.StopButtonEnabled = false;
            }
        }

        private void m_delPerformer_DeliveryThreadStopped(object sender, EventArgs e)
        {
            Trace.LogEnter();

            // After a session ends, the send-now button state and the auto-send timer are
            // recomputed, and the timer restarts if auto-send is still on.
            if (m_frmPrg != null)
            {
                m_frmPrg.StopButtonEnabled = false;
            }

            enableDeliverySendNowIfPossible();
            setDeliveryTimer();
        }


        #endregion

        #region Inner classes: DeliveryProgressEventArgs

        /// <summary>
        /// Carries one progress item per event. Each prepared or updated notification gets a new
        /// instance, while the item it points to is shared and mutated across notifications.
        /// </summary>
        internal class DeliveryProgressEventArgs : System.ComponentModel.CancelEventArgs
        {
            internal DeliveryProgressItem ProgItem;
        }

        internal delegate void DelDeliveryProgressItemPrepared(DeliveryProgressEventArgs e);
        internal delegate void DelDeliveryProgressItemUpdated(DeliveryProgressEventArgs e);

        #endregion
        #region Inner classes: DeliveryPerformer
        /// <summary>
        /// Runs delivery sessions on a dedicated foreground STA thread and reports each step as a
        /// DeliveryProgressItem. Access to the running and stop flags goes through m_LockObj.
        /// </summary>
        private sealed class DeliveryPerformer
        {
            #region Nested class: ReconfigureDeliveryResult

            /// <summary>
            /// The default value has every flag false and no plug-in ID. reconfigureDelivery sets
            /// only what is configured.
            /// </summary>
            private struct ReconfigureDeliveryResult
            {
                internal bool UseEmail;
                internal string EMailPluginID;

                internal bool UseFTP;

                internal bool UseDialUp;
            }
            #endregion

            #region Member variables

            /// <summary>
            /// Created signalled, so the first startThread passes at once. WaitOne resets it, and
            /// the delivery thread sets it again only after marking itself running. That handshake
            /// keeps a second start from slipping in before the first thread has set its running
            /// flag.
            /// </summary>
            private AutoResetEvent m_evStartSynchronizingEvent  = new AutoResetEvent(true);
            private Object m_LockObj                            = new Object();

            /// <summary>
            /// Read through the locked properties. Both flags describe the current session only,
            /// and startThread clears the stop flag before each new thread.
            /// </summary>
            private bool m_bDeliveryRunning;
            private bool m_bStopRequested = false;
            private System.Threading.Thread m_threadDel;
            /// <summary>
            /// Each session gets its own Delivery object, separate from the controller's m_objDel,
            /// so configuring a session does not change the instance used for plug-in tests and
            /// property dialogs.
            /// </summary>
            private Delivery.Delivery m_objDel;
            /// <summary>
            /// The step that receives percentage and cancel updates from the delivery module. It is
            /// null whenever no step accepts progress, and onDeliveryProgressEvent then ignores
            /// updates.
            /// </summary>
            private DeliveryProgressItem m_actualProgressItem = null;

            #endregion

            #region Events

            internal event EventHandler DeliveryThreadStopped;
            internal event EventHandler DeliveryInitSuccessful;
            internal event EventHandler DeliveryRoutingStarted;

            internal event DelDeliveryProgressItemPrepared DeliveryProgressItemPrepared;
            internal event DelDeliveryProgressItemUpdated DeliveryProgressItemUpdated;

            #endregion

            #region Properties

            internal bool DeliveryRunning
            {
                get
                {
                    lock (m_LockObj)
                    {
                        return m_bDeliveryRunning;
                    }
                }
            }

            // do not stop
            private bool StopRequested
            {
                get
                {
                    lock (m_LockObj)
                    {
                        return m_bStopRequested;
                    }
                }
            }

            #endregion

            #region Public functions: control

            internal void start()
            {
                // Nothing happens while a session runs or when the controller has no Delivery
                // object.
                Trace.LogEnter();

                // start non-interactive performer
                if (!DeliveryRunning && DeliveryController.IsDeliverySubsystemAvailable)
                    startThread();
            }

            /// <summary>
            /// Stop running delivery as soon as possible, if any
            /// </summary>
            internal void RequestStop()
            {
                Trace.LogEnter();

                lock (m_LockObj)
                {
                    m_bStopRequested = true;
                }
            }

            #endregion

            #region Private functions: control

            /// <summary>
            /// Set global variable safely
            /// </summary>
            /// <param name="bRunning"></param>
            private void setDeliveryRunning(bool bRunning)
            {
                Trace.LogEnter(bRunning);

                lock (m_LockObj)
                {
                    m_bDeliveryRunning = bRunning;
                }
            }

            private void startThread()
            {
                Trace.LogEnter();

                // A non-null m_threadDel means a thread was started and has not yet passed
                // OnDeliveryThreadStopped, so no new thread is created then.
                if (m_threadDel == null)
                {
                    // wait for safe running thread
                    m_evStartSynchronizingEvent.WaitOne();

                    // we can't start the new thread unless the previous one is finished
                    if (DeliveryRunning)
                        return;

                    m_bStopRequested = false;

                    m_threadDel = new System.Threading.Thread(doDeliveryInThread);
                    // for Delivery progress form handle!
                    m_threadDel.TrySetApartmentState(ApartmentState.STA);
                    // STA is needed for the progress form handle. As a foreground thread, it keeps
                    // the process alive until the session ends.
                    m_threadDel.Name = "WL_DELIVERY " + DateTime.Now;
                    m_threadDel.IsBackground = false;   // we would like to check the result ASAP
                    m_threadDel.Start();
                }
            }

            /// <summary>
            /// Get really unknown delivery fail infos
            /// </summary>
            /// <param name="arFailInfos">Array of all to handle</param>
            /// <returns>New array, only really unknown ones</returns>
            private DeliveryFailInfo[] CollectDistinctUnknownDeliveryFailInfos(DeliveryFailInfo[] arFailInfos)
            {
                // Keeps only entries of unknown type, and of those only the first per dictation
                // name. For example, [A unknown, A unknown, B known, C unknown] gives [A, C]. The
                // comparison is on DictationName alone.
                Trace.LogEnter();

                // collect all messages unknown by the delivery object
                ArrayList arErrs = new ArrayList();
                foreach (DeliveryFailInfo failInfo in arFailInfos)
                {
                    // what can be seen from here
                    if (failInfo.FailInfoType != DeliveryFailInfoType.TypeUnknown)
                    {
                        continue;
                    }

                    // strict equivalence
                    bool bFound = false;
                    foreach (DeliveryFailInfo crrItem in arErrs)
                    {
                        if (crrItem.DictationName == failInfo.DictationName)
                        {
                            bFound = true;
                            break;
                        }
                    }

                    // distinct unknown error rows remain only
                    if (!bFound)
                    {
                        arErrs.Add(failInfo);
                    }
                }

                return arErrs.ToArray(typeof(DeliveryFailInfo)) as DeliveryFailInfo[];
            }

            /// <summary>
            /// Main thread: does the delivery. All interactions with the form happen through re-entrancy protected methods 
            /// (calling through message queue...)
            /// </summary>
            private void doDeliveryInThread()
            {
                Trace.LogEnter();

                try
                {
                    // The running flag is set before the start event is released, so a waiting
                    // startThread sees this session as running.
                    setDeliveryRunning(true);

                    // init done: wait for the next core object
                    m_evStartSynchronizingEvent.Set();

                    // reinit always
                    if (m_objDel != null)
                    {
                        // Handlers are removed from the previous session's object before it is
                        // replaced, so that object can no longer call into this performer.
                        try
                        {
                            m_objDel.DeliveryProgressEvent -= onDeliveryProgressEvent;
                        }
                        catch { }

                        try
                        {
                            m_objDel.DeliveryCustomWindowDisplayed -= onDeliveryCustomWindowDisplayed;
                        }
                        catch { }

                        try
                        {
                            m_objDel.DeliveryCustomWindowClosed -= onDeliveryCustomWindowClosed;
                        }
                        catch { }

                        try
                        {
                            m_objDel.RequestWindowHandle -= onRequestWindowHandle;
                        }
                        catch { }
                    }

                    // we don't use it anymore!
                    m_actualProgressItem = null;

                    // the core object
                    m_objDel = new Delivery.Delivery();

                    // add events
                    m_objDel.DeliveryCustomWindowDisplayed += onDeliveryCustomWindowDisplayed;
                    // The handlers are attached before configuration, so window requests during
                    // Initialize and plug-in setup already reach the UI.
                    m_objDel.DeliveryCustomWindowClosed += onDeliveryCustomWindowClosed;
                    m_objDel.RequestWindowHandle += onRequestWindowHandle;
                    m_objDel.DeliveryProgressEvent += onDeliveryProgressEvent;

                    ReconfigureDeliveryResult deliveryRequirements;
                    Delivery.Delivery.enReceivingMode recMode;

                    // create and raise the very first event
                    DeliveryProgressItem prgItem = new DeliveryProgressItem();
                    prgItem.ItemName = WLStrings.DELIVERY_STEP_CONFIGURING;
                    fireDeliveryProgressItemPrepared(prgItem);

                    // do configuration
                    try
                    {
                        // do the global init
                        deliveryRequirements = reconfigureDelivery();

                        // This first update shows the configuring step before its status is set.
                        // The same item is raised again after the try with its final state.
                        fireDeliveryProgressItemUpdated(prgItem);

                        // get receiving mode
                        recMode = RoleInfo.IsAuthor ? Delivery.Delivery.enReceivingMode.reMode_Author : Delivery.Delivery.enReceivingMode.reMode_Transcriptionist;

                        // fill in the info and return from there
                        prgItem.setStatusDone();	// initialization OK

                        // this notification allows anyone to enable the Cancel button at progress
                        // window
                        OnDeliveryInitSuccessful();
                    }
                    catch (Exception ex)
                    {
                        // A configuration failure ends the session. The finally block still clears
                        // the running flag and raises the thread-stopped event.
                        prgItem.setStatusFailed();
                        prgItem.Description = ErrorHelper.ErrorString(ex);
                        fireDeliveryProgressItemUpdated(prgItem);

                        return;
                    }

                    // raise the completion of the first event: OK or Failed
                    fireDeliveryProgressItemUpdated(prgItem);

                    // The stop flag is checked between steps. Later steps are still announced but
                    // marked canceled instead of run.
                    if (StopRequested)
                        return;

                    // create Dial Up connection, if has to!
                    if (deliveryRequirements.UseDialUp)
                    {
                        // A dial-up failure is recorded on its step but does not stop the session,
                        // so e-mail receiving is still attempted.
                        DeliveryProgressItem dpiDialUp = new DeliveryProgressItem();
                        dpiDialUp.ItemName = WLStrings.DELIVERY_STEP_DIALUP_CONNECT;

                        fireDeliveryProgressItemPrepared(dpiDialUp);

                        // do if not stopped
                        if (!StopRequested)
                        {
                            dpiDialUp.setStatusInProgress();
                            fireDeliveryProgressItemUpdated(dpiDialUp);

                            // try to start Dial Up connection!
                            try
                            {
                                // fails if no connection there!
                                m_objDel.PrepareDialUpConnectionIfNecessary();

                                dpiDialUp.setStatusDone();
                            }
                            catch (Exception ex)
                            {
                                dpiDialUp.setStatusFailed();
                                dpiDialUp.Description = ErrorHelper.ErrorString(ex);

                                Trace.LogError(ex);
                            }
                        }
                        else
                        {
                            dpiDialUp.setStatusCanceled();
                        }

                        fireDeliveryProgressItemUpdated(dpiDialUp);
                    }

                    ArrayList resDelCollErrors = new ArrayList();
                    m_actualProgressItem = null;

                    // Check for Email availability...
                    if (deliveryRequirements.UseEmail)
                    {
                        DeliveryProgressItem dpiEmailDelProgress = new DeliveryProgressItem();
                        dpiEmailDelProgress.ItemName = WLStrings.DELIVERY_STEP_EMAIL_RECEIVING;

                        fireDeliveryProgressItemPrepared(dpiEmailDelProgress);

                        // do if not stopped
                        if (!StopRequested)
                        {
                            dpiEmailDelProgress.setStatusInProgress();
                            fireDeliveryProgressItemUpdated(dpiEmailDelProgress);

                            // try to do
                            try
                            {
                                // do Email delivery
                                m_actualProgressItem = dpiEmailDelProgress;

                                // The email step becomes m_actualProgressItem while ReceiveNow
                                // runs, so module progress and cancel polling reach it. The
                                // Canceled flag set by those callbacks decides between canceled
                                // and done afterwards.
                                DeliveryFailInfo[] failInfos = new DeliveryFailInfo[] { };
                                m_objDel.ReceiveNow(deliveryRequirements.EMailPluginID, recMode, out failInfos);
                                
                                // do not show to cancel, if nothing to do
                                resDelCollErrors.AddRange(failInfos);

                                m_actualProgressItem = null;

                                if (dpiEmailDelProgress.Canceled)
                                {
                                    dpiEmailDelProgress.setStatusCanceled();
                                }
                                else
                                {
                                    dpiEmailDelProgress.setStatusDone();
                                }
                            }
                            catch (Exception ex)
                            {
                                Trace.LogError(ex);

                                // The message of the deepest delivery exception is preferred.
                                // Without one, all exception messages are joined. Either way the
                                // step ends as "errors occurred" and the session continues.
                                Delivery.Exceptions.ExBaseDeliveryException deliveryException =
                                    ExecBaseException.GetDeepestInnerException(ex,
                                        typeof(Delivery.Exceptions.ExBaseDeliveryException)) as Delivery.Exceptions.ExBaseDeliveryException;

                                if (deliveryException != null)
                                {
                                    dpiEmailDelProgress.setStatusErrorsOccurred(deliveryException.Message);
                                }
                                else
                                {
                                    dpiEmailDelProgress.setStatusErrorsOccurred(ExecBaseException.GetExceptionMessages(ex));
                                }
                            }
                        }
                        else
                        {
                            dpiEmailDelProgress.setStatusCanceled();
                        }

                        fireDeliveryProgressItemUpdated(dpiEmailDelProgress);
                    }

                    m_actualProgressItem = null;

                    // wind down a dial-up connection if any!
                    // may change state of previous status!
                    if (deliveryRequirements.UseDialUp)
                    {
                        // The closing step is a new progress item with the same name as the
                        // connect step. When a stop was requested, it is marked canceled and
                        // CloseDialUpConnectionIfNecessary is not called.
                        DeliveryProgressItem dpiDialUp = new DeliveryProgressItem();
                        dpiDialUp.ItemName = WLStrings.DELIVERY_STEP_DIALUP_CONNECT;

                        fireDeliveryProgressItemPrepared(dpiDialUp);

                        // do if not stopped
                        if (!StopRequested)
                        {
                            dpiDialUp.setStatusInProgress();
                            fireDeliveryProgressItemUpdated(dpiDialUp);

                            // try to close connection if created!
                            try
                            {
                                // fails if no connection there!
                                m_objDel.CloseDialUpConnectionIfNecessary();

                                dpiDialUp.setStatusDone();
                            }
                            catch (Exception ex)
                            {
                                dpiDialUp.setStatusFailed();
                                dpiDialUp.Description = ErrorHelper.ErrorString(ex);

                                Trace.LogError(ex);
                            }
                        }
                        else
                        {
                            dpiDialUp.setStatusCanceled();
                        }

                        fireDeliveryProgressItemUpdated(dpiDialUp);
                    }

                    // now dictation receiving has start!
                    OnDeliveryRoutingStarted();
                    // Routing-started is raised first so the controller disables Stop. Routing is
                    // not cancelled through the stop flag.
                    routeReceivedDeliveryItems();
                }
                finally
                {
                    // free object with the acceptable effort
                    try
                    {
                        // Only the progress handler is detached here. The object stays referenced
                        // until the next session replaces it and detaches the other handlers.
                        m_objDel.DeliveryProgressEvent -= onDeliveryProgressEvent;
                    }
                    catch { }

                    m_actualProgressItem = null;

                    setDeliveryRunning(false);
                    OnDeliveryThreadStopped();
                }
            }
            #endregion

            #region Event handlers

            private void onDeliveryCustomWindowDisplayed(object sender, EventArgs e)
            {
                Trace.LogEnter();

                // Keeps the user from using the progress window while a plug-in's own window is
                // open. The closed handler enables it again.
                DeliveryController.I.disableProgressWindow();
            }

            private void onDeliveryCustomWindowClosed(object sender, EventArgs e)
            {
                Trace.LogEnter();

                DeliveryController.I.enableProgressWindow();
            }

            internal void onRequestWindowHandle(Delivery.PlugIns.RequestWindowHandleEventArgs e)
            {
                Trace.LogEnter();

                // The handle is left unset when no top-most form exists.
                IWindow w = FormManager.I.TopMostForm;

                // what to tell: the platform copes with null hWnd!
                if (w != null)
                {
                    e.Handle = getHandleInvoked(w).ToInt32();
                }
            }
            private delegate IntPtr DelGetHandle(IWindow w);

            private IntPtr getHandleInvoked(IWindow w)
            {
                Trace.LogEnter();

                // Calls itself through Invoke on the form's thread when required, so Handle is
                // always read on the owning thread. A disposed or disposing form yields
                // IntPtr.Zero.
                if (w != null && !w.IsDisposed && !w.Disposing)
                {
                    if (w.IsInvokeRequired)
                    {
                        return (IntPtr)w.Invoke(new DelGetHandle(getHandleInvoked), new object[] { w });
                    }
                    else
                    {
                        return w.Handle;
                    }
                }

                return IntPtr.Zero;
            }

            private void onDeliveryProgressEvent(Delivery.DeliveryProgressEventArgs e)
            {
                Trace.LogEnter();

                // Each module callback carries the current stop flag back as Cancel and mirrors it
                // into the item's Canceled state. Callbacks flagged as cancellation-only queries
                // do not redraw the form.
                if (m_actualProgressItem != null)
                {
                    // set percentage as well
                    m_actualProgressItem.setStatusInProgress(e.iPercentageCompleted);

                    // cancel check there (if possible)
                    e.Cancel = StopRequested;

                    // indicate manual cancellation by setting the canceled
                    // state if it actually happened only
                    m_actualProgressItem.Canceled = StopRequested;

                    // no repaint for cancellation check only
                    if (!e.requestForCancellationOnly)
                    {
                        fireDeliveryProgressItemUpdated(m_actualProgressItem);
                    }
                }
            }

            private void callDeliveryProgressEvent(int iValueDone, int iMaxCount)
            {
                Trace.LogEnter(iValueDone, iMaxCount);

                Delivery.DeliveryProgressEventArgs arg = new Delivery.DeliveryProgressEventArgs();
                // The ratio is clamped to 0–100. For example, 2 of 5 gives 40. Routing calls this
                // with the zero-based index, so with 5 dictations the last report is 80.
                arg.iPercentageCompleted = (int)Math.Min(100.0f, Math.Max(0.0f, (float)iValueDone / (float)iMaxCount * 100.0f));
                onDeliveryProgressEvent(arg);
            }

            #endregion

            #region Private functions

            private void routeReceivedDeliveryItems()
            {
                Trace.LogEnter();

                // Authors fetch notifications and transcriptionists fetch dictations. When the
                // user is neither, both arrays stay null and routing does nothing.
                Delivery.Delivery.TDictationInfo[] arrTranDict = null;
                Delivery.Delivery.TDictationInfo[] arrAuthorNotif = null;
                bool bFetchFailed = false;  // no routing after that
                DeliveryProgressItem prgItemFetch = new DeliveryProgressItem();
                prgItemFetch.ItemName = RoleInfo.IsAuthor ? WLStrings.DELIVERY_STEP_FETCH_AUTHOR_NOTIF : WLStrings.DELIVERY_STEP_FETCH_TRAN_DICT;
                prgItemFetch.setStatusInProgress();
                fireDeliveryProgressItemPrepared(prgItemFetch);

                try
                {
                    // fetch what has been received
                    if (RoleInfo.IsAuthor)
                    {
                        arrAuthorNotif = m_objDel.FetchReceivedNotifications();
                    }
                    else if (RoleInfo.IsTranscriptionist)
                    {
                        arrTranDict = m_objDel.FetchReceivedDictations();
                    }


                    if (!prgItemFetch.Canceled)
                    {
                        // fill in the info and return from there
                        prgItemFetch.setStatusDone();	// initialization OK
                    }
                    else
                    {
                        prgItemFetch.setStatusCanceled();
                    }
                }
                catch (Exception ex)
                {
                    // A fetch failure keeps routing from running. The routing step is then marked
                    // canceled rather than failed.
                    bFetchFailed = true;

                    Trace.LogError(ex);

                    prgItemFetch.setStatusFailed();
                    prgItemFetch.Description = ErrorHelper.ErrorString(ex);
                }

                fireDeliveryProgressItemUpdated(prgItemFetch);

                // new step
                DeliveryProgressItem prgItemRoute = new DeliveryProgressItem();
                prgItemRoute.ItemName = RoleInfo.IsAuthor ? WLStrings.DELIVERY_STEP_ROUTING_AUTHOR_NOTIF : WLStrings.DELIVERY_STEP_ROUTING_TRAN_DICT;
                prgItemRoute.setStatusInProgress();
                fireDeliveryProgressItemPrepared(prgItemRoute);

                if (!bFetchFailed)
                {
                    try
                    {
                        m_actualProgressItem = prgItemRoute;
                        // Only a pure transcriptionist routes dictations (and is told of the
                        // new ones); an author is shown the received notifications.
                        if (!RoleInfo.IsAuthor && RoleInfo.IsTranscriptionist && arrTranDict != null)
                        {
                            routeTranscriptionistDictations(arrTranDict);
                            ReceivedItemsNotifier.notifyTranscriptionist(arrTranDict);
                        }
                        else if (arrAuthorNotif != null)
                        {
                            ReceivedItemsNotifier.notifyAuthor(arrAuthorNotif);
                        }

                        prgItemRoute.setStatusDone();
                    }
                    catch (Exception ex)
                    {
                        m_actualProgressItem = prgItemRoute;
                        prgItemRoute.setStatusFailed();
                        prgItemRoute.Description = ErrorHelper.ErrorString(ex);
                    }
                    finally
                    {
                        m_actualProgressItem = null;
                    }
                }
                else
                {
                    prgItemRoute.setStatusCanceled();
                }

                fireDeliveryProgressItemUpdated(prgItemRoute);
            }

            /// <summary>
            /// Remove dictation from array of attachments
            /// </summary>
            /// <param name="sDictName">File name of dictation</param>
            /// <param name="arrAttachments">List of attachments</param>
            /// <returns>Attachments from where dictation name is deleted</returns>
            private string[] removeDictXMLFromAttachments(string sDictName, string[] arrAttachments)
            {
                Trace.LogEnter(sDictName);

                // Nulls are dropped and names are compared case-insensitively on the file name
                // only, and the result is never null. For example, "x.xml" with ["C:\a\X.XML",
                // "C:\a\y.doc"] gives ["C:\a\y.doc"].
                ArrayList arrRetColl = new ArrayList();

                if (arrAttachments != null && arrAttachments.Length != 0)
                {
                    string fileAct = "";
                    foreach (string sFileAct in arrAttachments)
                    {
                        if (sFileAct != null)
                        {
                            fileAct = DirectoryHelper.getFileName(sFileAct);

                            // add these attachment to return
                            if (fileAct.ToLower() != sDictName.ToLower())
                            {
                                arrRetColl.Add(sFileAct);
                            }
                        }
                    }
                }

                return arrRetColl.ToArray(typeof(string)) as string[];
            }


            private void routeTranscriptionistDictations(Delivery.Delivery.TDictationInfo[] arrDictInfo)
            {
                Trace.LogEnter();

                // Every dictation file goes to the inbox path read from the settings at call time.
                string sTargetPath = UserSettController.QuickAccess.USER_INBOX_PATH;
                string sFullFileName = "";

                string sDictNameAct = "";
                bool bFirstFile = true;

                for (int i = 0; i < arrDictInfo.Length; i++)
                {
                    Delivery.Delivery.TDictationInfo info = arrDictInfo[i];

                    sDictNameAct = "";
                    bFirstFile = true;
                    bool bCopyFailed = false;

                    // An entry without property objects is skipped by continue. Its folder is
                    // kept, and no progress is reported for it.
                    try
                    {
                        // Guard for a dictation with no property objects.
                        if (info.olDictationProperties == null || info.olDictationProperties.Length == 0)
                        {
                            // no valid objects defined!
                            continue;
                        }

                        // get the dictation file names from property objects
                        foreach (IDictationProperty objDictationProperty in info.olDictationProperties)
                        {
                            // detach attachments for the first SR XML only!
                            if (bFirstFile)
                            {
                                bFirstFile = false;

                                // remember file
                                sDictNameAct = DirectoryHelper.getFileName(objDictationProperty.DictationFileName, true);
                                detachAttachments(info.sPath, info.slAttachments, sDictNameAct);
                            }

                            // A copy counts as failed only when it did not happen and both an
                            // exception and an error are reported. Any other outcome still lets
                            // the receiving folder be deleted.
                            sFullFileName = objDictationProperty.DictationFileName;

                            // copy from the path the delivery module generated to the final destination
                            FileOperationResult fopres = WorkflowManager.copyFile(sFullFileName, sTargetPath, true, false, Forms.FileOpDialogs.enFileOpDialogResult.NO, false);

                            // record any errors
                            if (!fopres.OperationHappened && fopres.LastException != null && fopres.ErrorHappened)
                            {
                                // log it
                                Trace.LogError(fopres.LastException);
                                bCopyFailed = true;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // record error at least silently
                        Trace.LogError(ex);
                        bCopyFailed = true;
                    }

                    // The per-dictation receiving folder is kept when a copy failed, so the next
                    // receive fetches its dictations again.
                    if (!bCopyFailed)
                    {
                        DirectoryHelper.deleteDirectorySafe(info.sPath, true);
                    }

                    // next!
                    callDeliveryProgressEvent(i, arrDictInfo.Length);
                }
            }

            private void detachAttachments(string sAttachmentSourcePath, string[] arrAttachmentFiles, string sDlgTitle)
            {
                Trace.LogEnter(sAttachmentSourcePath, sDlgTitle);

                // Nothing is shown when there are no attachments. Otherwise the work is handed to
                // the main window, with the dictation name as dialog title.
                if (arrAttachmentFiles == null || arrAttachmentFiles.Length == 0)
                {
                    return;
                }

                FormManager.I.WLMain.detachAttachmentsInWLThread(sAttachmentSourcePath, arrAttachmentFiles, sDlgTitle);
            }

            private ReconfigureDeliveryResult reconfigureDelivery()
            {
                Trace.LogEnter();

                ReconfigureDeliveryResult retRes = new ReconfigureDeliveryResult();

                // Re-checks the receiving folder and re-initializes the session object with the
                // controller's current paths. This way settings changes between sessions take
                // effect.
                DeliveryController.I.makeReceivingFolder();

                m_objDel.Initialize(
                    (IDictationPropertyControl)DictContWrapper.DictPropController,	// Dictation Property control
                    DeliveryController.I.InboxPath,
                    DeliveryController.I.OutboxPath,
                    DeliveryController.I.SentItemsPath,
                    DeliveryController.I.ReceivingPath,
                    UICommon.UserSettings.LocalPreferencesManager.I.LocalPreferencesFilePath);

                // configure mail
                retRes.EMailPluginID = DeliveryController.I.applyEMailConfiguration(m_objDel);

                // E-mail is used only when a plug-in ID was applied and the subsystem still
                // reports an active e-mail profile.
                retRes.UseEmail = retRes.EMailPluginID != "" && DeliveryController.IsAnyEmailAvailable;

                // configure PlugInFTP
                FTPProfile objFTPProfile = DeliveryController.I.getManDelActiveFTPProfile();

                // set to null if profile not found or not defined
                if (objFTPProfile != null)
                {
                    m_objDel.ApplyXMLSettingsString(Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.DeliveryUIHelper.I.getPluginIDFromProfile(objFTPProfile), objFTPProfile.SpecialSettingString);

                    // The FTP profile settings are applied and the flag recorded, but the session
                    // steps only act on UseEmail and UseDialUp.
                    retRes.UseFTP = true;
                }

                // configure dial up support
                retRes.UseDialUp = m_objDel.UseDialUpConnection = UserSettController.QuickAccess.WL_DialUpUseDialUp;

                // configure Dial Up only if necessary
                if (retRes.UseDialUp)
                {
                    m_objDel.DialUpProfile = UserSettController.QuickAccess.WL_DialUpProfileName;
                    m_objDel.WarnBeforeSwitchingToDialUpConnection = UserSettController.QuickAccess.WL_DialUpConfirmBeforeConnecting;
                    // Hanging up automatically is the inverse of asking before disconnecting.
                    m_objDel.HangUpAfterTransmissionHasBeenFinished = !UserSettController.QuickAccess.WL_DialUpConfirmBeforeDisconnecting;
                }

                return retRes;
            }

            private void OnDeliveryThreadStopped()
            {
                Trace.LogEnter();

                // avoid multiple runs
                if (m_threadDel != null)
                {
                    // Clearing the thread reference lets the next startThread create a new thread.
                    m_threadDel = null;
                }

                DeliveryProgressItem prgItemFinished = new DeliveryProgressItem();
                prgItemFinished.ItemName = WLStrings.DELIVERY_STEP_FINISHED;

                // The "finished" item is only prepared and never updated. The controller then gets
                // the stopped event, still on the delivery thread.
                fireDeliveryProgressItemPrepared(prgItemFinished);

                if (DeliveryThreadStopped != null)
                {
                    DeliveryThreadStopped(this, EventArgs.Empty);
                }
            }

            private void OnDeliveryInitSuccessful()
            {
                Trace.LogEnter();

                if (DeliveryInitSuccessful != null)
                {
                    DeliveryInitSuccessful(this, EventArgs.Empty);
                }
            }

            private void OnDeliveryRoutingStarted()
            {
                Trace.LogEnter();

                if (DeliveryRoutingStarted != null)
                {
                    DeliveryRoutingStarted(this, EventArgs.Empty);
                }
            }

            private void OnDeliveryProgressItemPrepared(DeliveryProgressEventArgs e)
            {
                Trace.LogEnter();

                if (DeliveryProgressItemPrepared != null)
                {
                    DeliveryProgressItemPrepared(e);
                }
            }

            private DeliveryProgressEventArgs fireDeliveryProgressItemPrepared(DeliveryProgressItem prgItem)
            {
                Trace.LogEnter();

                // Each call wraps the item in new args.
                DeliveryProgressEventArgs dpea = new DeliveryProgressEventArgs();
                dpea.ProgItem = prgItem;
                OnDeliveryProgressItemPrepared(dpea);

                return dpea;
            }

            private void OnDeliveryProgressItemUpdated(DeliveryProgressEventArgs e)
            {
                Trace.LogEnter();

                if (DeliveryProgressItemUpdated != null)
                {
                    DeliveryProgressItemUpdated(e);
                }
            }

            private DeliveryProgressEventArgs fireDeliveryProgressItemUpdated(DeliveryProgressItem prgItem)
            {
                Trace.LogEnter();

                DeliveryProgressEventArgs dpea = new DeliveryProgressEventArgs();
                dpea.ProgItem = prgItem;
                OnDeliveryProgressItemUpdated(dpea);

                return dpea;
            }
            #endregion
        }
        #endregion
    }
}
