/*
 * Converts between byte arrays and strings of two hex digits per byte, reporting success or
 * failure through a Boolean result instead of letting exceptions escape.
 */
using System;
using System.Text;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Helper
{
    /// <summary>
    /// Sepcialzed static Methods to Convert Byte[] into The hex value presentation
    /// and true versa
    /// </summary>
    internal class ClassHexStringConverter
    {
        /// <summary>
        /// The string must hold exactly twice blocksize characters; each pair is parsed as hex into
        /// one byte, so blocksize 2 and 0AFF give 0x0A, 0xFF. A null string or a non-hex pair lands
        /// in the catch and returns false, and buf may already be allocated then, so only the
        /// return value shows success.
        /// </summary>
        internal static Boolean GetByteBufferOutOfHexStream(int blocksize, string hexString, out byte[] buf)
        {
            buf = null;
            try
            {
                if (blocksize <= 0)
                {
                    return false;
                }
                if (hexString.Length != (blocksize * 2))
                {
                    return false;
                }
                buf = new byte[blocksize];
                for (int i = 0; i < (blocksize * 2); i += 2)
                {
                    string hex = hexString.Substring(i, 2);
                    int l = Int32.Parse(hex, System.Globalization.NumberStyles.HexNumber);
                    byte b = (byte)l;
                    buf[i / 2] = b;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits, so 0x0A, 0xFF give 0AFF. An empty array
        /// gives an empty string and true. A null array fails in the foreach and returns false with
        /// hexstring left empty.
        /// </summary>
        internal static Boolean GetHexStreamOutOfBuffer(byte[] buf, out string hexstring)
        {
            hexstring = "";
            try
            {
                StringBuilder sb = new StringBuilder();
                try
                {
                    foreach (byte b in buf)
                    {
                        sb.Append(string.Format("{0:X2}", b));
                    }
                    hexstring = sb.ToString();
                }
                catch
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
