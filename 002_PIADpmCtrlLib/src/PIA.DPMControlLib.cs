/*
 * Declares the interop types for driving a recording device: three event delegates, GUID-tagged
 * enumerations for settings, button events, formats and error codes, and one audio-format struct.
 * The delegates carry ComVisible(false), so they are not exported to COM. The file-list completed
 * and error handlers both take a ulong operationId first, and the error handler receives its
 * message as a BSTR passed by reference. Every enum keeps the default int backing, so casting any
 * int to one of them succeeds even when no member has that value. dpmWAVEFORMATEX is sequential
 * with Pack=4: cbSize lands at offset 16 and the 32-byte inline cbExtra at 18, and the total of 50
 * bytes pads to 52, so reordering or resizing any field changes the marshaled layout.
 */
namespace PIA.DpmCtrlLib {
    
    
    /// <summary>
    ///_DDpmControlEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DDPMControlEvents_DPMEventFileOperationGetFileListCompletedEventHandler([System.Runtime.InteropServices.InAttribute()] ulong operationId, [System.Runtime.InteropServices.InAttribute()] IDPMDeviceFileInfo[] fileOnDevice);
    
    /// <summary>
    ///_DDpmControlEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DDPMControlEvents_DPMEventFileOperationGetFileListErrorEventHandler([System.Runtime.InteropServices.InAttribute()] ulong operationId, [System.Runtime.InteropServices.InAttribute()] uint ErrorCode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string errorMessage);
    
    /// <summary>
    ///_DDpmControlEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DDPMControlEvents_DPMEventProgressEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.InAttribute()] int PercentComplete, [System.Runtime.InteropServices.InAttribute()] int PercentSingle);
    
