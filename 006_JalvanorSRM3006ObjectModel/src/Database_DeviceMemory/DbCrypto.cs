/*
 * Supplies DES encrypt and decrypt transforms built from the same fixed key and IV, so files
 * written through GetEncrypter can be read back through GetDecrypter. Each call creates a new
 * provider.
 */
using System.Security.Cryptography;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    public static class DbCrypto
    {
        private static readonly byte[] _iv = new byte[] { 100, 127, 222, 52, 17, 191, 222, 119 };
        // placeholder key
        private static readonly byte[] _key = new byte[] { 0x12, 0x34, 0x56, 0x78, 0x9A, 0xBC, 0xDE, 0xF1 };

        public static ICryptoTransform GetEncrypter()
        {
            var des = new DESCryptoServiceProvider();
            return des.CreateEncryptor(_key, _iv);
        }

        public static ICryptoTransform GetDecrypter()
        {
            var des = new DESCryptoServiceProvider();
            return des.CreateDecryptor(_key, _iv);
        }


    }
}
