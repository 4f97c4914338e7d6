/*
 * Declares the managed form of a COM interface for reading and writing one device-settings object.
 * It covers strings, flags and counters, keyword tables addressed by one or two indexes,
 * smart-button and recording-profile entries, and a Clone call. The interface is marked for COM
 * import and has no managed body, so the runtime forwards each call to the COM object the caller
 * holds. It does this through the vtable, or through IDispatch with each member's DispId.
 * Declaration order fixes the vtable slots, so members must not be moved, added or dropped unless
 * the COM type changes the same way. Because no member preserves its signature, a failing HRESULT
 * from the object is thrown as an exception.
 */
namespace PIA.DpmCtrlLib {
  using System;
  using System.Runtime.InteropServices;
  
  
  /// <summary>
  ///Die Schnittstellen-Beschreibung für den Koclass "DPMDeviceSettings".
  ///</summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.GuidAttribute("FBBD515C-3A67-4653-888F-EB950FA31BAA")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4160)))]
  public interface IDPMDeviceSettings {
    
    /// <summary>
    /// Read/write string setting under DispId 1. The property and both accessors repeat the same id
    /// because IDispatch tells a get from a put by its invoke flags, not by its id. The interface
    /// takes the default dual form, so its slots follow the seven slots of IUnknown and IDispatch.
    /// This getter is therefore slot 7 and the setter slot 8.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    string FileNamePrefixString {
      // The object returns a BSTR, which the marshaller turns into a managed string and then
      // frees. A null BSTR reads as null, not as an empty string, so callers that concatenate the
      // prefix should allow for null.
      [System.Runtime.InteropServices.DispIdAttribute(1)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // The managed string is copied into a new BSTR for the call and passed in only, so nothing
      // the object does comes back through this argument. A null string is sent as a null BSTR,
      // and whether that is accepted is decided by the object.
      [System.Runtime.InteropServices.DispIdAttribute(1)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }
    
    /// <summary>
    /// A read/write setting typed with a dpm type rather than a string or int. Its getter and
    /// setter take slots 9 and 10, right after the prefix string's pair. Only the declared type
    /// tells a caller which values fit; no check is made on the managed side.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    PIA.DpmCtrlLib.dpmFilenamePrefixType FileNamePrefixType {
      // Returns the current value straight through, with no MarshalAs directive, so the type's
      // default interop form is used in both directions.
      [System.Runtime.InteropServices.DispIdAttribute(2)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // The value is marked In, so the call sends it to the object and reads nothing back into the
      // caller's variable.
      [System.Runtime.InteropServices.DispIdAttribute(2)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Read/write 32-bit counter under DispId 3, in slots 11 and 12. No range is declared, so zero,
    /// negative or very large values reach the object unchanged. Any limit, and the exception that
    /// follows a rejected value, comes from the object.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    int FileCounter {
      // Read back from the object on every access. The interface keeps no cache, so two reads can
      // differ if the object changes the counter in between.
      [System.Runtime.InteropServices.DispIdAttribute(3)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Passed by value and marked In. If the object fails the HRESULT for a value it refuses, the
      // runtime throws on this assignment.
      [System.Runtime.InteropServices.DispIdAttribute(3)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Flags in this interface are marshalled as VARIANT_BOOL, a 16-bit value in which true is -1
    /// and false is 0. The MarshalAs on both the return and the parameter holds both directions to
    /// that form. This matters because a 4-byte BOOL would put the wrong width on the stack for the
    /// object.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    bool DLSButtonEnabled {
      // The VARIANT_BOOL from the object is converted to a managed bool before the caller sees it.
      [System.Runtime.InteropServices.DispIdAttribute(4)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Assigning true sends -1 and false sends 0. This is the only way a flag value leaves
      // managed code here.
      [System.Runtime.InteropServices.DispIdAttribute(4)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read/write setting under DispId 5 with a dpm type, laid out like the other typed settings as
    /// a get slot followed by a set slot.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    PIA.DpmCtrlLib.dpmDateTimeFormat DateTimeFormat {
      // The object's current value is returned without further checks, so callers should be ready
      // for a value they do not list.
      [System.Runtime.InteropServices.DispIdAttribute(5)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Marked In. Any validation of the new value happens inside the object.
      [System.Runtime.InteropServices.DispIdAttribute(5)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 6. The DispIds here rise by one per member, and late-bound callers
    /// rely on each id matching the object's dispatch table.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    bool DeviceBeep {
      // Returned as VARIANT_BOOL and converted to bool.
      [System.Runtime.InteropServices.DispIdAttribute(6)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Sent as -1 or 0 according to the managed bool.
      [System.Runtime.InteropServices.DispIdAttribute(6)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read/write setting whose property name and type name differ. Only the declared type decides
    /// what can be assigned; the name gives no extra rule.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(7)]
    PIA.DpmCtrlLib.dpmCompressionMode RecordingMode {
      // Reads the object's current value under DispId 7.
      [System.Runtime.InteropServices.DispIdAttribute(7)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Writes a new value under DispId 7, marked In.
      [System.Runtime.InteropServices.DispIdAttribute(7)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 8, using the same VARIANT_BOOL form as the other flags.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(8)]
    bool VoiceActivation {
      // Read returns the object's flag as bool.
      [System.Runtime.InteropServices.DispIdAttribute(8)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 for true and 0 for false.
      [System.Runtime.InteropServices.DispIdAttribute(8)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 9. Its setter is the last slot before the two read-only strings,
    /// which take one slot each.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(9)]
    bool ProtectDevice {
      // Read returns the object's flag as bool.
      [System.Runtime.InteropServices.DispIdAttribute(9)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write passes the VARIANT_BOOL in only.
      [System.Runtime.InteropServices.DispIdAttribute(9)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read-only string: only a getter is declared, so assigning it fails at compile time and no
    /// set slot is reserved. The getter sits in slot 25, and FirmwareVersion follows in slot 26.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(10)]
    string MACAddress {
      // The returned BSTR is freed by the marshaller after conversion. A null result reads as
      // null.
      [System.Runtime.InteropServices.DispIdAttribute(10)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// Read-only string under DispId 11. With no setter declared, the next member, Appearance,
    /// starts at slot 27.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(11)]
    string FirmwareVersion {
      // Returned BSTR is converted and freed as for the other string getters.
      [System.Runtime.InteropServices.DispIdAttribute(11)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// Read/write setting under DispId 12, in slots 27 and 28.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(12)]
    PIA.DpmCtrlLib.dpmAppearance Appearance {
      // Reads the object's value under DispId 12.
      [System.Runtime.InteropServices.DispIdAttribute(12)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Writes a new value, marked In.
      [System.Runtime.InteropServices.DispIdAttribute(12)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Read-only count under DispId 13. The interface does not tie it to the indexer below. Any
    /// upper bound on that index is enforced, if anywhere, inside the object, and the exception
    /// from a refused index comes back through the indexer call.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(13)]
    int KeywordUsageCount {
      // Returns the object's count on each read. It is not cached, so read it again after calls
      // that may change the object.
      [System.Runtime.InteropServices.DispIdAttribute(13)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// A single-int indexer named KeywordUsageString through IndexerName, so its metadata name and
    /// accessors carry that name. C# callers write settings[i], and other languages use the named
    /// property. All indexers of a C# type must share one name, so the remaining indexed settings
    /// are declared as explicit get_ and set_ methods.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(14), System.Runtime.CompilerServices.IndexerName("KeywordUsageString")]
    string this[int index] {
      // Returns the string at index as a converted BSTR. The index passes through unchecked, so an
      // index the object refuses ends in an exception.
      [System.Runtime.InteropServices.DispIdAttribute(14)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // In a COM property put the index comes first and the value last. Here the value is the BSTR
      // marshalled in only, and a null string goes across as a null BSTR.
      [System.Runtime.InteropServices.DispIdAttribute(14)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }
    
    /// <summary>
    /// Read-only count under DispId 15. It has only a getter, so it occupies one slot.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(15)]
    int KeywordContentCount {
      // Returns the object's current count.
      [System.Runtime.InteropServices.DispIdAttribute(15)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// A setting indexed by two ints, which C# cannot express as a named property. It is declared
    /// as a SpecialName method pair sharing DispId 16, and callers invoke
    /// get_KeywordContentString(indexUsage, indexContent) directly.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(16)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialName()]
    string get_KeywordContentString(int indexUsage, int indexContent) ;
    
    /// <summary>
    /// The value comes after both indexes, the order of a COM property put. Both indexes are int,
    /// so swapping them still compiles and only shows up at run time.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(16)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialName()]
    void set_KeywordContentString(int indexUsage, int indexContent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pVal) ;
    
    /// <summary>
    /// Read/write setting typed as plain int under DispId 17. Unlike the dpm-typed settings, no
    /// type narrows the accepted values, so any int reaches the object.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(17)]
    int DownloadMode {
      // Returns the object's int unchanged.
      [System.Runtime.InteropServices.DispIdAttribute(17)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Sends the int in by value.
      [System.Runtime.InteropServices.DispIdAttribute(17)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Read/write int under DispId 18. As with DownloadMode, nothing on the managed side limits the
    /// value.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(18)]
    int DownloadFilter {
      // Returns the object's current int.
      [System.Runtime.InteropServices.DispIdAttribute(18)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Passes the new int in only.
      [System.Runtime.InteropServices.DispIdAttribute(18)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Read/write string under DispId 19, marshalled as BSTR both ways like FileNamePrefixString.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(19)]
    string Keyword1String {
      // A null BSTR from the object reads as null.
      [System.Runtime.InteropServices.DispIdAttribute(19)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // A null string is sent as a null BSTR, and accepting it is up to the object.
      [System.Runtime.InteropServices.DispIdAttribute(19)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }
    
    /// <summary>
    /// Read/write flag under DispId 20 in VARIANT_BOOL form.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(20)]
    bool DeleteFilesAfterDownload {
      // Read returns the object's flag as bool.
      [System.Runtime.InteropServices.DispIdAttribute(20)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 or 0.
      [System.Runtime.InteropServices.DispIdAttribute(20)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read/write dpm-typed setting under DispId 21.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(21)]
    PIA.DpmCtrlLib.dpmMicrophoneSensitivity MicrophoneSensitivity {
      // Reads the current value from the object.
      [System.Runtime.InteropServices.DispIdAttribute(21)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Writes the value in, with no managed-side check.
      [System.Runtime.InteropServices.DispIdAttribute(21)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Read/write dpm-typed setting under DispId 22. This is separate from the int FileCounter, so
    /// changing one does not change the other on the managed side.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(22)]
    PIA.DpmCtrlLib.dpmFileCounterSource FileCounterSource {
      // Reads the current value.
      [System.Runtime.InteropServices.DispIdAttribute(22)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Writes the new value, marked In.
      [System.Runtime.InteropServices.DispIdAttribute(22)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Read/write dpm-typed setting under DispId 23.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(23)]
    PIA.DpmCtrlLib.dpmRequiredInputType RequiredInputType {
      // Reads the current value.
      [System.Runtime.InteropServices.DispIdAttribute(23)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Writes the value in only.
      [System.Runtime.InteropServices.DispIdAttribute(23)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Read/write dpm-typed setting under DispId 24.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(24)]
    PIA.DpmCtrlLib.dpmTotalTimeType TotalTimeType {
      // Reads the current value.
      [System.Runtime.InteropServices.DispIdAttribute(24)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Writes the value in only.
      [System.Runtime.InteropServices.DispIdAttribute(24)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Read/write int under DispId 25. Unlike the two keyword counts above, this count has a
    /// setter, so callers can assign it; what the object does with the new count is not shown here.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(25)]
    int UserStringCount {
      // Returns the object's count.
      [System.Runtime.InteropServices.DispIdAttribute(25)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Passes the new count in by value.
      [System.Runtime.InteropServices.DispIdAttribute(25)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 26. It is one of several button flags that each take their own
    /// get/set slot pair in order.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(26)]
    bool DELButtonEnabled {
      // Read returns bool from VARIANT_BOOL.
      [System.Runtime.InteropServices.DispIdAttribute(26)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 or 0.
      [System.Runtime.InteropServices.DispIdAttribute(26)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 27, in the same form as the other button flags.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(27)]
    bool InsertButtonEnabled {
      // Read returns bool.
      [System.Runtime.InteropServices.DispIdAttribute(27)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 or 0.
      [System.Runtime.InteropServices.DispIdAttribute(27)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 28.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(28)]
    bool EOLButtonEnabled {
      // Read returns bool.
      [System.Runtime.InteropServices.DispIdAttribute(28)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 or 0.
      [System.Runtime.InteropServices.DispIdAttribute(28)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 29.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(29)]
    bool LinkKeywords {
      // Read returns bool.
      [System.Runtime.InteropServices.DispIdAttribute(29)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 or 0.
      [System.Runtime.InteropServices.DispIdAttribute(29)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 30. It is independent of the per-index KeywordBarcodeScan methods
    /// below, which carry their own DispId.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(30)]
    bool ScanKeywordsFromBarcode {
      // Read returns bool.
      [System.Runtime.InteropServices.DispIdAttribute(30)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 or 0.
      [System.Runtime.InteropServices.DispIdAttribute(30)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read/write dpm-typed setting under DispId 31.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(31)]
    PIA.DpmCtrlLib.dpmBarcodeScanButton BarcodeScanButton {
      // Reads the current value.
      [System.Runtime.InteropServices.DispIdAttribute(31)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Writes the new value in only.
      [System.Runtime.InteropServices.DispIdAttribute(31)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 32.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(32)]
    bool OneFile {
      // Read returns bool.
      [System.Runtime.InteropServices.DispIdAttribute(32)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 or 0.
      [System.Runtime.InteropServices.DispIdAttribute(32)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 33.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(33)]
    bool RecordNotify {
      // Read returns bool.
      [System.Runtime.InteropServices.DispIdAttribute(33)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 or 0.
      [System.Runtime.InteropServices.DispIdAttribute(33)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// A flag indexed by one int. It is a SpecialName method pair under DispId 34 because the
    /// type's indexer name is already taken by KeywordUsageString. The result crosses as
    /// VARIANT_BOOL.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(34)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialName()]
    bool get_KeywordBarcodeScan(int index) ;
    
    /// <summary>
    /// The index comes first and the flag last, sent as -1 or 0. The index is not range-checked on
    /// the managed side.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(34)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialName()]
    void set_KeywordBarcodeScan(int index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool pVal) ;
    
    /// <summary>
    /// Per-index flag under DispId 35, read the same way as KeywordBarcodeScan.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(35)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialName()]
    bool get_KeywordVoiceCommand(int index) ;
    
    /// <summary>
    /// Sets the flag at index, with the value after the index.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(35)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialName()]
    void set_KeywordVoiceCommand(int index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool pVal) ;
    
    /// <summary>
    /// Per-index flag under DispId 36.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(36)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialName()]
    bool get_KeywordMandatory(int index) ;
    
    /// <summary>
    /// Sets the flag at index. The interface does not link this flag to ObligatoryKeywordSelection;
    /// any link would live in the object.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(36)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialName()]
    void set_KeywordMandatory(int index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool pVal) ;
    
    /// <summary>
    /// Per-index dpm-typed value under DispId 37. Unlike the flags, it has no MarshalAs on the
    /// return, so its default interop form is used.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(37)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialName()]
    PIA.DpmCtrlLib.dpmVoiceCommandType get_VoiceCommandType(int index) ;
    
    /// <summary>
    /// The value is passed In after the index.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(37)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialName()]
    void set_VoiceCommandType(int index, [System.Runtime.InteropServices.InAttribute()] PIA.DpmCtrlLib.dpmVoiceCommandType pVal) ;
    
    /// <summary>
    /// The argument is ref and marshalled as an interface pointer, so the caller passes a variable
    /// and the object writes an interface into it. The variable's prior value is also sent in.
    /// Releasing the result follows normal runtime-callable-wrapper rules.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(38)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref PIA.DpmCtrlLib.IDPMDeviceSettings ppNewCopy) ;
    
    /// <summary>
    /// Read/write int under DispId 39. The setter carries no In attribute, but an int passed by
    /// value is marshalled in only either way, so it behaves like the other int setters.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(39)]
    int DisplayKeywords {
      // Returns the object's int.
      [System.Runtime.InteropServices.DispIdAttribute(39)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Passes the int in by value.
      [System.Runtime.InteropServices.DispIdAttribute(39)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      set;
    }
    
    /// <summary>
    /// Read/write dpm-typed setting under DispId 40.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(40)]
    PIA.DpmCtrlLib.dpmOS OS {
      // Reads the current value.
      [System.Runtime.InteropServices.DispIdAttribute(40)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Writes the value in only.
      [System.Runtime.InteropServices.DispIdAttribute(40)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Read/write dpm-typed setting under DispId 41. It is separate from the BarcodeScanButton and
    /// ScanKeywordsFromBarcode settings.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(41)]
    PIA.DpmCtrlLib.dpmBarcodeMode BarcodeMode {
      // Reads the current value.
      [System.Runtime.InteropServices.DispIdAttribute(41)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Writes the value in only.
      [System.Runtime.InteropServices.DispIdAttribute(41)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Read/write dpm-typed setting under DispId 42.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(42)]
    PIA.DpmCtrlLib.dpmFunSettings FunctionKey {
      // Reads the current value.
      [System.Runtime.InteropServices.DispIdAttribute(42)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Writes the value in only.
      [System.Runtime.InteropServices.DispIdAttribute(42)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 43.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(43)]
    bool NoiseReduction {
      // Read returns bool.
      [System.Runtime.InteropServices.DispIdAttribute(43)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 or 0.
      [System.Runtime.InteropServices.DispIdAttribute(43)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read/write dpm-typed setting under DispId 44.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(44)]
    PIA.DpmCtrlLib.dpmFourPosSwitch FourPosSwitch {
      // Reads the current value.
      [System.Runtime.InteropServices.DispIdAttribute(44)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Writes the value in only.
      [System.Runtime.InteropServices.DispIdAttribute(44)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 45.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(45)]
    bool RecordLevelInd {
      // Read returns bool.
      [System.Runtime.InteropServices.DispIdAttribute(45)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 or 0.
      [System.Runtime.InteropServices.DispIdAttribute(45)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 46.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(46)]
    bool ProhibitFileAlteration {
      // Read returns bool.
      [System.Runtime.InteropServices.DispIdAttribute(46)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 or 0.
      [System.Runtime.InteropServices.DispIdAttribute(46)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 47.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(47)]
    bool ProMode {
      // Read returns bool.
      [System.Runtime.InteropServices.DispIdAttribute(47)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 or 0.
      [System.Runtime.InteropServices.DispIdAttribute(47)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 48.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(48)]
    bool PCMEnabled {
      // Read returns bool.
      [System.Runtime.InteropServices.DispIdAttribute(48)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 or 0.
      [System.Runtime.InteropServices.DispIdAttribute(48)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 49.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(49)]
    bool AppendMode {
      // Read returns bool.
      [System.Runtime.InteropServices.DispIdAttribute(49)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 or 0.
      [System.Runtime.InteropServices.DispIdAttribute(49)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read/write int under DispId 50. No unit or range is declared, and like DisplayKeywords its
    /// setter has no In attribute, which makes no difference for an int passed by value.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(50)]
    int LockTime {
      // Returns the object's int.
      [System.Runtime.InteropServices.DispIdAttribute(50)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Passes the int in by value.
      [System.Runtime.InteropServices.DispIdAttribute(50)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 51.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(51)]
    bool EnableUSBAudio {
      // Read returns bool.
      [System.Runtime.InteropServices.DispIdAttribute(51)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 or 0.
      [System.Runtime.InteropServices.DispIdAttribute(51)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 52.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(52)]
    bool USBHighPowerMode {
      // Read returns bool.
      [System.Runtime.InteropServices.DispIdAttribute(52)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 or 0.
      [System.Runtime.InteropServices.DispIdAttribute(52)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read/write dpm-typed setting under DispId 53.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(53)]
    PIA.DpmCtrlLib.dpmLowerArea LowerArea {
      // Reads the current value.
      [System.Runtime.InteropServices.DispIdAttribute(53)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Writes the value in only.
      [System.Runtime.InteropServices.DispIdAttribute(53)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 54.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(54)]
    bool CueReviewSound {
      // Read returns bool.
      [System.Runtime.InteropServices.DispIdAttribute(54)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 or 0.
      [System.Runtime.InteropServices.DispIdAttribute(54)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 55.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(55)]
    bool MassStorageWriteProtection {
      // Read returns bool.
      [System.Runtime.InteropServices.DispIdAttribute(55)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 or 0.
      [System.Runtime.InteropServices.DispIdAttribute(55)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read/write int under DispId 56, with no unit or range declared, so the value goes to the
    /// object unchanged.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(56)]
    int SliderJumpBackTime {
      // Returns the object's int.
      [System.Runtime.InteropServices.DispIdAttribute(56)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Passes the int in, marked In.
      [System.Runtime.InteropServices.DispIdAttribute(56)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 57. It is a single setting, separate from the per-index
    /// KeywordMandatory flags.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(57)]
    bool ObligatoryKeywordSelection {
      // Read returns bool.
      [System.Runtime.InteropServices.DispIdAttribute(57)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 or 0.
      [System.Runtime.InteropServices.DispIdAttribute(57)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Per-index value of a dpm type under DispId 58, declared as SpecialName methods for the same
    /// indexer-name reason as the other indexed settings.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(58)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialName()]
    PIA.DpmCtrlLib.dpmDisplayAreaString get_KeywordDisplayAreaStrings(int index) ;
    
    /// <summary>
    /// The value is passed In after the int index.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(58)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialName()]
    void set_KeywordDisplayAreaStrings(int index, [System.Runtime.InteropServices.InAttribute()] PIA.DpmCtrlLib.dpmDisplayAreaString pVal) ;
    
    /// <summary>
    /// Read/write dpm-typed setting under DispId 59.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(59)]
    PIA.DpmCtrlLib.dpmEditMode EditMode {
      // Reads the current value.
      [System.Runtime.InteropServices.DispIdAttribute(59)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Writes the value in only.
      [System.Runtime.InteropServices.DispIdAttribute(59)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Read/write dpm-typed setting under DispId 60.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(60)]
    PIA.DpmCtrlLib.dpmFootpedalMode FootpedalMode {
      // Reads the current value.
      [System.Runtime.InteropServices.DispIdAttribute(60)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Writes the value in only.
      [System.Runtime.InteropServices.DispIdAttribute(60)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// A setting keyed by two dpm-typed values, a button and a recording state, rather than by
    /// ints, under DispId 61. Each button-and-state pair addresses its own entry.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(61)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialName()]
    PIA.DpmCtrlLib.dpmSmartButtonConfiguration get_SmartButtonConfiguration(PIA.DpmCtrlLib.dpmSmartButtons buttonIndex, PIA.DpmCtrlLib.dpmRecordingState recordingState) ;
    
    /// <summary>
    /// The configuration value comes after both keys. The keys' types differ, so swapping them
    /// fails to compile, unlike the two int indexes of KeywordContentString.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(61)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialName()]
    void set_SmartButtonConfiguration(PIA.DpmCtrlLib.dpmSmartButtons buttonIndex, PIA.DpmCtrlLib.dpmRecordingState recordingState, [System.Runtime.InteropServices.InAttribute()] PIA.DpmCtrlLib.dpmSmartButtonConfiguration pVal) ;
    
    /// <summary>
    /// Read/write dpm-typed setting under DispId 62.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(62)]
    PIA.DpmCtrlLib.dpmBacklight Backlight {
      // Reads the current value.
      [System.Runtime.InteropServices.DispIdAttribute(62)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Writes the value in only.
      [System.Runtime.InteropServices.DispIdAttribute(62)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 63.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(63)]
    bool PlusButtonEnabled {
      // Read returns bool.
      [System.Runtime.InteropServices.DispIdAttribute(63)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 or 0.
      [System.Runtime.InteropServices.DispIdAttribute(63)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 64.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(64)]
    bool MinusButtonEnabled {
      // Read returns bool.
      [System.Runtime.InteropServices.DispIdAttribute(64)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 or 0.
      [System.Runtime.InteropServices.DispIdAttribute(64)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// Read/write flag, DispId 65.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(65)]
    bool IsAuthorPinListUsed {
      // Read returns bool.
      [System.Runtime.InteropServices.DispIdAttribute(65)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Write sends -1 or 0.
      [System.Runtime.InteropServices.DispIdAttribute(65)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
      set;
    }
    
    /// <summary>
    /// A getter only, keyed by a dpm-typed index, returning another COM interface marshalled as an
    /// interface pointer. Callers read or change the profile through that interface; no setter
    /// exists here to replace the profile itself.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(66)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.CompilerServices.SpecialName()]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    PIA.DpmCtrlLib.IDPMRecordingProfile get_RecordingProfile(PIA.DpmCtrlLib.dpmRecordingProfile index) ;
    
    /// <summary>
    /// Read/write setting under DispId 67 whose type matches the key of get_RecordingProfile. A
    /// value read here can therefore be passed straight to that method to reach the active profile.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(67)]
    PIA.DpmCtrlLib.dpmRecordingProfile ActiveRecordingProfile {
      // Reads which profile value the object holds as active.
      [System.Runtime.InteropServices.DispIdAttribute(67)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // Writes a new active-profile value, marked In. Rejecting a value is left to the object.
      [System.Runtime.InteropServices.DispIdAttribute(67)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
  }
}
