/*
 * Supplies the worklist's licensing, folder and menu images as new empty bitmaps of set pixel
 * sizes: 96 by 96 and 48 by 48 for licensing pictures, 32 by 32 for large menu images and 16 by 16
 * for small ones, states and folders. The getters keep no cache.
 */
using System.Drawing;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Resources
{
    /// <summary>
    /// The worklist's images. They are blank placeholders of the images' sizes (_s small, _l large).
    /// </summary>
    public static partial class WLResources
    {
        /// <summary>
        /// Each read creates a new Bitmap, so two reads give two objects and the caller owns and
        /// disposes each one.
        /// </summary>
        public static Bitmap LicensingCrashRecovery => new Bitmap(96, 96);
        public static Bitmap LicensingDongleNotFound => new Bitmap(96, 96);
        public static Bitmap LicensingEnterpriseLicenseServer => new Bitmap(48, 48);
        public static Bitmap LicensingLegacyDongle => new Bitmap(48, 48);
        public static Bitmap LicensingLicenseState30Day => new Bitmap(16, 16);
        public static Bitmap LicensingLicenseStateEmpty => new Bitmap(16, 16);
        public static Bitmap LicensingLicenseStateFull => new Bitmap(16, 16);
        public static Bitmap LicensingRecoverySE60 => new Bitmap(96, 96);
        public static Bitmap LicensingUsbSmartKey => new Bitmap(48, 48);
        public static Bitmap LicensingUsbSmartKeyProDictate60 => new Bitmap(48, 48);
        public static Bitmap LicensingUsbSmartKeyProTranscribe60 => new Bitmap(48, 48);
        public static Bitmap LocalDictations => new Bitmap(16, 16);
        public static Bitmap WebDriveDictations => new Bitmap(16, 16);
        /// <summary>
        /// Same image in two sizes: the _l getter gives 32 by 32, the _s one 16 by 16.
        /// </summary>
        public static Bitmap mnu_file_open_dictation_l => new Bitmap(32, 32);
        public static Bitmap mnu_file_open_dictation_s => new Bitmap(16, 16);
        public static Bitmap mnu_view_refresh_actual_folder_s => new Bitmap(16, 16);
    }
}
