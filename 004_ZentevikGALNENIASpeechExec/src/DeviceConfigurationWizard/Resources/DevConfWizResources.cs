/*
 * Exposes each text and icon of the device configuration wizard as a static property. Each
 * property looks up its resource by key on every read, through one ResourceManager created on
 * first use, using Culture. A change to Culture therefore applies to the next read of any
 * property. Strings come from GetString, and icons come from GetObject cast to Icon.
 */
namespace Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard.Resources
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Texts and icons of the device configuration wizard, from DevConfWizResources.resx.
    /// </summary>
    public partial class DevConfWizResources
    {
        /// <summary>
        /// This is created lazily by ResourceManager and reused for every lookup afterwards.
        /// </summary>
        private static ResourceManager s_resourceManager;

        public static ResourceManager ResourceManager
        {
            // The base name is the class's full name, so the lookup uses the resources embedded in
            // this assembly under that name, with satellite assemblies for other cultures.
            get { return s_resourceManager ?? (s_resourceManager = new ResourceManager(typeof(DevConfWizResources).FullName, typeof(DevConfWizResources).Assembly)); }
        }

        /// <summary>
        /// When Culture is null, ResourceManager uses the thread's current UI culture. Setting it
        /// forces one language for all these properties.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// GetString returns null for a key that has no resource in any culture it falls back
        /// through.
        /// </summary>
        public static string ENCRYPTED { get { return ResourceManager.GetString("ENCRYPTED", Culture); } }
        public static string ERROR_OCCURED { get { return ResourceManager.GetString("ERROR_OCCURED", Culture); } }
        /// <summary>
        /// These error texts serve the message boxes. FootControlWizard uses
        /// ERR_MESSAGE_TEXT_NO_FOOTCONTROL_DEVICE for its no-device message.
        /// </summary>
        public static string ERR_BARCODE_CONFIG_NOT_FOUND_EXPECTED_PATH { get { return ResourceManager.GetString("ERR_BARCODE_CONFIG_NOT_FOUND_EXPECTED_PATH", Culture); } }
        public static string ERR_MESSAGE_TEXT_BARCODE_CONFIG_NOT_FOUND { get { return ResourceManager.GetString("ERR_MESSAGE_TEXT_BARCODE_CONFIG_NOT_FOUND", Culture); } }
        public static string ERR_MESSAGE_TITLE_BARCODE_CONFIG_NOT_FOUND { get { return ResourceManager.GetString("ERR_MESSAGE_TITLE_BARCODE_CONFIG_NOT_FOUND", Culture); } }
        public static string ERR_MESSAGE_TEXT_NO_DEVICE { get { return ResourceManager.GetString("ERR_MESSAGE_TEXT_NO_DEVICE", Culture); } }
        public static string ERR_MESSAGE_TEXT_NO_DEVICE_INFORMATION { get { return ResourceManager.GetString("ERR_MESSAGE_TEXT_NO_DEVICE_INFORMATION", Culture); } }
        public static string ERR_MESSAGE_TEXT_NO_DEVICE_NO_RETRY { get { return ResourceManager.GetString("ERR_MESSAGE_TEXT_NO_DEVICE_NO_RETRY", Culture); } }
        public static string ERR_MESSAGE_TEXT_NO_FOOTCONTROL { get { return ResourceManager.GetString("ERR_MESSAGE_TEXT_NO_FOOTCONTROL", Culture); } }
        public static string ERR_MESSAGE_TEXT_NO_FOOTCONTROL_DEVICE { get { return ResourceManager.GetString("ERR_MESSAGE_TEXT_NO_FOOTCONTROL_DEVICE", Culture); } }
        public static string ERR_MESSAGE_TEXT_NO_SPEECHONE_DEVICE { get { return ResourceManager.GetString("ERR_MESSAGE_TEXT_NO_SPEECHONE_DEVICE", Culture); } }
        public static string ERR_MESSAGE_TEXT_TOO_MUCH_DEVICES { get { return ResourceManager.GetString("ERR_MESSAGE_TEXT_TOO_MUCH_DEVICES", Culture); } }
        public static string ERR_MESSAGE_TEXT_TOO_MUCH_DEVICES_SPEECHONE { get { return ResourceManager.GetString("ERR_MESSAGE_TEXT_TOO_MUCH_DEVICES_SPEECHONE", Culture); } }
        public static string ERR_MESSAGE_TEXT_TOO_MUCH_FOOTCONTROL_DEVICES { get { return ResourceManager.GetString("ERR_MESSAGE_TEXT_TOO_MUCH_FOOTCONTROL_DEVICES", Culture); } }
        public static string ERR_MESSAGE_TITLE_NO_DEVICE { get { return ResourceManager.GetString("ERR_MESSAGE_TITLE_NO_DEVICE", Culture); } }
        public static string ERR_MESSAGE_TITLE_TOO_MUCH_DEVICES { get { return ResourceManager.GetString("ERR_MESSAGE_TITLE_TOO_MUCH_DEVICES", Culture); } }
        /// <summary>
        /// GetObject returns an object, and the cast throws if the resource under this key is not
        /// an Icon.
        /// </summary>
        public static Icon ICON_FOOTCONTROL { get { return (Icon)ResourceManager.GetObject("ICON_FOOTCONTROL", Culture); } }
        public static Icon ICON_SPEECHMIKE { get { return (Icon)ResourceManager.GetObject("ICON_SPEECHMIKE", Culture); } }
        public static string MESSAGE_SPEECHONE_MOTIONCONTROLEXPLANATION { get { return ResourceManager.GetString("MESSAGE_SPEECHONE_MOTIONCONTROLEXPLANATION", Culture); } }
        public static string MESSAGE_SPEECHONE_WELCOME { get { return ResourceManager.GetString("MESSAGE_SPEECHONE_WELCOME", Culture); } }
        public static string MESSAGE_TEXT_INVALID_DEVICE_ID_FOOTCONTROL { get { return ResourceManager.GetString("MESSAGE_TEXT_INVALID_DEVICE_ID_FOOTCONTROL", Culture); } }
        public static string MESSAGE_TEXT_INVALID_DEVICE_ID_SPEECHMIKE { get { return ResourceManager.GetString("MESSAGE_TEXT_INVALID_DEVICE_ID_SPEECHMIKE", Culture); } }
        public static string MESSAGE_TEXT_INVALID_DEVICE_ID_SPEECHONE { get { return ResourceManager.GetString("MESSAGE_TEXT_INVALID_DEVICE_ID_SPEECHONE", Culture); } }
        public static string MESSAGE_TEXT_SPEECHONE_DEVICE_OOR { get { return ResourceManager.GetString("MESSAGE_TEXT_SPEECHONE_DEVICE_OOR", Culture); } }
        /// <summary>
        /// The _WITH_REASON entries are separate resources from the plain ones, and any
        /// placeholders they hold are filled by their callers.
        /// </summary>
        public static string MESSAGE_TEXT_TRANSFER_FAILED_FOOTCONTROL { get { return ResourceManager.GetString("MESSAGE_TEXT_TRANSFER_FAILED_FOOTCONTROL", Culture); } }
        public static string MESSAGE_TEXT_TRANSFER_FAILED_FOOTCONTROL_WITH_REASON { get { return ResourceManager.GetString("MESSAGE_TEXT_TRANSFER_FAILED_FOOTCONTROL_WITH_REASON", Culture); } }
        public static string MESSAGE_TEXT_TRANSFER_FAILED_SPEECHMIKE { get { return ResourceManager.GetString("MESSAGE_TEXT_TRANSFER_FAILED_SPEECHMIKE", Culture); } }
        public static string MESSAGE_TEXT_TRANSFER_FAILED_SPEECHMIKE_WITH_REASON { get { return ResourceManager.GetString("MESSAGE_TEXT_TRANSFER_FAILED_SPEECHMIKE_WITH_REASON", Culture); } }
        public static string MESSAGE_TEXT_TRANSFER_FAILED_SPEECHONE { get { return ResourceManager.GetString("MESSAGE_TEXT_TRANSFER_FAILED_SPEECHONE", Culture); } }
        public static string MESSAGE_TEXT_TRANSFER_FAILED_SPEECHONE_WITH_REASON { get { return ResourceManager.GetString("MESSAGE_TEXT_TRANSFER_FAILED_SPEECHONE_WITH_REASON", Culture); } }
        public static string MESSAGE_TEXT_TRANSFER_SUCCESSFUL_FOOTCONTROL { get { return ResourceManager.GetString("MESSAGE_TEXT_TRANSFER_SUCCESSFUL_FOOTCONTROL", Culture); } }
        public static string MESSAGE_TEXT_TRANSFER_SUCCESSFUL_SPEECHMIKE { get { return ResourceManager.GetString("MESSAGE_TEXT_TRANSFER_SUCCESSFUL_SPEECHMIKE", Culture); } }
        public static string MESSAGE_TEXT_TRANSFER_SUCCESSFUL_SPEECHONE { get { return ResourceManager.GetString("MESSAGE_TEXT_TRANSFER_SUCCESSFUL_SPEECHONE", Culture); } }
        public static string MESSAGE_TEXT_WIRELESS_DEVICE_OOR { get { return ResourceManager.GetString("MESSAGE_TEXT_WIRELESS_DEVICE_OOR", Culture); } }
        /// <summary>
        /// These two texts are read the same way as every other entry, each under its own key.
        /// </summary>
        public static string NEXT_BUTTON_TEXT_FINISH { get { return ResourceManager.GetString("NEXT_BUTTON_TEXT_FINISH", Culture); } }
        public static string NEXT_BUTTON_TEXT_NEXT { get { return ResourceManager.GetString("NEXT_BUTTON_TEXT_NEXT", Culture); } }
        public static string SPEECHONE_WIZARD_PAGE_ONE_HEADER { get { return ResourceManager.GetString("SPEECHONE_WIZARD_PAGE_ONE_HEADER", Culture); } }
        public static string TEXT_SPEECHONE_CHSCROLLWITHFKEYS { get { return ResourceManager.GetString("TEXT_SPEECHONE_CHSCROLLWITHFKEYS", Culture); } }
        public static string TEXT_SPEECHONE_GBBOTTOMBUTTON { get { return ResourceManager.GetString("TEXT_SPEECHONE_GBBOTTOMBUTTON", Culture); } }
        public static string TEXT_SPEECHONE_GBSCROLLWITHFKEYS { get { return ResourceManager.GetString("TEXT_SPEECHONE_GBSCROLLWITHFKEYS", Culture); } }
        public static string TEXT_SPEECHONE_LBCOMPLETE { get { return ResourceManager.GetString("TEXT_SPEECHONE_LBCOMPLETE", Culture); } }
        public static string TITLE_DEVICE_TRANSFER { get { return ResourceManager.GetString("TITLE_DEVICE_TRANSFER", Culture); } }
        public static string TITLE_FOOTCONTROL_WIZARD { get { return ResourceManager.GetString("TITLE_FOOTCONTROL_WIZARD", Culture); } }
        public static string TITLE_SPEECHMIKE_PREMIUM_TRACKBALL { get { return ResourceManager.GetString("TITLE_SPEECHMIKE_PREMIUM_TRACKBALL", Culture); } }
        public static string TITLE_SPEECHMIKE_WIZARD { get { return ResourceManager.GetString("TITLE_SPEECHMIKE_WIZARD", Culture); } }
        public static string TITLE_SPEECHONE_HEADSET_CONNECTION { get { return ResourceManager.GetString("TITLE_SPEECHONE_HEADSET_CONNECTION", Culture); } }
        public static string TITLE_SPEECHONE_WELCOME { get { return ResourceManager.GetString("TITLE_SPEECHONE_WELCOME", Culture); } }
        public static string TITLE_SPEECHONE_WIZARD { get { return ResourceManager.GetString("TITLE_SPEECHONE_WIZARD", Culture); } }
        public static string TOOLTIP_SPEECHMIKE_PREMIUM_SCROLL_WITH_FKEYS_FORMATTED { get { return ResourceManager.GetString("TOOLTIP_SPEECHMIKE_PREMIUM_SCROLL_WITH_FKEYS_FORMATTED", Culture); } }
        /// <summary>
        /// The FOOTCONTROL_ entries feed FootControlWizard. The TITLE entries become the tab texts,
        /// and the Welcome and Complete messages fill the labels of their text-only pages.
        /// </summary>
        public static string FOOTCONTROL_TITLE_WELCOME { get { return ResourceManager.GetString("FOOTCONTROL_TITLE_WELCOME", Culture); } }
        public static string FOOTCONTROL_MESSAGE_WELCOME { get { return ResourceManager.GetString("FOOTCONTROL_MESSAGE_WELCOME", Culture); } }
        public static string FOOTCONTROL_TITLE_PEDALS { get { return ResourceManager.GetString("FOOTCONTROL_TITLE_PEDALS", Culture); } }
        public static string FOOTCONTROL_GROUP_PEDAL_STYLE { get { return ResourceManager.GetString("FOOTCONTROL_GROUP_PEDAL_STYLE", Culture); } }
        /// <summary>
        /// This is a composite format string that receives three FootControlPedalItem arguments,
        /// one per pedal, in left, middle, right order.
        /// </summary>
        public static string FOOTCONTROL_PEDAL_STYLE_FORMAT { get { return ResourceManager.GetString("FOOTCONTROL_PEDAL_STYLE_FORMAT", Culture); } }
        /// <summary>
        /// GetPedalEventName picks one of these three texts for each pedal event.
        /// </summary>
        public static string FOOTCONTROL_PEDAL_REWIND { get { return ResourceManager.GetString("FOOTCONTROL_PEDAL_REWIND", Culture); } }
        public static string FOOTCONTROL_PEDAL_PLAY { get { return ResourceManager.GetString("FOOTCONTROL_PEDAL_PLAY", Culture); } }
        public static string FOOTCONTROL_PEDAL_FAST_FORWARD { get { return ResourceManager.GetString("FOOTCONTROL_PEDAL_FAST_FORWARD", Culture); } }
        /// <summary>
        /// Titles the group box that holds the hands-free check box, whose own text comes from the
        /// next entry.
        /// </summary>
        public static string FOOTCONTROL_GROUP_HANDS_FREE { get { return ResourceManager.GetString("FOOTCONTROL_GROUP_HANDS_FREE", Culture); } }
        public static string FOOTCONTROL_HANDS_FREE_MODE { get { return ResourceManager.GetString("FOOTCONTROL_HANDS_FREE_MODE", Culture); } }
        public static string FOOTCONTROL_TITLE_COMPLETE { get { return ResourceManager.GetString("FOOTCONTROL_TITLE_COMPLETE", Culture); } }
        public static string FOOTCONTROL_MESSAGE_COMPLETE { get { return ResourceManager.GetString("FOOTCONTROL_MESSAGE_COMPLETE", Culture); } }
    }
}
