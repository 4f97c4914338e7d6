namespace SpExec.WebDrive.Client.ThreadParams
{
    /// <summary>A cloud folder's local copy to back up into the target folder, and how many dictations were.</summary>
    public partial class BackupWebDriveFolderThreadParam : WebDriveThreadParamBase
    {
        public BackupWebDriveFolderThreadParam(string folderPath, string targetPath)
        {
            FolderPath = folderPath;
            TargetPath = targetPath;
        }

        public string FolderPath { get; private set; }

        public string TargetPath { get; private set; }

        public int NumberOfBackedUpDictations { get; set; }
    }
}
