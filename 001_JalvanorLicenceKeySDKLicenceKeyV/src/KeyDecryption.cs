/*
 * Turns a licence key into an application ID and an add-on ID. An embedded blob is DES-decrypted
 * into an RC2 key, an RC2 IV and a key alphabet. The key text becomes ten bytes read as base-N
 * digit pairs; two of those bytes carry a check character, and the other eight are RC2-decrypted
 * and unpacked bit by bit into the two IDs and a second check character. DecryptKey wraps
 * DecryptData and turns any exception into a false result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace Jalvanor.LicenceKeySDK.LicenceKeyValidator {
    static internal class KeyDecryption {
        [NonSerialized()]
        private static byte[] m_Algo1K = new byte[] { 0, 0, 0, 0, 0, 0, 0, 0 };
        [NonSerialized()]
        private static byte[] m_Algo1V = new byte[] { 0, 0, 0, 0, 0, 0, 0, 0 };
        [NonSerialized()]
        private static byte[] m_Data = new byte[57];

        /// <summary>
        /// Any exception from decoding comes back in Error, with both IDs reset to 0, so callers
        /// only need to check the bool.
        /// </summary>
        public static bool DecryptKey(ref string Key, ref byte ApplicationID, ref byte AddOnID, out Exception Error) {
            bool b = false;
            Error = null;
            ApplicationID = 0;
            AddOnID = 0;

            try {
                b = DecryptData(ref Key, ref ApplicationID, ref AddOnID);
            } catch (Exception ex) {
                b = false;
                Error = ex;
                ApplicationID = 0;
                AddOnID = 0;
            }

            return b;
        }

        #region Subroutines

        /// <summary>
        /// Reads eight bits spaced two apart, adding 2 to BitIndex before each read so the index
        /// carries on across calls, and the first bit read ends up as bit 0. Starting from -2, it
        /// reads bits 0, 2, 4 and 6 of Data[0] and then the same bits of Data[1].
        /// </summary>
        private static void Conflate(byte[] Data, ref int BitIndex, ref byte NewValue) {
            NewValue = 0;
            byte bMask = 0;
            int nByte = 0;

            for (int i = 0; i < 8; i++) {
                BitIndex = BitIndex + 2;
                nByte = BitIndex / 8;
                bMask = Convert.ToByte(1 << (BitIndex % 8));
                NewValue = Convert.ToByte(NewValue >> 1);
                if ((Data[nByte] & bMask) > 0) NewValue = Convert.ToByte(NewValue | 128);
            }
        }

        /// <summary>
        /// Reads the string in pairs from its end as digit(last) + digit(previous) * alphabet size,
        /// so the bytes come out in reverse pair order. A 20-character key gives 10 bytes, and a
        /// pair worth more than 255 makes Convert.ToByte throw.
        /// </summary>
        private static List<byte> KeyToByte(ref string Data, Dictionary<char, int> KeyChars) {
            List<byte> l = new List<byte>();
            int n = KeyChars.Count;
            int num = 0;

            int i = Data.Length - 1;
            do {
                num = KeyChars[Data[i]];
                i = i - 1;
                num += KeyChars[Data[i]] * n;
                l.Add(Convert.ToByte(num));
                i = i - 1;
            } while (i > 0);

            return l;
        }

        private static bool DecryptData(ref string Key, ref byte ApplicationID, ref byte AddOnID) {
            bool b = false;
            ApplicationID = 0;
            AddOnID = 0;

            string StrCSV = Key.Replace("-", "").Trim();

            if (StrCSV.Length != 20) {
                ApplicationID = 0;
                AddOnID = 0;
                return false;
            }
            byte b1;
            char c;

            int n = 0;
            int n1 = 0;

            int t = Convert.ToInt32(m_Data[0]);
            byte[] pubK;
            byte[] pubV;

            byte[] DATA1 = new byte[t];
            byte[] DATA2 = new byte[m_Data.Length - 1];
            byte[] bByte = new byte[2];
            for (int i = 0; i < DATA2.Length; i++) {
                DATA2[i] = m_Data[i + 1];
            }

            DESCryptoServiceProvider oCrypto1 = new DESCryptoServiceProvider();
            RC2CryptoServiceProvider oCrypto2 = new RC2CryptoServiceProvider();

            Dictionary<char, int> SKeyChars = new Dictionary<char, int>();
            ICryptoTransform oCrypt = oCrypto1.CreateDecryptor(m_Algo1K, m_Algo1V);
            MemoryStream oMemory = new MemoryStream(DATA2);

            CryptoStream oCrypto = new CryptoStream(oMemory, oCrypt, CryptoStreamMode.Read);
            oCrypto.Read(DATA1, 0, t);

            // The decrypted blob holds a length-prefixed RC2 key, then a length-prefixed RC2 IV,
            // then a count followed by that many alphabet characters.
            n1 = 0;
            pubK = new byte[DATA1[n1]];
            for (int i = 0; i < pubK.Length; i++) {
                n1 = n1 + 1;
                pubK[i] = DATA1[n1];
            }

            n1 = n1 + 1;
            pubV = new byte[DATA1[n1]];
            for (int i = 0; i < pubV.Length; i++) {
                n1 = n1 + 1;
                pubV[i] = DATA1[n1];
            }

            n1 = n1 + 1;
            int n2 = DATA1[n1];
            for (int i = 0; i < n2; i++) {
                n1 = n1 + 1;
                // Each character's digit value is its position in the alphabet, and a repeated
                // character makes Add throw.
                SKeyChars.Add(Convert.ToChar(DATA1[n1]), i);
            }

            byte[] bKeyBytes = new byte[7];
            List<byte> myBytes = KeyToByte(ref StrCSV, SKeyChars);
            if (myBytes.Count != 10) {
                ApplicationID = 0;
                AddOnID = 0;
                return false;
            }

            b1 = 0;
            // Bytes 2 and 7 of the decoded list are a check pair whose even bits must spell 'R'.
            bByte[0] = myBytes[2];
            bByte[1] = myBytes[7];
            n = -2;
            Conflate(bByte, ref n, ref b1);
            c = Convert.ToChar(b1);
            if (!c.Equals('R')) {
                ApplicationID = 0;
                AddOnID = 0;
                return false;
            }

            myBytes.RemoveAt(2);
            // The first removal shifts the original index 7 down to 6, which leaves eight bytes,
            // exactly one RC2 block.
            myBytes.RemoveAt(6);
            byte[] bData = myBytes.ToArray();

            ICryptoTransform oCrypt1 = oCrypto2.CreateDecryptor(pubK, pubV);
            MemoryStream oMemory1 = new MemoryStream(bData);
            CryptoStream oCrypto3 = new CryptoStream(oMemory1, oCrypt1, CryptoStreamMode.Read);
            oCrypto3.Read(bKeyBytes, 0, bKeyBytes.Length);

            n = 0;
            Conflate(bKeyBytes, ref n, ref ApplicationID);
            Conflate(bKeyBytes, ref n, ref AddOnID);
            b1 = 0;
            Conflate(bKeyBytes, ref n, ref b1);
            c = Convert.ToChar(b1);

            // Success needs the third unpacked byte to be 'N' and ApplicationID to be non-zero, so
            // an ID of 0 always means no valid key.
            if (!(c.Equals('N') && (ApplicationID != 0))) {
                ApplicationID = 0;
                AddOnID = 0;
            } else {
                b = true;
            }

            return b;
        }

        #endregion
    }
}
