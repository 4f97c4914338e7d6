// Stand-in for the device control's description of one file on a connected pocket device, which
// can't be had here: a file in the simulated device's drive folder.
using System;
using System.IO;

namespace PIA.DpmCtrlLib
{
    /// <summary>
    /// Name (relative to the device's drive), size and last change time of a file on the device.
    /// </summary>
    public partial class DPMDeviceFileInfo : IDPMDeviceFileInfo
    {
        public DPMDeviceFileInfo(FileInfo file)
        {
            FileName = file.Name;
            FileSize = (ulong)file.Length;
            LastChangeTime = file.LastWriteTime;
        }

        public string FileName { get; }
        public ulong FileSize { get; }
        public DateTime LastChangeTime { get; }
        public bool FileInfoAvailable { get { return false; } }
        public IDPMFileInfo FileInfo { get { throw new NotImplementedException(); } }
    }
}
