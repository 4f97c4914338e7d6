/*
 * Turns exceptions into user-facing text and shows that text in error message boxes, with logging.
 * ErrorString tests the exception against a fixed chain of types, and the first match decides the
 * text. ShowErrorMessage starts from that text and overrides it for some exception types. It sends
 * two license exceptions to dedicated forms instead of a message box, and uses two flags plus a
 * static set of exact types to decide what gets logged before the box is shown.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.Common;
using Zentevik.GALNENIA.SpeechExec.Common.Resources;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.Core.Exceptions;
using Zentevik.GALNENIA.SpeechExec.Delivery.Exceptions;
using Zentevik.GALNENIA.SpeechExec.Dictation;
using Zentevik.GALNENIA.SpeechExec.Dictation.Exceptions;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.DongleLicensing.Exceptions;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.EnterpriseLicensing.Exceptions;
using Zentevik.GALNENIA.SpeechExec.Dictation.Resources;
using Zentevik.GALNENIA.SpeechExec.Shared.Exceptions;
using Zentevik.GALNENIA.SpeechExec.Shared.Exceptions.FileOperation;
using Zentevik.GALNENIA.SpeechExec.SR.Exceptions;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms.Licensing;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
	internal sealed class ErrorHelper
	{
		/// <summary>
		/// Used as a set: only the keys matter and every value is null. Lookups use ex.GetType(),
		/// so only these exact types match, not types derived from them.
		/// </summary>
		private static Hashtable m_hshNonLoggedExceptionTypes;
		private const string CLASSID_SPMIKECTRL = @"AAA44754-CC81-4692-91AF-7064E58EB22A";  // SpeechMike SDK DLL

		static ErrorHelper()
		{
			m_hshNonLoggedExceptionTypes = new Hashtable(3);

			m_hshNonLoggedExceptionTypes.Add(typeof(ExCantConnectSiteLicenseServer), null);
			m_hshNonLoggedExceptionTypes.Add(typeof(ExTrialPeriodExpired), null);
			m_hshNonLoggedExceptionTypes.Add(typeof(ExInvalidSiteLicense), null);
		}

		/// <summary>
		/// Converts an exception to an error string by extracting either 
		/// the resource string associated with HResult of the exception (WEWare exceptions only),
		/// or the exception message from the exception object itself.	
		/// </summary>			
		internal static string ErrorString( Exception ex )
		{
			SrException srEx;

			if(ex is ExAudioComException)
			{
				// The HResult is cast to enError and the member name is used as the resource key.
				// If there is no resource or it is empty, the exception's own message is used.
				enError nError = (enError) ((ExAudioComException)ex).HResult;
				string strMessage = ErrorStrings.ResourceManager.GetString(nError.ToString());
				if (String.IsNullOrEmpty(strMessage)) strMessage = ex.Message;
				return strMessage;
			}
			else if (ex is ExBaseDeliveryException)
			{
				return ex.Message;
			}
			else if (ex is ExNotSupported)
			{
				return ex.Message;
			}
            else if (ex is EnterpriseLicenseBaseException)
            {
                string strMessage = ex.Message;
                // Appends the message from two levels down only when both inner levels exist,
                // giving "Outer message (innermost message).".
                if (ex.InnerException != null && ex.InnerException.InnerException != null)
                {
                    strMessage += (" (" + ex.InnerException.InnerException.Message + ").");
                }
                return strMessage;
            }
			else if (ex is System.UnauthorizedAccessException || ex.InnerException is System.UnauthorizedAccessException)
			{
				return CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
			}
			else if (ex is FileOperationException)
			{
				return ((FileOperationException)ex).LocalizedMessage;
			}
            else if (ex is SpeechExecLocalizedException)            
            {
                return ((SpeechExecLocalizedException)ex).LocalizedMessage;
            }            
		    else if (ex is ExecBaseException)
			{
				return CommonErrorHelper.ErrorString(ex);
			}
			else if(ex is System.IO.IOException)
			{
				return ex.Message;
			}
			else if (ex.InnerException != null && ex.InnerException is System.UriFormatException)
			{
				return WLStrings.MESSAGE_ERROR_LICENSE_SERVER_ADDRESS_IS_INVALID;
			}
			else if ((srEx = ex as SrException) != null)
			{
				return srEx.LocalizedMessage;
			}
			else
			{
				return ex.Message;
			}
		}
        
		/// <summary>
		/// Shows a message box displaying audio driver error text.
		/// </summary>				
		internal static void ShowAudioErrorMessage( enError nError )
		{
			// The resource is looked up by the enum member's name, the same way ErrorString does
			// for audio COM exceptions, but here there is no fallback when the lookup finds
			// nothing.
			string strMessage = ErrorStrings.ResourceManager.GetString(nError.ToString());		
			string strCaption = WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC;
			FormManager.MsgBox( strMessage, strCaption,
				MessageBoxButtons.OK, MessageBoxIcon.Error);			
		}
		
		/// <summary>
		/// Shows a message box displaying exception message using default caption.
		/// </summary>				
		internal static void ShowErrorMessage( Exception ex )
		{
            ShowErrorMessage(ex, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC);
		}
		
		/// <summary>
		/// Shows a message box displaying exception message.
		/// </summary>				
		internal static void ShowErrorMessage( Exception ex, string strCaption )
		{
            // string caption could be, e.g.,
            // WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC or
            // WLResourcesHelper.MessageBoxTitleCopyFilesToDevice			

            string strMessage = ErrorString(ex); // give it a default 

			// fLogIt controls logging of the message text and fLogException controls logging of
			// the exception object. Both start true and are cleared separately below.
			bool fLogIt = true;
			bool fLogException = true;

            // invalid license - special UI handling
            if (ex is ExInvalidLicense)
            {
                // Returns before any logging or message box, so these license exceptions are shown
                // only by their own forms.
                FrmInvalidLicense.show(FormManager.I.TopMostForm as UICommon.Forms.FrmBase);
                return;
            }
            
            // UI preview version time expired - special UI handling
            if (ex is ExTrialPeriodExpired)
            {
                FrmTrialExpired.show(FormManager.I.TopMostForm as UICommon.Forms.FrmBase);
                return;
            }

            // These overrides run in order after ErrorString, so a later matching check replaces
            // the text chosen by an earlier one.
            if (ex is SpeechExecLocalizedException)
            {
                strMessage = (ex as SpeechExecLocalizedException).LocalizedMessage;
            }


            if (ex is DongleBaseException )
            {
                strMessage = (ex as DongleBaseException).LocalizedMessage;
            }

            if (ex is FileOperationException)
            {
                strMessage = (ex as FileOperationException).LocalizedMessage;
            }

            COMException comException = ex as COMException;
            if (comException != null)
            {
                // A COM exception whose message contains the class id constant gets the fixed
                // English registration text in place of the localized string.
                if (comException.Message.IndexOf(CLASSID_SPMIKECTRL) > -1)
                {                    
                    strMessage = @"The Spmikectrl.dll (SpeechMike SDK DLL) is either not valid or not registered!"; 
                }
            }

            if (ex is ExEnterpriseLicenseServerNotSpecified)
            {
                fLogException = false;
            }

            if (ex is EnterpriseLicenseTimeoutException)
            {                
                fLogException = false;
                strMessage = WLStrings.MESSAGE_ERROR_ENTERPRISE_LICENSE_TIMED_OUT;
            }
            else if (ex.GetType().ToString().IndexOf("EnterpriseLicenseExpiredException") > -1)
            {                
                fLogException = false;
                strMessage = ex.Message;
            }
            
            // For the exact types in the static set, neither the text nor the exception is logged,
            // but the message box is still shown.
            if (m_hshNonLoggedExceptionTypes.ContainsKey(ex.GetType()))
            {
                fLogIt = false;
                fLogException = false;
            }
            
            if (fLogIt)
            {
                Trace.LogError(strMessage);
            }
                     
            if (fLogException)
            {
                Trace.LogError(ex); // this is the best place to improve diagnostics 
            }

			// Reached on every path except the two license forms above.
			FormManager.MsgBox( strMessage, strCaption,MessageBoxButtons.OK, MessageBoxIcon.Error);            			
		}
	}
}
