/*
 * Derives the secret the message encoder works from: an 80-byte Credentials block, two 32-bit
 * checksum words and a user Guid. Both constructors end in the same derivation from Credentials.
 * Passing the Credentials of a username-built instance to the byte[] constructor therefore yields
 * the same ChecksumOffset and UserId. ComputeHash is an iterated SHA-1 whose round count comes
 * from its own first hash.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace Elvavan.WCF
{
    public class SecureMessageCredential
    {
        #region Public

        /// <summary>
        /// Taken from bytes 0-15 of Credentials in Guid.ToByteArray order. The encoder writes those
        /// same 16 bytes in clear at the front of every message.
        /// </summary>
        public Guid UserId { get; private set; }
        public byte[] Credentials { get; private set; }
        /// <summary>
        /// Two little-endian words from ComputeHash(Credentials). The encoder adds both to every
        /// word it folds into a message checksum.
        /// </summary>
        public UInt32[] ChecksumOffset { get; private set; }

        /// <summary>
        /// Needs at least 16 bytes, since SetUserId reads bytes 0-15. Both words come from
        /// identical hashes: word 0 from bytes 0-3 and word 1 from bytes 4-7.
        /// </summary>
        public SecureMessageCredential(byte[] credentials)
        {
            Credentials = credentials;
            ChecksumOffset = new UInt32[2];
            GetCryptoKey(out ChecksumOffset[0], ComputeHash(new[] { Credentials }), 0);
            GetCryptoKey(out ChecksumOffset[1], ComputeHash(new[] { Credentials }), sizeof(UInt32));
            SetUserId(Credentials, 0);
        }

        public SecureMessageCredential(string username, string password, string domain)
        {
            var sha1 = new SHA1Managed();

            byte[] pwdHash = null;
            byte[] pwdPart1 = null;
            byte[] pwdPart2 = null;
            byte[] pwdPart3 = null;
            byte[] pwdPart4 = null;
            byte[] pwdPart5 = null;
            byte[] pwdPart6 = null;

            sha1.Initialize();
            // Username and domain are lower-cased with the invariant culture before hashing as
            // UTF-16, so they match case-insensitively; the password is hashed as given. Bytes
            // 0-19 of Credentials are this username hash, so UserId depends on the username alone.
            pwdPart1 = sha1.ComputeHash(Encoding.Unicode.GetBytes(username.ToLower(CultureInfo.InvariantCulture)));
            pwdPart2 = sha1.ComputeHash(Encoding.Unicode.GetBytes(password));
            pwdPart3 = sha1.ComputeHash(Encoding.Unicode.GetBytes(domain.ToLower(CultureInfo.InvariantCulture)));
            pwdPart4 = sha1.ComputeHash(new Guid("{64696851-C56B-4575-9044-E607ED5C31C0}").ToByteArray());

            // The low two bits of the password hash pick the input order for the three derived
            // hashes, so a different password can reorder inputs as well as change them.
            switch (pwdPart2[0] & 0x3)
            {
                case 0:
                    pwdPart5 = ComputeHash(new[] { pwdPart1, pwdPart3, pwdPart4 });
                    pwdPart6 = ComputeHash(new[] { pwdPart1, pwdPart2, pwdPart3, pwdPart4 });
                    pwdHash = ComputeHash(new[] { pwdPart3, pwdPart4 });
                    break;
                case 1:
                    pwdPart5 = ComputeHash(new[] { pwdPart3, pwdPart4, pwdPart1 });
                    pwdPart6 = ComputeHash(new[] { pwdPart2, pwdPart3, pwdPart4, pwdPart1 });
                    pwdHash = ComputeHash(new[] { pwdPart4, pwdPart3 });
                    break;
                case 2:
                    pwdPart5 = ComputeHash(new[] { pwdPart4, pwdPart1, pwdPart3 });
                    pwdPart6 = ComputeHash(new[] { pwdPart3, pwdPart4, pwdPart1, pwdPart2 });
                    pwdHash = ComputeHash(new[] { pwdPart3, pwdPart4 });
                    break;
                case 3:
                    pwdPart5 = ComputeHash(new[] { pwdPart1, pwdPart3, pwdPart4 });
                    pwdPart6 = ComputeHash(new[] { pwdPart4, pwdPart1, pwdPart2, pwdPart3 });
                    pwdHash = ComputeHash(new[] { pwdPart4, pwdPart3 });
                    break;
            }
            // Layout: bytes 0-19 username hash, 20-39 pwdPart5, 40-59 pwdPart6, 60-79 pwdHash.
            // Each hash is 20 bytes.
            Credentials = new byte[80];
            ChecksumOffset = new UInt32[2];
            Array.Copy(pwdPart1, 0, Credentials, 0, 20);
            Array.Copy(pwdPart5, 0, Credentials, 20, 20);
            Array.Copy(pwdPart6, 0, Credentials, 40, 20);
            Array.Copy(pwdHash, 0, Credentials, 60, 20);
            GetCryptoKey(out ChecksumOffset[0], ComputeHash(new[] { Credentials }), 0);
            GetCryptoKey(out ChecksumOffset[1], ComputeHash(new[] { Credentials }), sizeof(UInt32));
            SetUserId(Credentials, 0);
            Array.Clear(pwdPart1, 0, pwdPart1.Length);
            Array.Clear(pwdPart2, 0, pwdPart2.Length);
            Array.Clear(pwdPart3, 0, pwdPart3.Length);
            Array.Clear(pwdPart4, 0, pwdPart4.Length);
            Array.Clear(pwdPart5, 0, pwdPart5.Length);
            Array.Clear(pwdPart6, 0, pwdPart6.Length);
            Array.Clear(pwdHash, 0, pwdHash.Length);
        }

        #endregion

        #region Private

        private void GetCryptoKey(out UInt32 key, byte[] source, int offset)
        {
            key = source[offset++];
            key |= (UInt32)source[offset++] << 8;
            key |= (UInt32)source[offset++] << 16;
            key |= (UInt32)source[offset++] << 24;
        }

        private void SetUserId(byte[] source, int offset)
        {
            UserId = new Guid(source[offset + 3] << 24 | source[offset + 2] << 16 | source[offset + 1] << 8 | source[offset], (Int16)(source[offset + 5] << 8 | source[offset + 4]),
                      (Int16)(source[offset + 7] << 8 | source[offset + 6]), source[offset + 8], source[offset + 9], source[offset + 10], source[offset + 11],
                                source[offset + 12], source[offset + 13], source[offset + 14], source[offset + 15]);
        }

        /// <summary>
        /// Hashes the concatenated args with SHA-1, then runs (first byte + last byte) + 1 more
        /// rounds. Each round rehashes the previous round and XORs it into the first hash. Example:
        /// first byte 0x10 and last byte 0x05 give iterations 21, so 22 rounds. Any input gives
        /// between 1 and 511 rounds.
        /// </summary>
        private byte[] ComputeHash(params byte[][] args)
        {
            int iterations = 0;
            byte[] pwdHash = null;
            byte[] pwdHashOutput = null;

            var sha1 = new SHA1Managed();
            sha1.Initialize();
            foreach (var arg in args)
            {
                sha1.TransformBlock(arg, 0, arg.Length, arg, 0);
            }
            sha1.TransformFinalBlock(new byte[0], 0, 0);
            // The returned array is the first hash itself. pwdHash is rebound to a new array each
            // round, so the XOR accumulates into that first array.
            pwdHashOutput = pwdHash = sha1.Hash;
            sha1.Initialize();
            iterations = pwdHash[0] + pwdHash[pwdHash.Length - 1];
            for (int i = 0; i <= iterations; i++)
            {
                pwdHash = sha1.ComputeHash(pwdHash);
                for (int j = 0; j < pwdHash.Length; j++)
                {
                    pwdHashOutput[j] ^= pwdHash[j];
                }
            }
            return pwdHashOutput;
        }
        #endregion
    }
}
