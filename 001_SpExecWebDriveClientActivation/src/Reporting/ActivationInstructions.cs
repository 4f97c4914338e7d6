using SpExec.WebDrive.Client.Activation.Enums;

namespace SpExec.WebDrive.Client.Activation.Reporting
{
    /// <summary>The help topics of the configuration wizard's pages.</summary>
    public enum ActivationInstructions
    {
        Activation = WebDriveHelpIDs.WebDriveActivation,
        ChangeUser = WebDriveHelpIDs.WebDriveChangeAccount
    }
}
