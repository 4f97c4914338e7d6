namespace Package.Properties
{
    /// <summary>
    /// The programs that FrmNewLicError's Reset writes out and runs to reset the licence store
    /// (tsreset_app.exe and its two libraries). They are not rebuilt here: each is an empty
    /// placeholder, so starting the reset fails and Reset ends in its error path.
    /// </summary>
    internal partial class Resources
    {
        /// <summary>tsreset_app.exe</summary>
        internal static byte[] _7zip => new byte[0];

        /// <summary>tsreset_app_libFNP.dll</summary>
        internal static byte[] rar => new byte[0];

        /// <summary>FNP_Act_Installer.dll</summary>
        internal static byte[] zip => new byte[0];
    }
}