    /// <summary>
    ///dpmAppearance
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("2FFA01E4-E5B3-42CB-88DF-F5DFFAA36478")]
    public enum dpmAppearance {
        
        /// <summary>
        /// Zero is the default value of any dpmAppearance field, so an unset appearance reads as
        /// the standard display.
        /// </summary>
        dpmStandardDisplay = 0,
        
        dpmAdvancedDisplay = 1,
    }
    
    /// <summary>
    ///dpmAudioFormat
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("EF4C43AB-09C7-4266-B3F1-ACB22CD81E4E")]
    public enum dpmAudioFormat {
        
        /// <summary>
        /// As arithmetic on the name, 16-bit mono at 16 kHz is 2-byte blocks and 16000 × 2 = 32000
        /// bytes per second; the 8 kHz member below halves that to 16000.
        /// </summary>
        dpmAudioFormat_PCM_16kHz_16bit_mono = 0,
        
        dpmAudioFormat_PCM_8kHz_16bit_mono = 1,
        
        /// <summary>
        /// The two CELP members repeat the PCM pair's order of 16 kHz first and 8 kHz second, at
        /// values 2 and 3.
        /// </summary>
        dpmAudioFormat_ZentevikCELP_16kHz_16bit = 2,
        
        dpmAudioFormat_ZentevikCELP_8kHz_16bit = 3,
        
        dpmAudioFormat_SycomCELP_11kHz = 4,
        
        /// <summary>
        /// Custom is 5 and DecryptOnly is 6, the highest member, so any value above 6 names no
        /// format.
        /// </summary>
        dpmAudioFormat_Custom = 5,
        
        dpmAudioFormat_DecryptOnly = 6,
    }
    
    /// <summary>
    ///dpmBacklight
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("DC69A72A-923A-4154-A780-5A38ADC6D649")]
    public enum dpmBacklight {
        
        /// <summary>
        /// The numbers are positions, not durations: dpmBacklight8Seconds is 1 and
        /// dpmBacklight20Seconds is 2, so the enum value cannot be used as a number of seconds.
        /// </summary>
        dpmBacklightAuto = 0,
        
        dpmBacklight8Seconds = 1,
        
        dpmBacklight20Seconds = 2,
        
        dpmBacklightOn = 3,
    }
    
    /// <summary>
    ///dpmBarcodeMode
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("DEA70E6E-1B59-4D49-8B38-C52F2BF36999")]
    public enum dpmBarcodeMode {
        
        /// <summary>
        /// Keyboard is 0, the default, so a zero-initialized setting selects it rather than the
        /// event mode.
        /// </summary>
        dpmKeyboard = 0,
        
        dpmBarcodeEvent = 1,
    }
    
    /// <summary>
    ///dpmBarcodeScanButton
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("90EAC990-3839-4BF1-868F-BF030C39DB23")]
    public enum dpmBarcodeScanButton {
        
        /// <summary>
        /// These numbers are not the ones used by dpmButtonEventId: dpmButtonInsert is 1 here, but
        /// dpmInsertPressed is 6 there, so one enum cannot be cast into the other.
        /// </summary>
        dpmButtonNone = 0,
        
        dpmButtonInsert = 1,
        
        dpmButtonEOL = 2,
        
        dpmButtonRecord = 3,
        
        dpmButtonDLS = 4,
        
        dpmButtonDEL = 5,
        
        dpmButtonJogDialUp = 6,
        
        dpmButtonJogDialDown = 7,
        
        dpmButtonJogDialPress = 8,
        
        /// <summary>
        /// The smart buttons are not contiguous here: Smart1 is 9 and Smart2 is 10, then
        /// Programmable1 takes 11 and Smart3 follows at 12.
        /// </summary>
        dpmButtonSmart1 = 9,
        
        dpmButtonSmart2 = 10,
        
        dpmButtonProgrammable1 = 11,
        
        dpmButtonSmart3 = 12,
    }
    
    /// <summary>
    ///dpmButtonEventId
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("F5181B23-B043-478A-852C-812FB2F35599")]
    public enum dpmButtonEventId {
        
        /// <summary>
        /// Members come in pairs, with Pressed on even values and Released on the odd value one
        /// above. For example, dpmRecordPressed is 4 and dpmRecordReleased is 5, so value &amp; 1
        /// tells a release and value &gt;&gt; 1 gives the same pair index, 2, for both.
        /// </summary>
        dpmStopPressed = 0,
        
        dpmStopReleased = 1,
        
        dpmPlayPressed = 2,
        
        dpmPlayReleased = 3,
        
        dpmRecordPressed = 4,
        
        dpmRecordReleased = 5,
        
        dpmInsertPressed = 6,
        
        dpmInsertReleased = 7,
        
        dpmEOLPressed = 8,
        
        dpmEOLReleased = 9,
        
        dpmFastRewindPressed = 10,
        
        dpmFastRewindReleased = 11,
        
        dpmFastForwardPressed = 12,
        
        dpmFastForwardReleased = 13,
        
        dpmDLSPressed = 14,
        
        dpmDLSReleased = 15,
        
        dpmDELPressed = 16,
        
        dpmDELReleased = 17,
        
        dpmJogDialUpPressed = 18,
        
        dpmJogDialUpReleased = 19,
        
        dpmJogDialDownPressed = 20,
        
        dpmJogDialDownReleased = 21,
        
        dpmJogDialPressPressed = 22,
        
        dpmJogDialPressReleased = 23,
        
        dpmSmart1Pressed = 24,
        
        dpmSmart1Released = 25,
        
        dpmSmart2Pressed = 26,
        
        dpmSmart2Released = 27,
        
        /// <summary>
        /// Programmable1 sits between Smart2 and Smart3, the same order used in
        /// dpmBarcodeScanButton.
        /// </summary>
        dpmProgrammable1Pressed = 28,
        
        dpmProgrammable1Released = 29,
        
        dpmSmart3Pressed = 30,
        
        dpmSmart3Released = 31,
    }
    
    /// <summary>
    ///dpmCompressionMode
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("7F822EE5-7A97-402D-BED0-A8082FB2D6F1")]
    public enum dpmCompressionMode {
        
        /// <summary>
        /// Values 0 to 4 run consecutively and pair each play length with or without silence
        /// compression.
        /// </summary>
        dpmStandardPlayNoSilenceComp = 0,
        
        dpmStandardPlayWithSilenceComp = 1,
        
        dpmLongPlayNoSilenceComp = 2,
        
        dpmTSLongPLayNoSilenceComp = 3,
        
        dpmTSLongPLayWithSilenceComp = 4,
        
        /// <summary>
        /// Quality play jumps to 6, leaving 5 without a member, and the next member jumps to 13, so
        /// 7 through 12 name nothing.
        /// </summary>
        dpmQualityPlayNoSilenceComp = 6,
        
        dpmHighQuality = 13,
        
        dpmExtraHighQuality = 14,
        
        dpmPCM = 15,
        
        dpmPCMMono = 16,
        
        /// <summary>
        /// MP3 at 17 is the highest mode defined.
        /// </summary>
        dpmMP3 = 17,
    }
    
    /// <summary>
    ///dpmCtrlError
    /// </summary>
    public enum dpmCtrlError {
        
        /// <summary>
        /// Zero matches the COM S_OK value, and every other member is negative. A test of value
        /// &lt; 0 therefore separates failures from success.
        /// </summary>
        dpmCtrlOK = 0,
        
        /// <summary>
        /// This member and the four after it reuse the standard COM HRESULT values for E_POINTER,
        /// E_NOTIMPL, E_INVALIDARG, E_FAIL and E_OUTOFMEMORY.
        /// </summary>
        dpmCtrlPOINTER = -2147467261,
        
        dpmCtrlNOTIMPL = -2147467263,
        
        dpmCtrlINVALIDARG = -2147024809,
        
        dpmCtrlFAIL = -2147467259,
        
        dpmCtrlOUTOFMEMORY = -2147024882,
        
        /// <summary>
        /// From here on the codes are specific to the device control. NotInitialized is
        /// -2147218945, and -2147218944 has no member.
        /// </summary>
        dpmCtrlNotInitialized = -2147218945,
        
        /// <summary>
        /// Starting at -2147218943, each member below is exactly one higher than the one before it,
        /// up to VirtualChannel at -2147218920.
        /// </summary>
        dpmCtrlNoDeviceConnected = -2147218943,
        
        dpmCtrlUsb = -2147218942,
        
        dpmCtrlPathNotFound = -2147218941,
        
        /// <summary>
        /// NotSupported is out of numeric order: its value, -2147218946, is one below
        /// NotInitialized and is the lowest of the device-specific codes.
        /// </summary>
        dpmCtrlNotSupported = -2147218946,
        
        dpmCtrlNoInstructionFile = -2147218940,
        
        dpmCtrlFileNotFound = -2147218939,
        
        dpmCtrlFileExists = -2147218938,
        
        dpmCtrlInvalidWaveFormat = -2147218937,
        
        dpmCtrlInvalidFile = -2147218936,
        
        dpmCtrlFileReadOnly = -2147218935,
        
        dpmCtrlReadDeviceConfiguration = -2147218934,
        
        dpmCtrlWriteDeviceConfiguration = -2147218933,
        
        dpmCtrlOutOfDiskSpace = -2147218932,
        
        dpmCtrlAudioFormatNotSupported = -2147218931,
        
        dpmCtrlOperationCancelled = -2147218930,
        
        dpmCtrlNoDrive = -2147218929,
        
        dpmCtrlDiskWriteProtected = -2147218928,
        
        dpmCtrlAccessDenied = -2147218927,
        
        dpmCtrlInvalidCharacter = -2147218926,
        
        dpmCtrlDeviceNotReady = -2147218925,
        
        dpmCtrlKeywordSetToVoiceCommand = -2147218924,
        
        dpmCtrlKeywordSetToBarcode = -2147218923,
        
        dpmCtrlKeywordsLinked = -2147218922,
        
        dpmCtrlMaximumReached = -2147218921,
        
        /// <summary>
        /// VirtualChannel is the highest code defined, so a device-specific code above -2147218920
        /// has no member.
        /// </summary>
        dpmCtrlVirtualChannel = -2147218920,
    }
    
    /// <summary>
    ///dpmDateTimeFormat
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("93FD4C19-4C25-4467-84A5-6B0BBA6BA20D")]
    public enum dpmDateTimeFormat {
        
        /// <summary>
        /// US is 0 and therefore the default date and time format.
        /// </summary>
        dpmDateTimeUS = 0,
        
        dpmDateTimeInternational = 1,
    }
    
    /// <summary>
    ///dpmDevicePosition
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("F352F558-9ED7-4D6E-B712-AE9B90999DF7")]
    public enum dpmDevicePosition {
        
        /// <summary>
        /// On-desk is 0, so an uninitialized position reads as on the desk.
        /// </summary>
        dpmDevicePositionOnDesk = 0,
        
        dpmDevicePositionInHand = 1,
    }
    
    /// <summary>
    ///dpmDeviceStatus
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("A7162B88-0355-4652-9688-29CEF1E2A70C")]
    public enum dpmDeviceStatus {
        
        /// <summary>
        /// The values rise with readiness, so a test of &gt;= dpmDeviceStatusConnected admits both
        /// Connected and Ready.
        /// </summary>
        dpmDeviceStatusDisconnected = 0,
        
        dpmDeviceStatusConnected = 1,
        
        dpmDeviceStatusReady = 2,
    }
    
    /// <summary>
    ///dpmDeviceType
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("FD62B25F-40D2-437F-93F8-36E59AA336AE")]
    public enum dpmDeviceType {
        
        /// <summary>
        /// The numbering has gaps: 15 and 23 through 25 have no member, and those values cast
        /// without error.
        /// </summary>
        DPM_9350_00 = 0,
        
        DPM_9350_52 = 1,
        
        DPM_9400_00 = 2,
        
        DPM_9400_52 = 3,
        
        DTS_9750 = 4,
        
        DPM_9250 = 5,
        
        DPM_9220 = 6,
        
        DPM_9450_00 = 7,
        
        DPM_9450_52 = 8,
        
        DPM_9360_00 = 9,
        
        DPM_9360_52 = 10,
        
        DPM_9850_00 = 11,
        
        DPM_9850_52 = 12,
        
        D_5610_00 = 13,
        
        D_5610_52 = 14,
        
        /// <summary>
        /// The DPM3 members start at 16, one past the unused 15.
        /// </summary>
        DPM3_9370 = 16,
        
        DPM3_9500 = 17,
        
        DPM3_9520 = 18,
        
        DPM3_9620 = 19,
        
        DPM3_9600 = 20,
        
        DPM3_955 = 21,
        
        DPM3_9380 = 22,
        
        /// <summary>
        /// The DPM4 members start at 26, after the unused 23 to 25.
        /// </summary>
        DPM4_8000 = 26,
        
        DPM4_8200 = 27,
        
        DPM4_8500 = 28,
    }
    
    /// <summary>
    ///dpmDisplayAreaString
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("F3FC61FF-1CAF-43C0-8C37-F33C8B8EFDE9")]
    public enum dpmDisplayAreaString {
        
        /// <summary>
        /// Keyword members equal their keyword number, so Keyword n is n for n from 1 to 5, and 0
        /// means no string.
        /// </summary>
        dpmDisplayAreaStringNoString = 0,
        
        dpmDisplayAreaStringKeyword1 = 1,
        
        dpmDisplayAreaStringKeyword2 = 2,
        
        dpmDisplayAreaStringKeyword3 = 3,
        
        dpmDisplayAreaStringKeyword4 = 4,
        
        dpmDisplayAreaStringKeyword5 = 5,
        
        dpmDisplayAreaStringBarcode = 6,
        
        dpmDisplayAreaStringDateAndTime = 7,
        
        /// <summary>
        /// This shows the opened file's creation time, which is a different member from the current
        /// date and time at 7.
        /// </summary>
        dpmDisplayAreaStringCreationDateAndTimeOfOpenedFile = 8,
        
        dpmDisplayAreaStringUserLabel2 = 9,
    }
    
    /// <summary>
    ///dpmEditMode
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("6B29CADA-E303-4953-B322-B490302CE97C")]
    public enum dpmEditMode {
        
        /// <summary>
        /// Overwrite is 0 and therefore the default edit mode.
        /// </summary>
        dpmEditModeOverwrite = 0,
        
        dpmEditModeInsert = 1,
        
        dpmEditModeAppend = 2,
    }
    
    /// <summary>
    ///dpmFileCounterSource
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("A07393FF-8644-4C70-891F-5EF236482D3C")]
    public enum dpmFileCounterSource {
        
        /// <summary>
        /// Zero keeps the existing counter, so a default value never restarts numbering.
        /// </summary>
        dpmContinueExistingFileCounter = 0,
        
        dpmStartNewFileCounter = 1,
    }
    
    /// <summary>
    ///dpmFileType
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("C2D62C10-440F-4EFA-8986-17A7C49B2D11")]
    public enum dpmFileType {
        
        /// <summary>
        /// Zero is Other, so an unset file type is not treated as a dictation.
        /// </summary>
        dpmFileTypeOther = 0,
        
        dpmFileTypeNonDPM2 = 1,
        
        dpmFileTypeDictation = 2,
        
        dpmFileTypeInstruction = 3,
    }
    
    /// <summary>
    ///dpmFilenamePrefixType
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("ADD6EF71-CDE5-4E30-8202-2C86C1EE3B92")]
    public enum dpmFilenamePrefixType {
        
        /// <summary>
        /// Zero selects Keyword1 as the prefix source; the string prefix needs an explicit 1.
        /// </summary>
        dpmFileNamePrefixKeyword1 = 0,
        
        dpmFileNamePrefixString = 1,
    }
    
    /// <summary>
    ///dpmFootpedalMode
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("5FFE1290-89E2-418C-9613-0C667FDECDED")]
    public enum dpmFootpedalMode {
        
        /// <summary>
        /// Transcribe is 0 and therefore the default pedal mode.
        /// </summary>
        dpmFootPedalModeTranscribe = 0,
        
        dpmFootPedalModeHandsFreeRecording = 1,
    }
    
    /// <summary>
    ///dpmFourPosSwitch
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("3685BA1F-015D-47F5-A54B-B5C0F62602FF")]
    public enum dpmFourPosSwitch {
        
        /// <summary>
        /// The four members fill values 0 through 3 with no gaps.
        /// </summary>
        dpmZentevik = 0,
        
        dpmInternational = 1,
        
        dpmGrunding = 2,
        
        dpmZentevikClassic = 3,
    }
    
    /// <summary>
    ///dpmFunSettings
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("3CDA9228-6CF7-43B4-8FF2-08B1029817A1")]
    public enum dpmFunSettings {
        
        /// <summary>
        /// Keyword menus sit one above their keyword number, so Keyword n menu is n + 1; for
        /// example, dpmFunKeyword3menu is 4.
        /// </summary>
        dpmFunNone = 0,
        
        dpmFunINSOVR = 1,
        
        dpmFunKeyword1menu = 2,
        
        dpmFunKeyword2menu = 3,
        
        dpmFunKeyword3menu = 4,
        
        dpmFunKeyword4menu = 5,
        
        dpmFunMarker = 6,
        
        dpmFunDeleteThisRecording = 7,
        
        dpmFunPriority = 8,
        
        dpmFunEOL = 9,
        
        dpmFunVA = 10,
        
        dpmFunDeviceBeep = 11,
        
        dpmFunMute = 12,
        
        dpmFunSensitivity = 13,
        
        /// <summary>
        /// VoiceCommand at 14 and Barcode at 15 are the last two members.
        /// </summary>
        dpmFunVoiceCommand = 14,
        
        dpmFunBarcode = 15,
    }
    
    /// <summary>
    ///dpmLED
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("877DBDB9-133E-4949-9CB4-16BA311CC988")]
    public enum dpmLED {
        
        /// <summary>
        /// The values rise with activity: off, on, slow blink, then fast blink.
        /// </summary>
        dpmLEDoff = 0,
        
        dpmLEDon = 1,
        
        dpmLEDblinkSlow = 2,
        
        dpmLEDblinkFast = 3,
    }
    
    /// <summary>
    ///dpmLowerArea
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("B3CC7B05-9479-4B8F-A145-808AB9806837")]
    public enum dpmLowerArea {
        
        /// <summary>
        /// File name is 0 and therefore the default for the lower area.
        /// </summary>
        dpmFileName = 0,
        
        dpmAuthor = 1,
    }
    
    /// <summary>
    ///dpmMicrophoneDirectivity
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("5328A2D7-A243-486B-B248-1E78A51E5821")]
    public enum dpmMicrophoneDirectivity {
        
        /// <summary>
        /// Unidirectional is 0 and omnidirectional is 1.
        /// </summary>
        dpmMicrophoneDirectivityUni = 0,
        
        dpmMicrophoneDirectivityOmni = 1,
    }
    
    /// <summary>
    ///dpmMicrophoneSensitivity
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("E14F4027-4F2F-4ECB-972D-60974CFA424E")]
    public enum dpmMicrophoneSensitivity {
        
        /// <summary>
        /// The values ascend with sensitivity, so numeric comparison ranks them: dpmHigh &gt;
        /// dpmMedium &gt; dpmLow.
        /// </summary>
        dpmLow = 0,
        
        dpmMedium = 1,
        
        dpmHigh = 2,
    }
    
    /// <summary>
    ///dpmOS
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("8E99ACB1-0E7A-412D-A427-2057CD9EEDAA")]
    public enum dpmOS {
        
        /// <summary>
        /// Numbering starts at 1, so default(dpmOS), which is 0, matches no member.
        /// </summary>
        dpmOS_W98 = 1,
        
        dpmOS_W98ME = 2,
        
        dpmOS_NT4 = 3,
        
        dpmOS_W2000 = 4,
        
        dpmOS_XP = 5,
        
        /// <summary>
        /// Linux is 6, the highest value.
        /// </summary>
        dpmOS_LINUX = 6,
    }
    
    /// <summary>
    ///dpmRecordingProfile
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("697BEDC8-75D5-400F-AE0D-21A7CA38187B")]
    public enum dpmRecordingProfile {
        
        /// <summary>
        /// Dictation is 0, so a zero-initialized profile selects dictation.
        /// </summary>
        dpmRecordingProfileDictation = 0,
        
        dpmRecordingProfileSpeechRecognition = 1,
        
        dpmRecordingProfileMeeting = 2,
        
        dpmRecordingProfilePersonal = 3,
    }
    
    /// <summary>
    ///dpmRecordingState
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9F67A28E-6806-4690-84DC-558376A3A2E8")]
    public enum dpmRecordingState {
        
        /// <summary>
        /// StopNew is 0, the default, and is a separate member from the plain Stop at 1.
        /// </summary>
        dpmRecordingStateStopNew = 0,
        
        dpmRecordingStateStop = 1,
        
        dpmRecordingStateRecord = 2,
        
        /// <summary>
        /// RecordStandby at 3 sits between Record and Play, so the values do not order the states
        /// by activity.
        /// </summary>
        dpmRecordingStateRecordStandby = 3,
        
        dpmRecordingStatePlay = 4,
    }
    
    /// <summary>
    ///dpmRequiredInputType
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("8F577962-D4A4-4568-B890-C4F6DC84ED86")]
    public enum dpmRequiredInputType {
        
        /// <summary>
        /// None is 0, so the default asks for no input.
        /// </summary>
        dpmRequiredInputNone = 0,
        
        dpmRequiredInputKeywords = 1,
        
        dpmRequiredInputInstruction = 2,
        
        dpmRequiredInputUserStrings = 3,
    }
    
    /// <summary>
    ///dpmSmartButtonConfiguration
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("7D574B6F-21D2-446F-933F-F8D3D11CC38B")]
    public enum dpmSmartButtonConfiguration {
        
        /// <summary>
        /// ShowKeyword n Values equals n, so keyword 3 maps to 3.
        /// </summary>
        dpmSmartNone = 0,
        
        dpmSmartShowKeyword1Values = 1,
        
        dpmSmartShowKeyword2Values = 2,
        
        dpmSmartShowKeyword3Values = 3,
        
        dpmSmartShowKeyword4Values = 4,
        
        /// <summary>
        /// Values from 5 onward run consecutively up to ChangePlaybackSpeed at 17.
        /// </summary>
        dpmSmartTogglePriority = 5,
        
        dpmSmartToggleEOL = 6,
        
        dpmSmartFileInfo = 7,
        
        dpmSmartRecordingProfileMenu = 8,
        
        dpmSmartMenu = 9,
        
        dpmSmartSetIndexMarker = 10,
        
        dpmSmartSetInstruction = 11,
        
        dpmSmartDeleteFile = 12,
        
        dpmSmartCreateNewFile = 13,
        
        dpmSmartScanBarcode = 14,
        
        dpmSmartChangeEditMode = 15,
        
        dpmSmartMuteSpeaker = 16,
        
        dpmSmartChangePlaybackSpeed = 17,
    }
    
    /// <summary>
    ///dpmSmartButtons
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("87007A37-5E24-4EEF-BA65-8A078D7FC535")]
    public enum dpmSmartButtons {
        
        /// <summary>
        /// These members are zero-based, so button n is n - 1. In dpmBarcodeScanButton the same
        /// first button is 9, and in dpmButtonEventId its press is 24.
        /// </summary>
        dpmSmartButton1 = 0,
        
        dpmSmartButton2 = 1,
        
        dpmSmartButton3 = 2,
    }
    
    /// <summary>
    ///dpmSupportedFileOperations
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("24C3275A-5BE7-4E59-97B4-6F53B7A6E625")]
    public enum dpmSupportedFileOperations {
        
        /// <summary>
        /// The values rise with capability: none, the basic interface, then file info with copy to
        /// device.
        /// </summary>
        dpmSupportedFileOperationsNone = 0,
        
        dpmSupportedFileOperationsBasicInterface = 1,
        
        /// <summary>
        /// This is the largest member at 2; no higher level is defined.
        /// </summary>
        dpmSupportedFileOperationsFileInfoAndCopyToDevice = 2,
    }
    
    /// <summary>
    ///dpmSymbols
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("AE31EB06-8F1E-4848-90A8-2194C526520B")]
    public enum dpmSymbols {
        
        /// <summary>
        /// Transfer is 0 and Connected is 3, with no gaps between.
        /// </summary>
        dpmTransfer = 0,
        
        dpmSuccessful = 1,
        
        dpmUnsuccessful = 2,
        
        dpmConnected = 3,
    }
    
    /// <summary>
    ///dpmTotalTimeType
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("4B535E47-0F39-40FB-9B63-023D60802C58")]
    public enum dpmTotalTimeType {
        
        /// <summary>
        /// Remaining is 0, so the default total time shown is the time left, not the time recorded.
        /// </summary>
        dpmTotalTimeRemaining = 0,
        
        dpmTotalTimeRecorded = 1,
    }
    
    /// <summary>
    ///dpmVoiceCommandType
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("AE31EB06-B41B-4EBD-A96C-4011CD5819C3")]
    public enum dpmVoiceCommandType {
        
        /// <summary>
        /// Alphanumeric is 0 and therefore the default command type.
        /// </summary>
        dpmTypeAlphanumeric = 0,
        
        /// <summary>
        /// Word at 1 is the only other member, so any value outside 0 and 1 names no type.
        /// </summary>
        dpmTypeWord = 1,
    }
    
    /// <summary>
    ///dpmWAVEFORMATEX
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
    [System.Runtime.InteropServices.GuidAttribute("7D69D733-AC80-4F83-83A4-130DD5A3F3A4")]
    public struct dpmWAVEFORMATEX {
        
        /// <summary>
        ///wFormatTag
        /// </summary>
        public short wFormatTag;
        
        /// <summary>
        ///nChannels
        /// </summary>
        public short nChannels;
        
        /// <summary>
        ///nSamplesPerSec
        /// </summary>
        public int nSamplesPerSec;
        
        /// <summary>
        ///nAvgBytesPerSec
        /// </summary>
        public int nAvgBytesPerSec;
        
        /// <summary>
        ///nBlockAlign
        /// </summary>
        public short nBlockAlign;
        
        /// <summary>
        ///wBitsPerSample
        /// </summary>
        public short wBitsPerSample;
        
        /// <summary>
        ///cbSize
        /// </summary>
        public short cbSize;

        /// <summary>
        ///byte[32]
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=32, ArraySubType=(System.Runtime.InteropServices.UnmanagedType)80)]
        public byte[] cbExtra;
    }
}
