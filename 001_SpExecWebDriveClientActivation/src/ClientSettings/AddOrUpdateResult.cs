namespace SpExec.WebDrive.Client.Activation.ClientSettings
{
    /// <summary>What LiveFolderExtensions.AddOrUpdateWebDriveFolder did with a folder of the service.</summary>
    public class AddOrUpdateResult
    {
        public bool FolderAdded { get; set; }

        public bool FolderModified { get; set; }
    }
}
