// Stand-in for the pocket device's ActiveX control (its coclass, which the interop assembly
// PIA.DpmCtrlLib does not contain), which can't be had here: it reports the simulated devices of
// Stubs.Dpm through its connection point for _DDPMControlEvents and runs their file operations.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using Stubs.Dpm;

namespace PIA.DpmCtrlLib
{
    /// <summary>
    /// The device control. After Initialize, every plugged-in device is reported connected, then
    /// ready, and disconnected when it is pulled out; a device plugged in before Initialize is
    /// reported through the message loop of the thread that called it, one plugged in later on the
    /// thread that plugs it. Calls about a device that is not connected
    /// fail with the HRESULT dpmCtrlNoDeviceConnected. File operations run on a worker thread and
    /// end with their Completed or Error event.
    /// </summary>
    public partial class DPMControl : IConnectionPointContainer, IConnectionPoint
    {
        private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
        private const int CONNECT_E_CANNOTCONNECT = unchecked((int)0x80040202);
        private const int COPY_BLOCK_SIZE = 4096;

        private static long s_lastOperationId;

        private readonly Dictionary<int, _DDPMControlEvents> m_sinks = new Dictionary<int, _DDPMControlEvents>();
        private readonly List<SimulatedDpmDevice> m_devices = new List<SimulatedDpmDevice>();
        private int m_lastCookie;

        #region Control

        /// <summary>
        /// Starts following the devices; those already plugged in are reported after Initialize has
        /// returned, as a control made on a window's thread reports them: through that thread's
        /// message loop, so once the thread's start has finished (on a worker thread where the
        /// calling thread has no synchronization context).
        /// </summary>
        public void Initialize()
        {
            SimulatedDpmDevice.PlugStateChanged += onPlugStateChanged;
            (SynchronizationContext.Current ?? new SynchronizationContext()).Post(delegate
            {
                foreach (SimulatedDpmDevice device in SimulatedDpmDevice.Plugged) onPlugStateChanged(device);
            }, null);
        }

        public void Terminate()
        {
            SimulatedDpmDevice.PlugStateChanged -= onPlugStateChanged;
            lock (m_devices) m_devices.Clear();
        }

        public dpmDeviceType GetDeviceType(int deviceId)
        {
            return getDevice(deviceId).DeviceType;
        }

