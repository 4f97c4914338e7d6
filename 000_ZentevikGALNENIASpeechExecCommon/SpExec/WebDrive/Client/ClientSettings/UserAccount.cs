using SpExec.WebDrive.Client.WebDriveServer;

namespace SpExec.WebDrive.Client.ClientSettings
{
    /// <summary>
    /// The cloud account a client acts for: the account (subscription), the user's e-mail and
    /// encrypted password, and the user's role.
    /// </summary>
    public partial class UserAccount
    {
        public UserAccount(int subscriptionId, string email, string encryptedPassword, UserRole role)
        {
            SubscriptionId = subscriptionId;
            Email = email;
            EncryptedPassword = encryptedPassword;
            Role = role;
        }

        public int SubscriptionId { get; private set; }

        public string Email { get; private set; }

        public string EncryptedPassword { get; private set; }

        public UserRole Role { get; private set; }
    }
}
