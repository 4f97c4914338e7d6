using System.Collections.Generic;
using System.Collections.Specialized;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// File paths grouped by their folder: the folder's path, then the files of it (e.g. the files a
    /// delete operation removed).
    /// </summary>
    internal partial class FilesByFolderCollection : Dictionary<string, StringCollection>
    {
    }
}
