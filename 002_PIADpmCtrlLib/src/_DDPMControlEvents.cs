/*
 * Declares the managed side of the device control's COM events. The control calls the IDispatch
 * interface _DDPMControlEvents by dispatch id, and each of its methods has a matching delegate
 * type. _DDPMControlEvents_Event offers an add_ and a remove_ method per event so callers can
 * subscribe those delegates. Device events carry an int device id. File operation events carry a
 * ulong operation id that ties together the progress, completion and error calls of one operation.
 * The delegates are marked ComVisible(false), so they are not exposed to COM.
 */
namespace PIA.DpmCtrlLib {
    // The device control's event types that the sink helper and the event provider use.

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DDPMControlEvents_DPMEventDeviceConnectedEventHandler(int deviceId);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DDPMControlEvents_DPMEventDeviceDisconnectedEventHandler(int deviceId);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DDPMControlEvents_DPMEventDeviceReadyEventHandler(int deviceId);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DDPMControlEvents_DPMEventBarcodeScannedEventHandler(int deviceId);
    /// <summary>
    /// The button event arrives as the dpmButtonEventId enum rather than a plain int, matching the
    /// signature of the DispId 4 method.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DDPMControlEvents_DPMEventButtonEventHandler(int deviceId, dpmButtonEventId buttonEvent);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DDPMControlEvents_DPMEventErrorEventHandler(int deviceId, int errorCode);
    /// <summary>
    /// The barcode is passed by reference, as in DispId 8, so a handler receives the text and can
    /// also assign to the parameter.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DDPMControlEvents_DPMEventBarcodeStringScannedEventHandler(int deviceId, ref string barcode);
    /// <summary>
    /// Progress is a float that no code here range-checks, so a handler sees whatever value the
    /// control sends.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DDPMControlEvents_DPMEventFileOperationCopyProgressEventHandler(ulong operationId, float progress);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DDPMControlEvents_DPMEventFileOperationCopyCompletedEventHandler(ulong operationId);
    /// <summary>
    /// Copy and delete errors share one shape: a uint code plus the affected file name and a
    /// message, both passed by reference as in DispIds 13 and 16.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DDPMControlEvents_DPMEventFileOperationCopyErrorEventHandler(ulong operationId, uint errorCode, ref string fileName, ref string errorMessage);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DDPMControlEvents_DPMEventFileOperationDeleteProgressEventHandler(ulong operationId, float progress);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DDPMControlEvents_DPMEventFileOperationDeleteCompletedEventHandler(ulong operationId);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DDPMControlEvents_DPMEventFileOperationDeleteErrorEventHandler(ulong operationId, uint errorCode, ref string fileName, ref string errorMessage);

