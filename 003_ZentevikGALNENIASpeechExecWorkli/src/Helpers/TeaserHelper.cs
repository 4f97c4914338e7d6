using System;
using Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// Teasers: on some starts of the program the "discover more" screen of the cloud service is
    /// shown, unless the user asked not to see teasers.
    /// </summary>
    internal static partial class TeaserHelper
    {
        /// <summary>The starts that show the teaser (the first start shows the new user wizard).</summary>
        private static readonly int[] s_teaserStartups = { 2, 10, 30 };

        internal static void ShowTeasersByNumberOfStartups(int numberOfStartups, bool doNotShowTeasers)
        {
            Trace.LogEnter("TeaserHelper", "ShowTeasersByNumberOfStartups", "{0}, {1}", numberOfStartups, doNotShowTeasers);

            if (doNotShowTeasers || Array.IndexOf(s_teaserStartups, numberOfStartups) < 0)
            {
                return;
            }

            FunctionalityController.executeFunctionality(FunctionalityID.MNU_DISCOVER_MORE_SELIVE);
        }
    }
}
