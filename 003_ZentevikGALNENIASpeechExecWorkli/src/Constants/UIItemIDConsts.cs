/*
 * Groups short string identifiers for UI controls as constants in a class that can't be
 * instantiated and is hidden from COM.
 */
namespace Zentevik.GALNENIA.SpeechExec.Worklist.Constants
{
    [System.Runtime.InteropServices.ComVisible(false)]
    internal sealed class UIItemIDConsts
	{
		//control ids
        internal const string FolderTreeID = "FT";
        internal const string DevicesTreeID = "DEVT";
        internal const string GridLinesID = "GLS";
        internal const string ToolbarID = "TB";
        internal const string StatusBarID = "SB";
        internal const string FilterPanelID = "FP";
        internal const string RecoPanelID = "RP";
        internal const string WaitingListID = "WL";


		/// <summary>
		/// The private constructor stops code outside the class from creating instances, so it is
		/// used only through its constants.
		/// </summary>
		private UIItemIDConsts()
		{}
	}
}
