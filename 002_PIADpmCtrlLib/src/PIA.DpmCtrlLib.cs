/*
 * Declares two read-only COM interfaces that managed code uses to read values from a COM object:
 * one exposes a fixed set of integer, boolean and string capability values plus one indexed
 * lookup, and the other exposes a name, size, timestamp, flag and a nested interface for one file
 * entry. Neither interface has a managed body, so every getter call is forwarded through the
 * runtime-callable wrapper to the COM object behind it. Members carry DispIds for late-bound
 * calls, and their declaration order also fixes the vtable slots used for early-bound calls.
 */
namespace PIA.DpmCtrlLib
{
    using System;

    /// <summary>
    /// ComImport with this Guid makes the runtime bind casts and QueryInterface to this exact
    /// interface ID. TypeLibType 0x1040 combines the FDual (0x40) and FDispatchable (0x1000) flags,
    /// so the object can be called both through the vtable and through IDispatch by DispId. Because
    /// vtable slots follow declaration order, inserting, removing or reordering any member here
    /// breaks early-bound calls, even if every DispId stays the same.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibType((short) 0x1040), System.Runtime.InteropServices.Guid("1A2D7C8D-CDEF-4E43-A22B-582A5DD9F761")]
    public interface IDPMDeviceCapabilities
    {
        /// <summary>
        /// Every getter is InternalCall and has no body, so the runtime performs the COM call and
        /// turns a failing HRESULT into a managed exception. DispIds run from 1 to 0x1a in
        /// declaration order, and the hex and decimal forms are the same sequence.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        int VendorId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)] get; }
        [System.Runtime.InteropServices.DispId(2)]
        int ProductId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)] get; }
        /// <summary>
        /// BStr marshaling makes the runtime copy the returned BSTR into a managed string and free
        /// the native one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        string DeviceName { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)] get; }
        [System.Runtime.InteropServices.DispId(4)]
        int DisplayModeCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)] get; }
        [System.Runtime.InteropServices.DispId(5)]
        int KeywordUsageMax { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)] get; }
        [System.Runtime.InteropServices.DispId(6)]
        int KeywordContentMax { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)] get; }
        /// <summary>
        /// bool here uses the runtime's default marshaling for COM interface members, and none of
        /// these getters has a setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        bool Instruction { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)] get; }
        [System.Runtime.InteropServices.DispId(8)]
        bool Priority { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(8)] get; }
        [System.Runtime.InteropServices.DispId(9)]
        bool KeywordsReadOnly { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(9)] get; }
        [System.Runtime.InteropServices.DispId(10)]
        bool RequiredInputType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(10)] get; }
        [System.Runtime.InteropServices.DispId(11)]
        int UserStringMax { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(11)] get; }
        [System.Runtime.InteropServices.DispId(12)]
        bool LinkKeywords { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(12)] get; }
        [System.Runtime.InteropServices.DispId(13)]
        bool ScanKeywordsFromBarcode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(13)] get; }
        [System.Runtime.InteropServices.DispId(14)]
        bool KeywordBarcodeScan { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(14)] get; }
        [System.Runtime.InteropServices.DispId(15)]
        bool KeywordVoiceCommand { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(15)] get; }
        [System.Runtime.InteropServices.DispId(0x10)]
        bool KeywordMandatory { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x10)] get; }
        /// <summary>
        /// IndexerName gives this indexer the name KeywordVoiceCommandMax as seen by COM and other
        /// languages; in C# it is read as caps[enType]. The In attribute marshals the enum argument
        /// in one direction only.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("KeywordVoiceCommandMax"), System.Runtime.InteropServices.DispId(0x11)]
        int this[[System.Runtime.InteropServices.In] dpmVoiceCommandType enType] { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x11)] get; }
        [System.Runtime.InteropServices.DispId(0x12)]
        bool BarcodeScanButton { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x12)] get; }
        [System.Runtime.InteropServices.DispId(0x13)]
        bool QualityPlay { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x13)] get; }
        /// <summary>
        /// DispId 20 is written in decimal, but it is the same value as 0x14 and keeps the sequence
        /// unbroken between 0x13 and 0x15.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        bool BarcodeEvent { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(20)] get; }
        [System.Runtime.InteropServices.DispId(0x15)]
        bool FunctionKey { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x15)] get; }
        [System.Runtime.InteropServices.DispId(0x16)]
        bool Encryption { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x16)] get; }
        [System.Runtime.InteropServices.DispId(0x17)]
        bool Security { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x17)] get; }
        [System.Runtime.InteropServices.DispId(0x18)]
        bool ProhibitFileAlteration { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x18)] get; }
        [System.Runtime.InteropServices.DispId(0x19)]
        bool FourPosSwitch { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x19)] get; }
        /// <summary>
        /// DispId 0x1a (26) is the last slot, so a new member would have to be appended after this
        /// one to keep existing slots stable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x1a)]
        int MaxKeywordLength { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x1a)] get; }
    }

    /// <summary>
    /// This interface uses the same dual, dispatchable flags as the capabilities interface but has
    /// its own interface ID. The same rule applies: member order defines the vtable.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibType((short) 0x1040), System.Runtime.InteropServices.Guid("E00D1C9F-779E-457A-8D71-FC35636334A5")]
    public interface IDPMDeviceFileInfo
    {
        [System.Runtime.InteropServices.DispId(1)]
        string FileName { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)] get; }
        /// <summary>
        /// ulong maps to an unsigned 64-bit COM value, so sizes above 4 GB are returned without
        /// truncation.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        ulong FileSize { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)] get; }
        /// <summary>
        /// A DateTime returned through COM uses the OLE Automation DATE format, a double that
        /// counts days, so precision finer than the DATE format can hold is not kept.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        DateTime LastChangeTime { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)] get; }
        [System.Runtime.InteropServices.DispId(4)]
        bool FileInfoAvailable { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)] get; }
        /// <summary>
        /// Interface marshaling wraps the returned pointer in a runtime-callable wrapper typed as
        /// IDPMFileInfo. A null pointer from COM arrives as null.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        IDPMFileInfo FileInfo { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)] get; }
    }
}
