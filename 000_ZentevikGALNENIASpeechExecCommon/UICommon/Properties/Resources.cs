using System.Drawing;
using System.IO;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.Properties
{
    /// <summary>
    /// The common user interface's images. They are blank placeholders of the images' sizes.
    /// </summary>
    public static partial class Resources
    {
        public static Bitmap vista_shield_A_16x16 => new Bitmap(16, 16);

        public static Bitmap wizard_title_gradient => new Bitmap(500, 60);

        public static Bitmap CloudWarning_32x32 => new Bitmap(32, 32);

        public static Icon AdminLocked => BlankIcon(16);

        /// <summary>A fully transparent icon (one 32-bit image of size x size pixels).</summary>
        public static Icon BlankIcon(int size)
        {
            int imageBytes = 40 + size * size * 4 + size * ((size + 31) / 32 * 4);
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write((short)0); writer.Write((short)1); writer.Write((short)1);
            writer.Write((byte)size); writer.Write((byte)size); writer.Write((short)0);
            writer.Write((short)1); writer.Write((short)32); writer.Write(imageBytes); writer.Write(22);
            writer.Write(40); writer.Write(size); writer.Write(size * 2); writer.Write((short)1); writer.Write((short)32);
            writer.Write(new byte[imageBytes - 16]);
            stream.Position = 0;
            return new Icon(stream);
        }
    }
}
