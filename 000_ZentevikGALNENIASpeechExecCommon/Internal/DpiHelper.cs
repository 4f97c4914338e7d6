using System.Drawing;

namespace Zentevik.GALNENIA.SpeechExec.Internal
{
    /// <summary>
    /// The screen's scaling against 96 dpi (1.0 = 100 %).
    /// </summary>
    public static class DpiHelper
    {
        /// <summary>
        /// roundToQuarter rounds the factor to the nearest 25 % step, as the display settings offer it.
        /// </summary>
        public static float GetScaleFactor(bool roundToQuarter = false)
        {
            float factor;
            try
            {
                using (Graphics g = Graphics.FromHwnd(System.IntPtr.Zero))
                    factor = g.DpiX / 96f;
            }
            catch (System.Exception)
            {
                factor = 1f;
            }
            return roundToQuarter ? (float)System.Math.Round(factor * 4) / 4f : factor;
        }
    }
}