        /// <summary>
        /// The root of the device's drive, ending with a directory separator.
        /// </summary>
        public string GetDriveLetter(int deviceId)
        {
            return Path.GetFullPath(getDevice(deviceId).DriveFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        }

        public IDPMDeviceCapabilities GetDeviceCapabilities(int deviceId)
        {
            return new DPMDeviceCapabilities(getDevice(deviceId).DeviceType);
        }

        /// <summary>
        /// A copy of the settings the device holds.
        /// </summary>
        public IDPMDeviceSettings GetDeviceSettings(int deviceId)
        {
            IDPMDeviceSettings copy = null;
            getDevice(deviceId).Settings.Clone(ref copy);
            return copy;
        }

        /// <summary>
        /// Writes the settings to the device.
        /// </summary>
        public void SetDeviceSettings(int deviceId, IDPMDeviceSettings settings)
        {
            IDPMDeviceSettings copy = null;
            settings.Clone(ref copy);
            getDevice(deviceId).Settings = (DPMDeviceSettings)copy;
        }

        /// <summary>
        /// Starts listing the files on the device's drive; returns the operation id.
        /// </summary>
        public ulong GetFileList(int deviceId)
        {
            SimulatedDpmDevice device = getDevice(deviceId);
            ulong operationId = (ulong)Interlocked.Increment(ref s_lastOperationId);
            ThreadPool.QueueUserWorkItem(delegate
            {
                IDPMDeviceFileInfo[] files;
                try
                {
                    files = new DirectoryInfo(device.DriveFolder).GetFiles().Select(f => (IDPMDeviceFileInfo)new DPMDeviceFileInfo(f)).ToArray();
                }
                catch (IOException ex)
                {
                    string message = ex.Message;
                    raise(sink => sink.DPMEventFileOperationGetFileListError(operationId, unchecked((uint)dpmCtrlError.dpmCtrlUsb), ref message));
                    return;
                }
                raise(sink => sink.DPMEventFileOperationGetFileListCompleted(operationId, files));
            });
            return operationId;
        }

        /// <summary>
        /// Starts copying a file of the device's drive to destinationFile, which must not exist;
        /// returns the operation id. Progress is reported in percent after each block.
        /// </summary>
        public ulong CopyFileFromDevice(int deviceId, string fileName, string destinationFile)
        {
            SimulatedDpmDevice device = getDevice(deviceId);
            ulong operationId = (ulong)Interlocked.Increment(ref s_lastOperationId);
            ThreadPool.QueueUserWorkItem(delegate { copyFile(device, operationId, fileName, destinationFile); });
            return operationId;
        }

        private void copyFile(SimulatedDpmDevice device, ulong operationId, string fileName, string destinationFile)
        {
            dpmCtrlError error = dpmCtrlError.dpmCtrlOK;
            string message = null;
            bool destinationCreated = false;
            try
            {
                using (FileStream source = new FileStream(Path.Combine(device.DriveFolder, fileName), FileMode.Open, FileAccess.Read))
                using (FileStream destination = new FileStream(destinationFile, FileMode.CreateNew, FileAccess.Write))
                {
                    destinationCreated = true;
                    byte[] block = new byte[COPY_BLOCK_SIZE];
                    int read;
                    while ((read = source.Read(block, 0, block.Length)) > 0)
                    {
                        if (!device.IsPlugged)
                        {
                            error = dpmCtrlError.dpmCtrlNoDeviceConnected;
                            message = "The device was disconnected.";
                            break;
                        }
                        destination.Write(block, 0, read);
                        float progress = 100f * source.Position / Math.Max(1, source.Length);
                        raise(sink => sink.DPMEventFileOperationCopyProgress(operationId, progress));
                    }
                }
            }
            catch (FileNotFoundException ex)
            {
                error = dpmCtrlError.dpmCtrlFileNotFound;
                message = ex.Message;
            }
            catch (IOException ex)
            {
                error = destinationCreated ? dpmCtrlError.dpmCtrlUsb : dpmCtrlError.dpmCtrlFileExists;
                message = ex.Message;
            }

            if (error == dpmCtrlError.dpmCtrlOK)
            {
                raise(sink => sink.DPMEventFileOperationCopyCompleted(operationId));
                return;
            }
            if (destinationCreated) File.Delete(destinationFile);
            raise(sink =>
            {
                string file = fileName, text = message;
                sink.DPMEventFileOperationCopyError(operationId, unchecked((uint)error), ref file, ref text);
            });
        }

        private SimulatedDpmDevice getDevice(int deviceId)
        {
            lock (m_devices)
            {
                SimulatedDpmDevice device = m_devices.FirstOrDefault(d => d.DeviceId == deviceId);
                if (device == null) throw new COMException("No device connected.", (int)dpmCtrlError.dpmCtrlNoDeviceConnected);
                return device;
            }
        }

        private void onPlugStateChanged(SimulatedDpmDevice device)
        {
            lock (m_devices)
            {
                if (device.IsPlugged == m_devices.Contains(device)) return;
                if (device.IsPlugged) m_devices.Add(device);
                else m_devices.Remove(device);
            }

            if (device.IsPlugged)
            {
                raise(sink => sink.DPMEventDeviceConnected(device.DeviceId));
                raise(sink => sink.DPMEventDeviceReady(device.DeviceId));
            }
            else
            {
                raise(sink => sink.DPMEventDeviceDisconnected(device.DeviceId));
            }
        }

        /// <summary>
        /// Calls every advised sink, on the calling thread.
        /// </summary>
        private void raise(Action<_DDPMControlEvents> fire)
        {
            _DDPMControlEvents[] sinks;
            lock (m_sinks) sinks = m_sinks.Values.ToArray();
            foreach (_DDPMControlEvents sink in sinks) fire(sink);
        }

        #endregion

        #region Connection point

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_DDPMControlEvents).GUID) throw new COMException("No such connection point.", CONNECT_E_NOCONNECTION);
            ppCP = this;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = typeof(_DDPMControlEvents).GUID;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            _DDPMControlEvents sink = pUnkSink as _DDPMControlEvents;
            if (sink == null) throw new COMException("The sink does not implement the event interface.", CONNECT_E_CANNOTCONNECT);
            lock (m_sinks)
            {
                pdwCookie = ++m_lastCookie;
                m_sinks.Add(pdwCookie, sink);
            }
        }

        public void Unadvise(int dwCookie)
        {
            lock (m_sinks)
            {
                if (!m_sinks.Remove(dwCookie)) throw new COMException("Unknown cookie.", CONNECT_E_NOCONNECTION);
            }
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