    /// <summary>
    /// The control's outgoing event interface, implemented by the sink helper.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("7778813B-844F-4F9E-A003-0EBE554A5BAC"), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DDPMControlEvents {
        /// <summary>
        /// The DispId, not the position of the method, routes each of the control's late-bound
        /// calls, so every number must stay as it is.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)] void DPMEventDeviceConnected(int deviceId);
        [System.Runtime.InteropServices.DispId(2)] void DPMEventDeviceDisconnected(int deviceId);
        /// <summary>
        /// Unlike the other device events, this one has no device id; it reports a file name and
        /// two percentages as ints.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)] void DPMEventProgress(string bstrFileName, int PercentComplete, int PercentSingle);
        [System.Runtime.InteropServices.DispId(4)] void DPMEventButton(int deviceId, dpmButtonEventId buttonEvent);
        /// <summary>
        /// Device errors carry a signed int code, whereas file operation errors use a uint code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)] void DPMEventError(int deviceId, int errorCode);
        [System.Runtime.InteropServices.DispId(6)] void DPMEventDeviceReady(int deviceId);
        /// <summary>
        /// This event carries no barcode text; DispId 8 is the event that carries the string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)] void DPMEventBarcodeScanned(int deviceId);
        [System.Runtime.InteropServices.DispId(8)] void DPMEventBarcodeStringScanned(int deviceId, ref string barcode);
        /// <summary>
        /// Getting the file list has only a completed and an error event, with no progress event,
        /// and its error form carries no file name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)] void DPMEventFileOperationGetFileListCompleted(ulong operationId, IDPMDeviceFileInfo[] fileOnDevice);
        [System.Runtime.InteropServices.DispId(10)] void DPMEventFileOperationGetFileListError(ulong operationId, uint ErrorCode, ref string errorMessage);
        [System.Runtime.InteropServices.DispId(11)] void DPMEventFileOperationCopyProgress(ulong operationId, float progress);
        /// <summary>
        /// Completion carries only the operation id, so a handler has to match it against ids seen
        /// in earlier progress events.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)] void DPMEventFileOperationCopyCompleted(ulong operationId);
        [System.Runtime.InteropServices.DispId(13)] void DPMEventFileOperationCopyError(ulong operationId, uint errorCode, ref string fileName, ref string errorMessage);
        [System.Runtime.InteropServices.DispId(14)] void DPMEventFileOperationDeleteProgress(ulong operationId, float progress);
        [System.Runtime.InteropServices.DispId(15)] void DPMEventFileOperationDeleteCompleted(ulong operationId);
        [System.Runtime.InteropServices.DispId(16)] void DPMEventFileOperationDeleteError(ulong operationId, uint errorCode, ref string fileName, ref string errorMessage);
    }

    /// <summary>
    /// Subscription to the control's events, implemented by the event provider.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface _DDPMControlEvents_Event {
        /// <summary>
        /// There are sixteen add_/remove_ pairs, one for each dispinterface method. They follow the
        /// naming that C# gives event accessors, and each takes that event's delegate type.
        /// </summary>
        void add_DPMEventDeviceConnected(_DDPMControlEvents_DPMEventDeviceConnectedEventHandler handler);
        void remove_DPMEventDeviceConnected(_DDPMControlEvents_DPMEventDeviceConnectedEventHandler handler);
        void add_DPMEventDeviceDisconnected(_DDPMControlEvents_DPMEventDeviceDisconnectedEventHandler handler);
        void remove_DPMEventDeviceDisconnected(_DDPMControlEvents_DPMEventDeviceDisconnectedEventHandler handler);
        /// <summary>
        /// Progress takes a delegate type of its own, because its dispinterface method has a
        /// signature that no other event shares.
        /// </summary>
        void add_DPMEventProgress(_DDPMControlEvents_DPMEventProgressEventHandler handler);
        void remove_DPMEventProgress(_DDPMControlEvents_DPMEventProgressEventHandler handler);
        void add_DPMEventButton(_DDPMControlEvents_DPMEventButtonEventHandler handler);
        void remove_DPMEventButton(_DDPMControlEvents_DPMEventButtonEventHandler handler);
        void add_DPMEventError(_DDPMControlEvents_DPMEventErrorEventHandler handler);
        void remove_DPMEventError(_DDPMControlEvents_DPMEventErrorEventHandler handler);
        void add_DPMEventDeviceReady(_DDPMControlEvents_DPMEventDeviceReadyEventHandler handler);
        void remove_DPMEventDeviceReady(_DDPMControlEvents_DPMEventDeviceReadyEventHandler handler);
        void add_DPMEventBarcodeScanned(_DDPMControlEvents_DPMEventBarcodeScannedEventHandler handler);
        void remove_DPMEventBarcodeScanned(_DDPMControlEvents_DPMEventBarcodeScannedEventHandler handler);
        void add_DPMEventBarcodeStringScanned(_DDPMControlEvents_DPMEventBarcodeStringScannedEventHandler handler);
        void remove_DPMEventBarcodeStringScanned(_DDPMControlEvents_DPMEventBarcodeStringScannedEventHandler handler);
        void add_DPMEventFileOperationGetFileListCompleted(_DDPMControlEvents_DPMEventFileOperationGetFileListCompletedEventHandler handler);
        void remove_DPMEventFileOperationGetFileListCompleted(_DDPMControlEvents_DPMEventFileOperationGetFileListCompletedEventHandler handler);
        void add_DPMEventFileOperationGetFileListError(_DDPMControlEvents_DPMEventFileOperationGetFileListErrorEventHandler handler);
        void remove_DPMEventFileOperationGetFileListError(_DDPMControlEvents_DPMEventFileOperationGetFileListErrorEventHandler handler);
        void add_DPMEventFileOperationCopyProgress(_DDPMControlEvents_DPMEventFileOperationCopyProgressEventHandler handler);
        void remove_DPMEventFileOperationCopyProgress(_DDPMControlEvents_DPMEventFileOperationCopyProgressEventHandler handler);
        void add_DPMEventFileOperationCopyCompleted(_DDPMControlEvents_DPMEventFileOperationCopyCompletedEventHandler handler);
        void remove_DPMEventFileOperationCopyCompleted(_DDPMControlEvents_DPMEventFileOperationCopyCompletedEventHandler handler);
        void add_DPMEventFileOperationCopyError(_DDPMControlEvents_DPMEventFileOperationCopyErrorEventHandler handler);
        void remove_DPMEventFileOperationCopyError(_DDPMControlEvents_DPMEventFileOperationCopyErrorEventHandler handler);
        void add_DPMEventFileOperationDeleteProgress(_DDPMControlEvents_DPMEventFileOperationDeleteProgressEventHandler handler);
        void remove_DPMEventFileOperationDeleteProgress(_DDPMControlEvents_DPMEventFileOperationDeleteProgressEventHandler handler);
        void add_DPMEventFileOperationDeleteCompleted(_DDPMControlEvents_DPMEventFileOperationDeleteCompletedEventHandler handler);
        void remove_DPMEventFileOperationDeleteCompleted(_DDPMControlEvents_DPMEventFileOperationDeleteCompletedEventHandler handler);
        void add_DPMEventFileOperationDeleteError(_DDPMControlEvents_DPMEventFileOperationDeleteErrorEventHandler handler);
        void remove_DPMEventFileOperationDeleteError(_DDPMControlEvents_DPMEventFileOperationDeleteErrorEventHandler handler);
    }

    /// <summary>
    /// Extended information of a recording on the device.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("5B0A3C8E-2D41-4F7B-9C1E-6A8D2F4B7E10"), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDPMFileInfo {
    }

    /// <summary>
    /// A recording profile of the device.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("8E2C1D4A-7F3B-4A6E-B2D9-1C5E8A3F6B21"), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDPMRecordingProfile {
    }
}
