// Stand-in for the licence (activation) server and the activation library that reaches it:
// there is no licence server here, so every request is refused, and the answer says so.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Zentevik.ActivationSL
{
    /// <summary>The requests the program sends to the licence server.</summary>
    public enum ActivationRequestType
    {
        Validate,
        Activate,
        ActivateOffline,
        Register
    }

    /// <summary>The server's answer: accepted or not, its reason, and the activations left.</summary>
    public partial class ActivationResponse
    {
        public bool Accepted { get; set; }
        public string Message { get; set; }
        public int RemainingActivations { get; set; }
    }

    public static partial class ActivationServer
    {
        /// <summary>Sends a request for this machine; the stand-in server refuses each one.</summary>
        public static ActivationResponse Send(ActivationRequestType type, string machineId, params string[] values)
        {
            return new ActivationResponse
            {
                Accepted = false,
                Message = string.Format("The license server refused the {0} request for this computer.", type)
            };
        }

        /// <summary>
        /// The request code of an offline activation, made from the product key and the machine:
        /// five groups of five hex digits, e.g. 3F2A1-0B9C4-77D10-E5A2B-90C3F.
        /// </summary>
        public static string CreateRequestCode(string productKey, string machineId)
        {
            using (SHA1 sha = SHA1.Create())
            {
                string hex = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(productKey + "|" + machineId))).Replace("-", "");
                var code = new StringBuilder();
                for (int i = 0; i < 25; i += 5)
                    code.Append(i == 0 ? "" : "-").Append(hex, i, 5);
                return code.ToString();
            }
        }
    }
}
