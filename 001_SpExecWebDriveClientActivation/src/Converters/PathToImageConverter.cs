/*
 * Multi-value converter that yields an image for a binding: it first tries to read a local file
 * whose path is values[0], and if that is not a string or fails to load, it falls back to a
 * BitmapImage fetched from the URL in values[1]. Failures there yield null instead of an
 * exception. Converting back is not supported.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Zentevik.GALNENIA.SpeechExec;

namespace SpExec.WebDrive.Client.Activation.Converters
{
    public class PathToImageConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var possiblePath = values[0] as string;
            if (possiblePath != null)
            {
                try
                {
                    var image = new BitmapImage();
                    using (var fileStream = File.OpenRead(possiblePath))
                    {
                        image.BeginInit();
                        image.StreamSource = fileStream;
                        // OnLoad makes the decoder read the whole stream during EndInit, so the
                        // image stays usable after the file stream is closed and disposed.
                        image.CacheOption = BitmapCacheOption.OnLoad;
                        image.EndInit();
                        try
                        {
                            fileStream.Close();
                        }
                        catch (Exception exception)
                        {
                            Trace.LogError(exception);
                            throw;
                        }
                    }
                    return image;
                }
                catch
                {
                }
            }
            // seems at the moment image is not valid, we need to download now
            try
            {
                // If values has only one entry, this index throws and the catch below returns
                // null.
                var url = values[1] as string;
                if (url != null)
                    return new BitmapImage(new Uri(url))
                    {
                        CacheOption = BitmapCacheOption.None
                    };
                return null;
            }
            catch
            {
                return null;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
