using System.Drawing;
using System.Drawing.Drawing2D;

namespace Zentevik.GALNENIA.SpeechExec.Common.Utility
{
    /// <summary>
    /// Helpers for images.
    /// </summary>
    public static partial class ImageHelper
    {
        /// <summary>A copy of the bitmap scaled by the factor (e.g. the screen's DPI scale), at least 1x1 pixel.</summary>
        public static Bitmap ResizeBitmap(Bitmap bitmap, float scaleFactor)
        {
            int width = System.Math.Max(1, (int)(bitmap.Width * scaleFactor));
            int height = System.Math.Max(1, (int)(bitmap.Height * scaleFactor));

            Bitmap resized = new Bitmap(width, height);

            using (Graphics g = Graphics.FromImage(resized))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(bitmap, 0, 0, width, height);
            }

            return resized;
        }
    }
}
