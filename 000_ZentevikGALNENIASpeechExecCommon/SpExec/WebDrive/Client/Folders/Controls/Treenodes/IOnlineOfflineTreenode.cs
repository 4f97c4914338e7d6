namespace SpExec.WebDrive.Client.Folders.Controls.Treenodes
{
    /// <summary>
    /// A folder node of the cloud service: its dictations can be reached only while the client is
    /// online.
    /// </summary>
    public partial interface IOnlineOfflineTreenode
    {
    }
}
