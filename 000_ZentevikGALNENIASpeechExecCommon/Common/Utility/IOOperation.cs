namespace Zentevik.GALNENIA.SpeechExec.Common.Utility
{
    /// <summary>
    /// File system operations, taken from ObjectFactory so that one instance serves all callers.
    /// </summary>
    public partial class IOOperation
    {
        /// <summary>
        /// Whether the folder exists; false for a null or empty path.
        /// </summary>
        public bool DirectoryExists(string path)
        {
            return DirectoryHelper.directoryExists(path);
        }

        /// <summary>
        /// Copies a file to destinationPath; an existing file there is not overwritten
        /// (IOException).
        /// </summary>
        public void CopyFile(string sourcePath, string destinationPath)
        {
            DirectoryHelper.copyFile(sourcePath, destinationPath, false);
        }
    }
}
