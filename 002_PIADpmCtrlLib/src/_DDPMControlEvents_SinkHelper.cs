/*
 * Receives the sixteen callbacks of the _DDPMControlEvents interface and forwards each one to a
 * matching delegate held in a public field. Every callback method checks its own field. When the
 * field holds a delegate, the method passes its arguments through unchanged; when the field is
 * null, the call is dropped with no effect and no error. The fields are the only shared state:
 * code that creates the helper assigns or combines delegates into them, and a callback that
 * arrives later sees whatever is stored at that moment.
 */
namespace PIA.DpmCtrlLib {
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so the object is
    /// reached only through the interfaces it implements, here _DDPMControlEvents. The FHidden flag
    /// marks the type as hidden in the type library.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DDPMControlEvents_SinkHelper : _DDPMControlEvents {
        /// <summary>
        /// There is one delegate per event, each named after the callback that reads it. A null
        /// field means no listener, and the matching method then returns without doing anything.
        /// Assigning a field replaces any earlier handler, while combining delegates into a field
        /// lets one callback reach several handlers in order.
        /// </summary>
        public _DDPMControlEvents_DPMEventDeviceConnectedEventHandler m_DPMEventDeviceConnectedDelegate;
        public _DDPMControlEvents_DPMEventDeviceDisconnectedEventHandler m_DPMEventDeviceDisconnectedDelegate;
        public _DDPMControlEvents_DPMEventProgressEventHandler m_DPMEventProgressDelegate;
        public _DDPMControlEvents_DPMEventButtonEventHandler m_DPMEventButtonDelegate;
        public _DDPMControlEvents_DPMEventErrorEventHandler m_DPMEventErrorDelegate;
        public _DDPMControlEvents_DPMEventDeviceReadyEventHandler m_DPMEventDeviceReadyDelegate;
        public _DDPMControlEvents_DPMEventBarcodeScannedEventHandler m_DPMEventBarcodeScannedDelegate;
        public _DDPMControlEvents_DPMEventBarcodeStringScannedEventHandler m_DPMEventBarcodeStringScannedDelegate;
        public _DDPMControlEvents_DPMEventFileOperationGetFileListCompletedEventHandler m_DPMEventFileOperationGetFileListCompletedDelegate;
        public _DDPMControlEvents_DPMEventFileOperationGetFileListErrorEventHandler m_DPMEventFileOperationGetFileListErrorDelegate;
        public _DDPMControlEvents_DPMEventFileOperationCopyProgressEventHandler m_DPMEventFileOperationCopyProgressDelegate;
        public _DDPMControlEvents_DPMEventFileOperationCopyCompletedEventHandler m_DPMEventFileOperationCopyCompletedDelegate;
        public _DDPMControlEvents_DPMEventFileOperationCopyErrorEventHandler m_DPMEventFileOperationCopyErrorDelegate;
        public _DDPMControlEvents_DPMEventFileOperationDeleteProgressEventHandler m_DPMEventFileOperationDeleteProgressDelegate;
        public _DDPMControlEvents_DPMEventFileOperationDeleteCompletedEventHandler m_DPMEventFileOperationDeleteCompletedDelegate;
        public _DDPMControlEvents_DPMEventFileOperationDeleteErrorEventHandler m_DPMEventFileOperationDeleteErrorDelegate;
        /// <summary>
        /// The constructor sets this to 0, and nothing else in this class reads or changes it. It
        /// is public, so creating code can store a value alongside the helper.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// For example, with a handler stored, DPMEventDeviceConnected(5) calls it with 5; with the
        /// field null, the 5 is discarded. Any exception a handler throws propagates to whoever
        /// made this call.
        /// </summary>
        public void DPMEventDeviceConnected(int a) {
            if (m_DPMEventDeviceConnectedDelegate != null) {
                m_DPMEventDeviceConnectedDelegate.Invoke(a);
                return;
            }
        }
        public void DPMEventDeviceDisconnected(int a) {
            if (m_DPMEventDeviceDisconnectedDelegate != null) {
                m_DPMEventDeviceDisconnectedDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// All three arguments pass straight through in the same order; nothing here checks the
        /// string or the two integers.
        /// </summary>
        public void DPMEventProgress(string a, int b, int c) {
            if (m_DPMEventProgressDelegate != null) {
                m_DPMEventProgressDelegate.Invoke(a, b, c);
                return;
            }
        }
        /// <summary>
        /// The button id arrives already typed as dpmButtonEventId, so no conversion happens here.
        /// </summary>
        public void DPMEventButton(int a, dpmButtonEventId b) {
            if (m_DPMEventButtonDelegate != null) {
                m_DPMEventButtonDelegate.Invoke(a, b);
                return;
            }
        }
        public void DPMEventError(int a, int b) {
            if (m_DPMEventErrorDelegate != null) {
                m_DPMEventErrorDelegate.Invoke(a, b);
                return;
            }
        }
        public void DPMEventDeviceReady(int a) {
            if (m_DPMEventDeviceReadyDelegate != null) {
                m_DPMEventDeviceReadyDelegate.Invoke(a);
                return;
            }
        }
        public void DPMEventBarcodeScanned(int a) {
            if (m_DPMEventBarcodeScannedDelegate != null) {
                m_DPMEventBarcodeScannedDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// Because b is passed on by ref, a handler that assigns b changes the caller's variable,
        /// not a local copy. If several handlers are combined in the field, each one sees the value
        /// left by the handler before it.
        /// </summary>
        public void DPMEventBarcodeStringScanned(int a, ref string b) {
            if (m_DPMEventBarcodeStringScannedDelegate != null) {
                m_DPMEventBarcodeStringScannedDelegate.Invoke(a, ref b);
                return;
            }
        }
        /// <summary>
        /// The array is passed on as the same reference, so a handler sees the caller's elements
        /// and can alter them. A null array is forwarded as null.
        /// </summary>
        public void DPMEventFileOperationGetFileListCompleted(ulong a, IDPMDeviceFileInfo[] b) {
            if (m_DPMEventFileOperationGetFileListCompletedDelegate != null) {
                m_DPMEventFileOperationGetFileListCompletedDelegate.Invoke(a, b);
                return;
            }
        }
        /// <summary>
        /// The string c is by ref, so a handler's edits flow back to the caller, as in the barcode
        /// string event.
        /// </summary>
        public void DPMEventFileOperationGetFileListError(ulong a, uint b, ref string c) {
            if (m_DPMEventFileOperationGetFileListErrorDelegate != null) {
                m_DPMEventFileOperationGetFileListErrorDelegate.Invoke(a, b, ref c);
                return;
            }
        }
        /// <summary>
        /// The float is forwarded unchanged; this method applies no range check or rounding to it.
        /// </summary>
        public void DPMEventFileOperationCopyProgress(ulong a, float b) {
            if (m_DPMEventFileOperationCopyProgressDelegate != null) {
                m_DPMEventFileOperationCopyProgressDelegate.Invoke(a, b);
                return;
            }
        }
        public void DPMEventFileOperationCopyCompleted(ulong a) {
            if (m_DPMEventFileOperationCopyCompletedDelegate != null) {
                m_DPMEventFileOperationCopyCompletedDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// Both c and d are by ref, so a handler can rewrite either one and the caller sees the
        /// result. The delete error callback below follows the same pattern.
        /// </summary>
        public void DPMEventFileOperationCopyError(ulong a, uint b, ref string c, ref string d) {
            if (m_DPMEventFileOperationCopyErrorDelegate != null) {
                m_DPMEventFileOperationCopyErrorDelegate.Invoke(a, b, ref c, ref d);
                return;
            }
        }
        /// <summary>
        /// This mirrors the copy progress callback: the same argument types, forwarded the same
        /// way, through its own separate field.
        /// </summary>
        public void DPMEventFileOperationDeleteProgress(ulong a, float b) {
            if (m_DPMEventFileOperationDeleteProgressDelegate != null) {
                m_DPMEventFileOperationDeleteProgressDelegate.Invoke(a, b);
                return;
            }
        }
        public void DPMEventFileOperationDeleteCompleted(ulong a) {
            if (m_DPMEventFileOperationDeleteCompletedDelegate != null) {
                m_DPMEventFileOperationDeleteCompletedDelegate.Invoke(a);
                return;
            }
        }
        public void DPMEventFileOperationDeleteError(ulong a, uint b, ref string c, ref string d) {
            if (m_DPMEventFileOperationDeleteErrorDelegate != null) {
                m_DPMEventFileOperationDeleteErrorDelegate.Invoke(a, b, ref c, ref d);
                return;
            }
        }
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create a helper. The
        /// explicit nulls and zero match the defaults the runtime already gives new fields, and
        /// they leave every callback a no-op until a delegate is stored.
        /// </summary>
        internal _DDPMControlEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_DPMEventDeviceConnectedDelegate = null;
            this.m_DPMEventDeviceDisconnectedDelegate = null;
            this.m_DPMEventProgressDelegate = null;
            this.m_DPMEventButtonDelegate = null;
            this.m_DPMEventErrorDelegate = null;
            this.m_DPMEventDeviceReadyDelegate = null;
            this.m_DPMEventBarcodeScannedDelegate = null;
            this.m_DPMEventBarcodeStringScannedDelegate = null;
            this.m_DPMEventFileOperationGetFileListCompletedDelegate = null;
            this.m_DPMEventFileOperationGetFileListErrorDelegate = null;
            this.m_DPMEventFileOperationCopyProgressDelegate = null;
            this.m_DPMEventFileOperationCopyCompletedDelegate = null;
            this.m_DPMEventFileOperationCopyErrorDelegate = null;
            this.m_DPMEventFileOperationDeleteProgressDelegate = null;
            this.m_DPMEventFileOperationDeleteCompletedDelegate = null;
            this.m_DPMEventFileOperationDeleteErrorDelegate = null;
        }
    }
}
