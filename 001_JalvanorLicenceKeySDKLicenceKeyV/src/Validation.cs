/*
 * Decodes a key through KeyDecryption, then either compares the decoded application and add-on IDs
 * with the caller's values or returns them packed into one number.
 */
using System;

namespace Jalvanor.LicenceKeySDK.LicenceKeyValidator {
    static public class Validation {
        public static char KeyGroupDelimiterChar {
            get { return '-'; }
        }

        /// <summary>
        /// Five groups of four letters joined by '-' give the 20 characters that KeyDecryption
        /// accepts once the delimiters are removed.
        /// </summary>
        public static int NumberOfKeyGroups {
            get { return 5; }
        }

        public static int NumberOfLettersPerKeyGroup {
            get { return 4; }
        }

        public static bool Validate(ref byte ApplicationID, ref byte AddOnID, string Key) {
            bool b = false;
            Exception ex = null;
            byte b1 = 0;
            byte b2 = 0;
            bool b3 = KeyDecryption.DecryptKey(ref Key, ref b1, ref b2, out ex);

            if (b3 && ex == null) {
                b = (ApplicationID == b1 && AddOnID == b2);
            }

            return b;
        }

        /// <summary>
        /// The low byte of ApplicationPNID is the application ID and the next byte is the add-on
        /// ID; bits 16 and above are ignored.
        /// </summary>
        public static bool Validate(uint ApplicationPNID, string Key) {
            bool b = false;
            Exception ex = null;
            byte a = Convert.ToByte(ApplicationPNID & 0xFF);
            byte aa = Convert.ToByte((ApplicationPNID >> 8) & 0xFF);

            byte b1 = 0;
            byte b2 = 0;
            bool b3 = KeyDecryption.DecryptKey(ref Key, ref b1, ref b2, out ex);

            if (b3 && ex == null) {
                b = (a == b1 && aa == b2);
            }

            return b;
        }

        /// <summary>
        /// Packs AddOnID into bits 8 to 15 and ApplicationID into bits 0 to 7, so IDs 3 and 1 give
        /// 0x0103 = 259. It returns 0 when the key does not decode.
        /// </summary>
        public static uint GetAssociatedApplicationPNID(string Key) {
            uint ui = 0;
            Exception ex = null;

            byte b1 = 0;
            byte b2 = 0;
            bool b3 = KeyDecryption.DecryptKey(ref Key, ref b1, ref b2, out ex);

            if (b3 && ex == null) {
                ui |= b2;
                ui <<= 8;
                ui |= b1;
            }

            return ui;
        }
    }
}
