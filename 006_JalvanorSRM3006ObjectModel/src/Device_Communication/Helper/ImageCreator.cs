/*
 * Converts between hex text and images through ClassHexStringConverter and a MemoryStream. Every
 * failure returns null or an empty string instead of throwing.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Helper
{
    internal class ImageCreator
    {
        #region Functions

        internal static Image GetImage(int blockSize, string hexString)
        {
            try
            {
                byte[] buffer;

                // blockSize is passed straight to the converter, and a false result means no
                // image.
                if (!ClassHexStringConverter.GetByteBufferOutOfHexStream(blockSize, hexString, out buffer))
                {
                    return null;
                }

                // The stream is not disposed, because Image.FromStream needs its stream to stay
                // open for the lifetime of the image.
                Stream stream = new MemoryStream(buffer);

                Image img;

                try
                {
                    img = Image.FromStream(stream);
                }
                catch
                {
                    // Undecodable image bytes are logged here; any other exception ends in the
                    // outer catch without logging.
                    Logger.WriteException("Error creating image from stream");
                    return null;
                }

                return img;
            }
            catch
            {
                return null;
            }
        }

        #endregion

        public static string GetHexStringFromImage(Image img)
        {
            var stream = new MemoryStream();

            try
            {
                // Always encodes as PNG, whatever the source format. A null img throws at this
                // call, so the result is an empty string.
                img.Save(stream, ImageFormat.Png);
                var buffer = stream.ToArray();
                string hexString;

                if (!ClassHexStringConverter.GetHexStreamOutOfBuffer(buffer, out hexString))
                {
                    return string.Empty;
                }

                return hexString;
            }
            catch
            {
                return string.Empty;
            }
        }
        
    }
}
