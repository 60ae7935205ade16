using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Utilz
{
    /// <summary>
    /// Password based encryption of strings and byte arrays: AES-256 (CBC) with keys from
    /// Rfc2898DeriveBytes over the password and <see cref="c_.saltByte"/>.
    /// The result is IV(16) + cipher data + HMACSHA256(32) of IV and cipher data.
    /// A wrong password (or damaged data) throws CryptographicException; callers catch it.
    /// </summary>
    public static class EncDec
    {
        private const int Iterations = 10000;
        private const int IvLength = 16;
        private const int MacLength = 32;

        /// <summary>
        /// Encrypt a text, returns base64 text
        /// </summary>
        public static string Encrypt(string clearText, string Password)
        {
            byte[] clearBytes = Encoding.UTF8.GetBytes(clearText);
            return Convert.ToBase64String(Encrypt(clearBytes, Password));
        }

        /// <summary>
        /// Decrypt a base64 text made by Encrypt(string, string).
        /// Throws CryptographicException on a wrong password, FormatException on text that is not base64.
        /// </summary>
        public static string Decrypt(string cipherText, string Password)
        {
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            return Encoding.UTF8.GetString(Decrypt(cipherBytes, Password));
        }

        public static byte[] Encrypt(byte[] clearData, string Password)
        {
            byte[] encKey, macKey;
            DeriveKeys(Password, out encKey, out macKey);

            using (Aes aes = Aes.Create())
            using (MemoryStream ms = new MemoryStream())
            {
                aes.Key = encKey;
                aes.GenerateIV();
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;

                ms.Write(aes.IV, 0, IvLength);
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(clearData, 0, clearData.Length);
                    cs.FlushFinalBlock();

                    byte[] ivAndCipher = ms.ToArray();
                    byte[] mac;
                    using (HMACSHA256 hmac = new HMACSHA256(macKey))
                    {
                        mac = hmac.ComputeHash(ivAndCipher);
                    }

                    byte[] result = new byte[ivAndCipher.Length + MacLength];
                    Buffer.BlockCopy(ivAndCipher, 0, result, 0, ivAndCipher.Length);
                    Buffer.BlockCopy(mac, 0, result, ivAndCipher.Length, MacLength);
                    return result;
                }
            }
        }

        public static byte[] Decrypt(byte[] cipherData, string Password)
        {
            if (cipherData == null || cipherData.Length < IvLength + 16 + MacLength)
                throw new CryptographicException("Data er ikke krypteret med EncDec");

            byte[] encKey, macKey;
            DeriveKeys(Password, out encKey, out macKey);

            int dataLength = cipherData.Length - MacLength;
            byte[] mac;
            using (HMACSHA256 hmac = new HMACSHA256(macKey))
            {
                mac = hmac.ComputeHash(cipherData, 0, dataLength);
            }
            // Compared in full so the time taken does not tell where the first difference is.
            int diff = 0;
            for (int i = 0; i < MacLength; i++)
                diff |= mac[i] ^ cipherData[dataLength + i];
            if (diff != 0)
                throw new CryptographicException("Forkert adgangskode eller beskadigede data");

            byte[] iv = new byte[IvLength];
            Buffer.BlockCopy(cipherData, 0, iv, 0, IvLength);

            using (Aes aes = Aes.Create())
            using (MemoryStream ms = new MemoryStream())
            {
                aes.Key = encKey;
                aes.IV = iv;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(cipherData, IvLength, dataLength - IvLength);
                    cs.FlushFinalBlock();
                    return ms.ToArray();
                }
            }
        }

        private static void DeriveKeys(string Password, out byte[] encKey, out byte[] macKey)
        {
            using (Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(Password, c_.saltByte(), Iterations))
            {
                encKey = pdb.GetBytes(32);
                macKey = pdb.GetBytes(32);
            }
        }
    }
}
