using Zentevik.GALNENIA.SpeechExec.UICommon.Controls;
using System;
using System.Windows.Forms;

namespace Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard
{
    /// <summary>
    /// Base class for Device Configuration Wizard settings
    /// </summary>
    public class DevConfWizardControlBase : SettingsPanelBase
    {
        /// <summary>
        /// Index of the current tab page.
        /// </summary>
        protected int m_iCurrTabIndex;

        /// <summary>
        /// This is necessary and is used to be passed as a parameter to Trace.Log* functions
        /// </summary>
        protected string m_ClassNameForLogging;

        #region Shorthand Logger methods

        /// <summary>
        /// Error message to throw from Log* methods if m_ClassNameForLogging has not been set.
        /// </summary>
        private const string ClassNameNullError = "m_ClassNameForLogging must be set before calling shorthand logger methods";

        /// <summary>
        /// A shorthand version of Trace.LogEnter(), for the same caller, with a non-null argument
        /// </summary>
        protected void LEn(string functionName, string argumentFormat, params object[] args)
        {
            // Each shorthand logger throws before logging when the class name is null or empty, so
            // a derived page must set it in its constructor before any logging call, including the
            // ones inside IsFirstPage and the message box helpers.
            if (String.IsNullOrEmpty(m_ClassNameForLogging))
            {
                throw new ArgumentNullException(ClassNameNullError);
            }
            Trace.LogEnter(m_ClassNameForLogging, functionName, argumentFormat, args);
        }

        /// <summary>
        /// A shorthand version of Trace.LogEnter(), for the same caller, with a null argument
        /// </summary>
        protected void LEn(string functionName)
        {
            if (String.IsNullOrEmpty(m_ClassNameForLogging))
            {
                throw new ArgumentNullException(ClassNameNullError);
            }
            Trace.LogEnter(m_ClassNameForLogging, functionName);
        }

        /// <summary>
        /// A shorthand version of Trace.LogError(), for the same caller
        /// </summary>
        protected void LErr(string message, System.Exception exception)
        {
            if (String.IsNullOrEmpty(m_ClassNameForLogging))
            {
                throw new ArgumentNullException(ClassNameNullError);
            }
            // The class name is only checked here, not passed to Trace.LogError.
            Trace.LogError(message, exception);
        }

        /// <summary>
        /// A shorthand version of Trace.Log(), for the same caller
        /// </summary>
        protected void LI(string message)
        {
            if (String.IsNullOrEmpty(m_ClassNameForLogging))
            {
                throw new ArgumentNullException(ClassNameNullError);
            }
            // As with LErr, the class name is checked but not passed to Trace.Log.
            Trace.Log(message);
        }

        #endregion Shorthand Logger methods

        /// <summary>
        /// Show MessageBox with a Ok button, Error Icon, "Error" Title and provided message
        /// </summary>
        protected DialogResult MsgBoxErrOk(string errorMessage)
        {
            // The message is logged before the box is shown, so it is recorded even while the
            // modal dialog is still open.
            LI("MsgBoxErrOk: " + errorMessage);
            return MessageBox.Show(this, errorMessage, Resources.DevConfWizResources.ERROR_OCCURED, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Show MessageBox with a Ok button, Information Icon, and provided Title and Message
        /// </summary>
        protected DialogResult MsgBoxInfoOk(string message, string title)
        {
            LI("MsgBoxInfoOk: " + message);
            return MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public bool IsFirstPage
        {
            get
            {
                LEn("IsFirstPage.get");
                // A negative index is also treated as the first page.
                return m_iCurrTabIndex <= 0;
            }
        }

        /// <summary>
        /// Helper method for get device info and check for issues, show error message if any
        /// </summary>
        public enDevConfWizResult GetDeviceInfoShowErrors()
        {
            LEn("GetDeviceInfoShowErrors");
            enDevConfWizResult respond;
            // GetDeviceInfo is virtual; this base version returns UnknownLFHNumber, so a page that
            // does not override it always reaches the default branch and shows the generic
            // no-device-information message.
            if ((respond= this.GetDeviceInfo()) != enDevConfWizResult.Success)
            {
                string strError = null;
                switch (respond)
                {
                    case enDevConfWizResult.VECDeviceConnected:
                        strError = Resources.DevConfWizResources.ERR_MESSAGE_TEXT_NO_FOOTCONTROL;
                        break;
                    case enDevConfWizResult.WirelessOutOfRange:
                        strError = this.GetWirelessDeviceOutOfRangeErrorMessage();
                        break;
                    case enDevConfWizResult.TooManyDevicesConnected:
                        strError = Resources.DevConfWizResources.ERR_MESSAGE_TEXT_TOO_MUCH_DEVICES;
                        break;
                    case enDevConfWizResult.NoDeviceConnected:
                        strError = this.GetNoDeviceConnectedErrorMessage();
                        break;
                    default:
                        strError = Resources.DevConfWizResources.ERR_MESSAGE_TEXT_NO_DEVICE_INFORMATION;
                        break;
                }
                // The two wireless and no-device messages come from virtual methods whose base
                // versions return an empty string; in that case no message box appears, though the
                // failing result is still returned to the caller.
                if (!string.IsNullOrEmpty(strError))
                {
                    MsgBoxErrOk(strError);
                }
            }
            // The result is returned whether or not a message was shown, so callers decide from it
            // alone whether to continue.
            return respond;
        }

        /// <summary>
        /// Override to supply page-specific text for NoDeviceConnected; returning an empty string
        /// suppresses the error box.
        /// </summary>
        protected virtual string GetNoDeviceConnectedErrorMessage()
        {
            return "";
        }
        /// <summary>
        /// Override to supply page-specific text for WirelessOutOfRange; returning an empty string
        /// suppresses the error box.
        /// </summary>
        protected virtual string GetWirelessDeviceOutOfRangeErrorMessage()
        {
            return "";
        }

        /// <summary>
        /// Try to get Device information form Speech Exec Core
        /// </summary>
        /// <returns>Operation result</returns>
        public virtual enDevConfWizResult GetDeviceInfo()
        {
            return enDevConfWizResult.UnknownLFHNumber;
        }
    }// end of class DevConfWizardControlBase

    /// <summary>
    /// Each property access and assignment logs through Trace.LogEnter; the setters log the new
    /// value as well.
    /// </summary>
    public class DeviceInfo
    {
        string firmwareVersion;
        string deviceName;
        string serialNumber;

        public string FirmwareVersion
        {
            get{
                Trace.LogEnter("DeviceInfo", "FirmwareVersion.get");
                return firmwareVersion;
            }
            set {
                Trace.LogEnter("DeviceInfo", "FirmwareVersion.set", "{0}", value);
                firmwareVersion = value;
            }
        }
        public string DeviceName
        {
            get{
                Trace.LogEnter("DeviceInfo", "DeviceName.get");
                return deviceName;
            }
            set {
                Trace.LogEnter("DeviceInfo", "DeviceName.set", "{0}", value);
                deviceName = value;
            }
        }
        public string SerialNumber
        {
            get {
                Trace.LogEnter("DeviceInfo", "SerialNumber.get");
                return serialNumber;
            }
            set {
                Trace.LogEnter("DeviceInfo", "SerialNumber.set", "{0}", value);
                serialNumber = value;
            }
        }
    }
}
