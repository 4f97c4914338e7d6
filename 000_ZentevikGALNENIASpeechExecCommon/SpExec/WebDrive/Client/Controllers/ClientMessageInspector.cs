using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using SpExec.WebDrive.Client.ClientSettings;
using SpExec.WebDrive.Client.WebDriveServer;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;

namespace SpExec.WebDrive.Client.Controllers
{
    /// <summary>
    /// Puts the user account into a header of each request to the regional service: account id,
    /// e-mail, password (decrypted for sending) and role.
    /// </summary>
    public partial class ClientMessageInspector : IClientMessageInspector
    {
        /// <summary>Name of the header; its value is [subscription id, e-mail, password, role].</summary>
        public const string UserAccountHeaderName = "UserAccount";

        public ClientMessageInspector(UserAccount account)
        {
            Account = account;
        }

        public UserAccount Account { get; private set; }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            request.Headers.Add(MessageHeader.CreateHeader(UserAccountHeaderName, SELiveServiceNamespace.Value, new[]
            {
                Account.SubscriptionId.ToString(),
                Account.Email,
                Encryption.I.DecryptString(Account.EncryptedPassword),
                ((int)Account.Role).ToString()
            }));
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }
    }
}
