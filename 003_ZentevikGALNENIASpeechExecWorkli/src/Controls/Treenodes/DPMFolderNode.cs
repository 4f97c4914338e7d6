using System;
using System.Linq;

using Infragistics.Win.UltraWinTree;

using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes
{
    /// <summary>
    /// The node of the devices tree for the connected pocket device: the device's drive as a
    /// folder, named by the device type, so that the grid shows its dictations and they can be
    /// dragged from it. The node is there while the device is ready.
    /// </summary>
    internal sealed class DPMFolderNode : PhysFolderNode
    {
        internal const string NODE_KEY = "DPM_DEVICE";

        internal DPMFolderNode(string driveLetter, string deviceTypeText) : base(NODE_KEY, deviceTypeText, driveLetter)
        {
        }

        /// <summary>
        /// Keeps the devices tree showing the ready device from now on.
        /// </summary>
        internal static void attach(UltraTree devicesTree)
        {
            Trace.LogEnter();

            DPMController.I.DpmConnectionStatusChanged += (sender, e) => updateDevicesTree(devicesTree);
            updateDevicesTree(devicesTree);
        }

        /// <summary>
        /// Replaces the device node by one for the ready device, or removes it; on the tree's
        /// thread, since a disconnection arrives on the device control's thread.
        /// </summary>
        private static void updateDevicesTree(UltraTree devicesTree)
        {
            if (devicesTree.InvokeRequired)
            {
                devicesTree.BeginInvoke(new Action<UltraTree>(updateDevicesTree), devicesTree);
                return;
            }

            foreach (DPMFolderNode deviceNode in devicesTree.Nodes.OfType<DPMFolderNode>().ToArray()) deviceNode.Remove();
            // The device's list is read anew when it is next ready.
            FolderDSManager.I.removeWatchedFolder(NODE_KEY);
            if (DPMController.I.IsConnected) devicesTree.Nodes.Add(new DPMFolderNode(DPMController.I.DriveLetter, DPMController.I.UIDeviceTypeString));
        }
    }
}
