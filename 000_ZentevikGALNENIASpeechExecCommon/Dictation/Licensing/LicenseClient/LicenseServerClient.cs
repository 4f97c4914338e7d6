using System;
using Zentevik.ActivationSL;
using Zentevik.GALNENIA.SpeechExec.Common.Enums;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.LicenseClient.Exceptions;

namespace Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.LicenseClient
{
    /// <summary>
    /// Sends this computer's licence requests to the licence server through the activation
    /// library. A refused request throws ExLicenseRequestRefused with the server's reason.
    /// </summary>
    public partial class LicenseServerClient
    {
        /// <summary>Asks the server whether the licence of the given mode holds for this computer.</summary>
        public void ValidateLicense(SpeechExecLicenseType mode)
        {
            Send(ActivationRequestType.Validate, mode.ToString());
        }

        /// <summary>Activates the product key; returns the activations left for it.</summary>
        public int Activate(string productKey)
        {
            return Send(ActivationRequestType.Activate, productKey).RemainingActivations;
        }

        /// <summary>The code the user enters on the activation website for an offline activation.</summary>
        public string CreateRequestCode(string productKey)
        {
            return ActivationServer.CreateRequestCode(productKey, Environment.MachineName);
        }

        /// <summary>Activates with the response code from the website; returns the activations left.</summary>
        public int ActivateOffline(string productKey, string responseCode)
        {
            return Send(ActivationRequestType.ActivateOffline, productKey, responseCode).RemainingActivations;
        }

        public void Register(string productKey, string name, string email, string company)
        {
            Send(ActivationRequestType.Register, productKey, name, email, company);
        }

        private ActivationResponse Send(ActivationRequestType type, params string[] values)
        {
            ActivationResponse response = ActivationServer.Send(type, Environment.MachineName, values);
            if (!response.Accepted)
            {
                throw new ExLicenseRequestRefused(response.Message);
            }
            return response;
        }
    }
}
