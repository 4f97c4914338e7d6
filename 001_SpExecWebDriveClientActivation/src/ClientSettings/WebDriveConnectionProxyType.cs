namespace SpExec.WebDrive.Client.Activation.ClientSettings
{
    /// <summary>How the cloud client reaches the service: the system's proxy, or a proxy server of its own.</summary>
    public enum WebDriveConnectionProxyType
    {
        DefaultWinHTTP = 0,
        CustomProxyServer = 1
    }
}
