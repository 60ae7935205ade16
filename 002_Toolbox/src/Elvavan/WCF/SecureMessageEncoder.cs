/*
 * Wraps an inner WCF message encoder. Each outgoing message is optionally deflated, encrypted
 * under keys derived from a SecureMessageCredential, and stamped with a time and a checksum. Each
 * incoming message is checked and restored before the inner encoder parses it. Buffered and
 * streamed overloads both go through DeflateAndEncrypt and EncryptMessage when writing and
 * InflateAndDecrypt when reading; the streamed ones first copy the whole stream into memory.
 * CryptoBits holds the wire-format helpers and the cipher. A static clock offset, shared by all
 * encoders in the process, supplies both written and checked timestamps.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Elvavan.WCF
{
    public class SecureMessageEncoder : MessageEncoder
    {
        #region Public
        // public methods
        public SecureMessageEncoder(MessageEncoder innerEncoder, SecureMessageCredential credential, bool disableTimestampCheck, int compressionSize)
        {
            Crediential = credential;
            CompressionSize = Math.Max(1024, compressionSize);
            DisableTimestampCheck = disableTimestampCheck;
            _innerEncoder = innerEncoder;
        }
        // public properties
        public SecureMessageCredential Crediential { get; private set; }
        public bool DisableTimestampCheck { get; private set; }
        public int CompressionSize { get; private set; }
        // overrides
        public override string ContentType => _contentType;

        public override string MediaType => _innerEncoder.MediaType;

        public override MessageVersion MessageVersion => _innerEncoder.MessageVersion;

        // Streamed calls (Mono's HTTP channel makes only these) are buffered and go through the same encryption.
        public override Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType)
        {
            var credential = Crediential;
            var data = new MemoryStream();
            stream.CopyTo(data);
            // Streamed calls receive no BufferManager, so the static _streamBuffers is used.
            // InflateAndDecrypt returns the input array to it and takes its output buffer from it.
            var buffer = InflateAndDecrypt(new ArraySegment<byte>(data.ToArray()), _streamBuffers, DisableTimestampCheck, ref credential);
            // The restored bytes are wrapped as a stream for the inner encoder, which is given its
            // own content type rather than the one on the wire.
            var message = _innerEncoder.ReadMessage(new MemoryStream(buffer.Array, buffer.Offset, buffer.Count), maxSizeOfHeaders, _innerEncoder.ContentType);
            message.Properties.Encoder = this;
            // Attaches the credential left in the local variable to the message properties under
            // the key "SecureMessageCredential".
            message.Properties[typeof(SecureMessageCredential).Name] = credential;
            return message;
        }

        public override void WriteMessage(Message message, Stream stream)
        {
            var data = new MemoryStream();
            _innerEncoder.WriteMessage(message, data);
            // Offset 0, because the inner bytes start at index 0 of their own array, so no prefix
            // is reserved before the header.
            var buffer = DeflateAndEncrypt(GetWriteMessageCredential(), new ArraySegment<byte>(data.ToArray()), _streamBuffers, 0, CompressionSize);
            stream.Write(buffer.Array, buffer.Offset, buffer.Count);
        }

        public override Message ReadMessage(ArraySegment<byte> buffer, BufferManager bufferManager, string contentType)
        {
            var credential = Crediential;
            buffer = InflateAndDecrypt(buffer, bufferManager, DisableTimestampCheck, ref credential);

            // The restored segment keeps the incoming offset, so the inner encoder reads from the
            // position the transport used.
            var message = _innerEncoder.ReadMessage(buffer, bufferManager);
            message.Properties.Encoder = this;
            message.Properties[typeof(SecureMessageCredential).Name] = credential;
            return message;
        }

        public override ArraySegment<byte> WriteMessage(Message message, int maxMessageSize, BufferManager bufferManager, int messageOffset)
        {
            var buffer = _innerEncoder.WriteMessage(message, maxMessageSize, bufferManager, messageOffset);
            // The inner encoder's output already follows messageOffset reserved bytes;
            // EncryptMessage copies that prefix unchanged into the new buffer.
            return DeflateAndEncrypt(GetWriteMessageCredential(), buffer, bufferManager, messageOffset, CompressionSize);
        }

        /// <summary>
        /// Layout from messageOffset: 16 bytes of Credentials (the user id), 8 random bytes and a
        /// 4-byte timestamp form the 28-byte clear header. Then come the compression flag, padding
        /// count, original length, payload, padding and a 4-byte checksum. The span from the flag
        /// to the checksum is a multiple of 8 bytes, so the cipher works in whole 8-byte blocks.
        /// </summary>
        private static ArraySegment<byte> EncryptMessage(SecureMessageCredential credential, ArraySegment<byte> buffer, BufferManager bufferManager, int messageOffset, bool compression,
            MemoryStream memoryStream)
        {
            byte bufferPadding = 0;
            int headerOffset = messageOffset;
            int headerCryptoOffset = headerOffset + (sizeof(byte) * 16 + sizeof(UInt64) + sizeof(UInt32));
            int headerSpecOffset = headerCryptoOffset + (sizeof(byte) + sizeof(byte) + sizeof(Int32));
            int dataSpecOffset = headerSpecOffset + sizeof(Int32);
            if (credential == null) throw new CommunicationException("Missing credientials...");
            // Padding covers the 6 spec bytes plus the payload. Example: a 100-byte payload gives
            // 106, and 106 % 8 = 2, so 6 padding bytes. bufferSize is then messageOffset + 28 + 6
            // + 4 + 100 + 6 = messageOffset + 144.
            bufferPadding = CryptoBits.Padding((int)memoryStream.Length + sizeof(byte) + sizeof(byte) + sizeof(Int32));
            int bufferSize = dataSpecOffset + (int)memoryStream.Length + bufferPadding;
            byte[] messageBuffer = bufferManager.TakeBuffer(bufferSize);
            byte[] signature = Guid.NewGuid().ToByteArray();
            CryptoBits.Copy(credential.Credentials, 0, messageBuffer, headerOffset, sizeof(byte) * 16);
            CryptoBits.Copy(signature, 0, messageBuffer, headerOffset + (sizeof(byte) * 16), sizeof(byte) * 8);
            CryptoBits.Copy(GetDateTime(), messageBuffer, headerOffset + (sizeof(byte) * 16 + sizeof(byte) * 8));
            CryptoBits.Copy(compression, messageBuffer, headerCryptoOffset);
            CryptoBits.Copy(bufferPadding, messageBuffer, headerCryptoOffset + sizeof(byte));
            // Stores the uncompressed length, which the reader uses to size its output and to know
            // when to stop inflating.
            CryptoBits.Copy(buffer.Count, messageBuffer, headerCryptoOffset + sizeof(byte) * 2);
            CryptoBits.Copy(buffer.Array, 0, messageBuffer, 0, messageOffset);
            // Writes the second half of the GUID into the 8 bytes before the checksum. The payload
            // copied next overwrites the front of that range, leaving random bytes in the padding.
            CryptoBits.Copy(signature, sizeof(UInt64), messageBuffer, bufferSize - (sizeof(byte) * 8 + sizeof(UInt32)), sizeof(byte) * 8);
            CryptoBits.Copy(memoryStream, 0, messageBuffer, headerSpecOffset, (int)memoryStream.Length);
            // Enciphers from headerCryptoOffset up to bufferSize; the last 4 bytes receive the
            // checksum rather than ciphertext.
            CryptoBits.Encrypt(credential, messageBuffer, headerOffset, headerCryptoOffset, bufferSize);
            // The inner encoder's buffer is given back to the manager because the result lives in
            // a new array.
            bufferManager.ReturnBuffer(buffer.Array);
            // The segment starts at messageOffset, so the reserved prefix lies before the returned
            // bytes.
            return new ArraySegment<byte>(messageBuffer, messageOffset, bufferSize - messageOffset);
        }

        /// <summary>
        /// Reverses EncryptMessage on the same layout, with the header starting at buffer.Offset. A
        /// checksum mismatch throws with the local user id, the 16-byte id read from the message
        /// and the length. A timestamp outside the window throws unless the check is disabled. The
        /// payload goes into a new pooled buffer at the same offset, and the input array is
        /// returned to bufferManager.
        /// </summary>
        private static ArraySegment<byte> InflateAndDecrypt(ArraySegment<byte> buffer, BufferManager bufferManager, bool disableTimeCheck, ref SecureMessageCredential credential)
        {
            int headerOffset = buffer.Offset, headerCryptoOffset = headerOffset + sizeof(byte) * 16 + sizeof(UInt64) + sizeof(UInt32);
            int headerSpecOffset = headerCryptoOffset + (sizeof(byte) + sizeof(byte) + sizeof(Int32));
            int dataOffset = buffer.Offset;
            int dataLength = 0;
            byte bufferPadding = 0;
            bool compression = false;
            if (!CryptoBits.Decrypt(credential, buffer.Array, headerOffset, headerCryptoOffset, dataOffset + buffer.Count))
            {
                Guid Id;
                CryptoBits.Read(buffer.Array, headerOffset, out Id);
                throw new CommunicationException(string.Format("CID: {0} - UID: {1} - LEN: {2}", credential.UserId.ToString("D"), Id.ToString("D"), buffer.Count));
            }
            if (!disableTimeCheck && !CryptoBits.ValidateTimeStamp(buffer.Array, headerOffset + (sizeof(byte) * 16 + sizeof(byte) * 8), 0, 0))
            {
                throw new CommunicationException(string.Format("Message time stamp out of range - LEN: {0}", buffer.Count));
            }
            CryptoBits.Read(buffer.Array, headerCryptoOffset, out compression);
            CryptoBits.Read(buffer.Array, headerCryptoOffset + sizeof(byte), out bufferPadding);
            CryptoBits.Read(buffer.Array, headerCryptoOffset + sizeof(byte) * 2, out dataLength);
            // Payload length is the span between the spec fields and the padding plus checksum. In
            // the 144-byte example, 144 - (34 + 6 + 4) = 100.
            using (var memoryStream = new MemoryStream(buffer.Array, headerSpecOffset, dataOffset + buffer.Count - (headerSpecOffset + bufferPadding + sizeof(UInt32))))
            {
                byte[] outputBuffer = bufferManager.TakeBuffer(dataOffset + dataLength);
                if (compression)
                {
                    using (var deflateStream = new DeflateStream(memoryStream, CompressionMode.Decompress, true))
                    {
                        int read = 0, count;
                        // Loops because a DeflateStream read may return fewer bytes than
                        // requested. It stops at the stored length or when the stream is
                        // exhausted.
                        while (read < dataLength && (count = deflateStream.Read(outputBuffer, dataOffset + read, dataLength - read)) > 0)
                        {
                            read += count;
                        }
                    }
                }
                else
                {
                    // A MemoryStream read returns every requested byte it holds, so a single call
                    // reads the whole stored payload.
                    memoryStream.Read(outputBuffer, dataOffset, dataLength);
                }
                bufferManager.ReturnBuffer(buffer.Array);
                return new ArraySegment<byte>(outputBuffer, dataOffset, dataLength);
            }
        }

        private static ArraySegment<byte> DeflateAndEncrypt(SecureMessageCredential credential, ArraySegment<byte> buffer, BufferManager bufferManager, int messageOffset, int compressionSize)
        {
            // The test is strictly greater: with CompressionSize 1024, a 1024-byte message stays
            // uncompressed and a 1025-byte one is deflated.
            bool compression = buffer.Count > compressionSize;
            // The uncompressed case wraps the inner bytes without copying. Positions in that
            // stream are relative to messageOffset, so EncryptMessage reading from position 0
            // starts at the payload.
            using (var memoryStream = compression ?
                new MemoryStream() : new MemoryStream(buffer.Array, messageOffset, buffer.Count))
            {
                if (compression)
                {
                    // The DeflateStream is disposed before EncryptMessage reads memoryStream, so
                    // all compressed bytes are flushed first. leaveOpen keeps memoryStream usable
                    // after that.
                    using (var deflateStream = new DeflateStream(memoryStream, CompressionMode.Compress, true))
                    {
                        deflateStream.Write(buffer.Array, messageOffset, buffer.Count);
                    }
                }
                return EncryptMessage(credential, buffer, bufferManager, messageOffset, compression, memoryStream);
            }
        }

        /// <summary>
        /// Both write paths take their credential from here, so every outgoing message uses the
        /// encoder's one credential.
        /// </summary>
        private SecureMessageCredential GetWriteMessageCredential()
        {
            return Crediential;
        }

        private readonly MessageEncoder _innerEncoder;

        /// <summary>
        /// Shared by every encoder's streamed overloads: a pool size of 0 with a per-buffer limit
        /// of int.MaxValue.
        /// </summary>
        private static readonly BufferManager _streamBuffers = BufferManager.CreateBufferManager(0, int.MaxValue);

        /// <summary>
        /// Sent as ContentType in place of the inner encoder's, which is still what the inner
        /// encoder receives when reading.
        /// </summary>
        private static readonly string _contentType = "application/soap+wlbin";
        #endregion

        #region Nested types
        /// <summary>
        /// http://www.codeproject.com/KB/cpp/tea.aspx
        /// </summary>
        private static class CryptoBits
        {
            internal static void Copy(byte[] source, int sourceOffset, byte[] destination, int destinationOffset, int length)
            {
                Array.Copy(source, sourceOffset, destination, destinationOffset, length);
            }
            internal static void Copy(byte source, byte[] destination, int destinationOffset)
            {
                destination[destinationOffset] = source;
            }
            internal static void Copy(bool source, byte[] destination, int destinationOffset)
            {
                destination[destinationOffset] = (byte)(source ? 0x01 : 0x00);
            }
            /// <summary>
            /// Multi-byte integers are written little-endian through SetCryptoKey and read back
            /// through GetCryptoKey.
            /// </summary>
            internal static void Copy(UInt32 source, byte[] destination, int destinationOffset)
            {
                SetCryptoKey(source, destination, destinationOffset);
            }
            internal static void Copy(int source, byte[] destination, int destinationOffset)
            {
                SetCryptoKey((UInt32)source, destination, destinationOffset);
            }
            /// <summary>
            /// Sets Position first, so the read starts at sourceOffset wherever writing left the
            /// stream.
            /// </summary>
            internal static void Copy(Stream source, int sourceOffset, byte[] destination, int destinationOffset, int length)
            {
                source.Position = sourceOffset;
                source.Read(destination, destinationOffset, length);
            }
            /// <summary>
            /// Packs the time into 32 bits. Year minus 2000 goes in bits 24-31, month in 20-23, day
            /// in 15-19, hour in 10-14, minute in 4-9 and seconds divided by 4 in bits 0-3.
            /// Example: 10:30:47 stores 47 &gt;&gt; 2 = 11, which reads back as 44 seconds, so
            /// timestamps have 4-second resolution.
            /// </summary>
            internal static void Copy(DateTime source, byte[] destination, int destinationOffset)
            {
                SetCryptoKey((UInt32)((source.Year - 2000 & 0xFF) << 24 | source.Month << 20 | source.Day << 15 | source.Hour << 10 | source.Minute << 4 | source.Second >> 2), destination, destinationOffset);
            }
            internal static void Read(byte[] source, int sourceOffset, out bool destination)
            {
                // Any nonzero byte reads as true.
                destination = source[sourceOffset] == 0x00 ? false : true;
            }
            internal static void Read(byte[] source, int sourceOffset, out byte destination)
            {
                destination = source[sourceOffset];
            }
            internal static void Read(byte[] source, int sourceOffset, out int destination)
            {
                uint value;
                GetCryptoKey(out value, source, sourceOffset);
                destination = (int)value;
            }
            internal static void Read(byte[] source, int sourceOffset, out UInt32 destination)
            {
                GetCryptoKey(out destination, source, sourceOffset);
            }
            internal static void Read(byte[] source, int sourceOffset, out DateTime destination)
            {
                UInt32 value;
                GetCryptoKey(out value, source, sourceOffset);
                destination = new DateTime(((int)(value >> 24 & 0xFF)) + 2000, (int)(value >> 20 & 0x0F), (int)(value >> 15 & 0x1F),
                                        (int)(value >> 10 & 0x1F), (int)(value >> 4 & 0x3F), (int)(value & 0x0F) << 2);
            }
            internal static void Read(byte[] source, int sourceOffset, byte[] destination, int destinationOffset, int length)
            {
                Array.Copy(source, sourceOffset, destination, destinationOffset, length);
            }
            internal static void Read(byte[] source, int sourceOffset, out Guid destination)
            {
                // Uses the same byte order as Guid.ToByteArray, so the 16 header bytes read back
                // as the sender's UserId.
                destination = new Guid(source[sourceOffset + 3] << 24 | source[sourceOffset + 2] << 16 | source[sourceOffset + 1] << 8 | source[sourceOffset], (Int16)(source[sourceOffset + 5] << 8 | source[sourceOffset + 4]),
                                    (Int16)(source[sourceOffset + 7] << 8 | source[sourceOffset + 6]), source[sourceOffset + 8], source[sourceOffset + 9], source[sourceOffset + 10], source[sourceOffset + 11],
                                    source[sourceOffset + 12], source[sourceOffset + 13], source[sourceOffset + 14], source[sourceOffset + 15]);
            }
            /// <returns>True if correct time stamp</returns>
            internal static bool ValidateTimeStamp(byte[] source, int sourceOffset, int lowSeconds, int highSeconds)
            {
                DateTime sourceDateTime;
                DateTime compareDateTime = ServerDateTimeUtc;
                Read(source, sourceOffset, out sourceDateTime);
                // The window reaches at least 30 seconds back and 15 seconds forward from
                // ServerDateTimeUtc, inclusive. The caller passes 0 for both, so exactly those
                // bounds apply.
                long early = compareDateTime.Ticks - new TimeSpan(0, 0, Math.Max(30, lowSeconds)).Ticks,
                     late = compareDateTime.Ticks + new TimeSpan(0, 0, Math.Max(15, highSeconds)).Ticks;
                return sourceDateTime.Ticks >= early && sourceDateTime.Ticks <= late ? true : false;
            }
            /// <summary>
            ///     Calculate Padding
            /// </summary>
            /// <param name="value"> length in bytes </param>
            /// <returns>Padding value</returns>
            internal static byte Padding(int value)
            {
                // Bytes needed to reach the next multiple of 8: 13 gives 8 - 5 = 3, and 16 gives 8
                // & 7 = 0.
                return (byte)((8 - value % 8) & 0x07);
            }
            /// <summary>
            /// The key is the first 16 bytes of SHA-1 over the clear header followed by all of
            /// Credentials, taken as four little-endian words. The header carries random bytes and
            /// the timestamp, so the key varies per message, yet both ends can rebuild it from the
            /// header.
            /// </summary>
            internal static UInt32[] CreateCryptoKey(SecureMessageCredential crediential, byte[] buffer, int headerOffset, int headerLength)
            {
                UInt32[] dwKey = new UInt32[4];
                var sha1 = new SHA1Managed();
                sha1.TransformBlock(buffer, headerOffset, headerLength, buffer, headerOffset);
                sha1.TransformFinalBlock(crediential.Credentials, 0, crediential.Credentials.Length);
                var pwdHash = sha1.Hash;
                GetCryptoKey(out dwKey[0], pwdHash, 0);
                GetCryptoKey(out dwKey[1], pwdHash, sizeof(UInt32));
                GetCryptoKey(out dwKey[2], pwdHash, sizeof(UInt32) * 2);
                GetCryptoKey(out dwKey[3], pwdHash, sizeof(UInt32) * 3);
                return dwKey;
            }

            // private methods
            static private void GetCryptoKey(out UInt32 key, byte[] source, int offset)
            {
                key = source[offset++];
                key |= (UInt32)source[offset++] << 8;
                key |= (UInt32)source[offset++] << 16;
                key |= (UInt32)source[offset++] << 24;
            }
            static private void SetCryptoKey(UInt32 key, byte[] destination, int offset)
            {
                destination[offset++] = (byte)(key & 0xFF);
                destination[offset++] = (byte)(key >> 8 & 0xFF);
                destination[offset++] = (byte)(key >> 16 & 0xFF);
                destination[offset++] = (byte)(key >> 24 & 0xFF);
            }
            /// <summary>
            /// First folds the clear header words (7 for 28 bytes) into a running checksum. It then
            /// enciphers each 8-byte block in place with 32 rounds under dwKey, folding each
            /// ciphertext pair into the checksum, and stores the checksum in the last 4 bytes. Each
            /// value is XORed in twice, once plus each ChecksumOffset word, so the checksum depends
            /// on the credential as well as the content.
            /// </summary>
            internal static void Encrypt(SecureMessageCredential crediential, byte[] buffer, int headerOffset, int cryptoOffset, int cryptoBufferEnd)
            {
                UInt32 y = 0, z = 0, sum = 0, delta = 0x9e3779b9, key = 0;
                var dwKey = CreateCryptoKey(crediential, buffer, headerOffset, cryptoOffset - headerOffset);
                while (headerOffset < cryptoOffset)
                {
                    GetCryptoKey(out y, buffer, headerOffset);
                    key ^= y + crediential.ChecksumOffset[0];
                    key ^= y + crediential.ChecksumOffset[1];
                    headerOffset += sizeof(UInt32);
                }
                // Stops 4 bytes short of the end so the checksum slot is never enciphered. The
                // caller's padding makes the remaining span a whole number of blocks.
                while (cryptoOffset < cryptoBufferEnd - sizeof(UInt32))
                {
                    GetCryptoKey(out y, buffer, cryptoOffset);
                    GetCryptoKey(out z, buffer, cryptoOffset + sizeof(UInt32));
                    UInt32 n = 32;
                    sum = 0;
                    while (n-- > 0)
                    {
                        y += (((z << 4) ^ (z >> 5)) + z) ^ (sum + dwKey[sum & 3]);
                        sum += delta;
                        z += (((y << 4) ^ (y >> 5)) + y) ^ (sum + dwKey[(sum >> 11) & 3]);
                    }
                    key ^= y + z + crediential.ChecksumOffset[0];
                    key ^= y + z + crediential.ChecksumOffset[1];
                    SetCryptoKey(y, buffer, cryptoOffset);
                    SetCryptoKey(z, buffer, cryptoOffset + sizeof(UInt32));
                    cryptoOffset += sizeof(UInt32) * 2;
                }
                SetCryptoKey(key, buffer, cryptoBufferEnd - sizeof(UInt32));
            }
            /// <summary>
            /// Mirrors Encrypt, but folds each block into the checksum before deciphering it, so it
            /// reproduces the value Encrypt computed over ciphertext. Returns false when that
            /// differs from the stored word; the buffer is deciphered in place either way.
            /// </summary>
            internal static bool Decrypt(SecureMessageCredential crediential, byte[] buffer, int headerOffset, int cryptoOffset, int cryptoBufferEnd)
            {
                UInt32 y = 0, z = 0, sum = 0, delta = 0x9e3779b9, key = 0, hash = 0;
                var dwKey = CreateCryptoKey(crediential, buffer, headerOffset, cryptoOffset - headerOffset);
                while (headerOffset < cryptoOffset)
                {
                    GetCryptoKey(out y, buffer, headerOffset);
                    key ^= y + crediential.ChecksumOffset[0];
                    key ^= y + crediential.ChecksumOffset[1];
                    headerOffset += sizeof(UInt32);
                }
                while (cryptoOffset < cryptoBufferEnd - sizeof(UInt32))
                {
                    GetCryptoKey(out y, buffer, cryptoOffset);
                    GetCryptoKey(out z, buffer, cryptoOffset + sizeof(UInt32));
                    key ^= y + z + crediential.ChecksumOffset[0];
                    key ^= y + z + crediential.ChecksumOffset[1];
                    UInt32 n = 32;
                    // delta << 5 equals 32 additions of delta modulo 2^32, the sum Encrypt ends
                    // with, so the rounds run in reverse.
                    sum = delta << 5;
                    // finally a decoding loop
                    while (n-- > 0)
                    {
                        z -= (((y << 4) ^ (y >> 5)) + y) ^ (sum + dwKey[(sum >> 11) & 3]);
                        sum -= delta;
                        y -= (((z << 4) ^ (z >> 5)) + z) ^ (sum + dwKey[sum & 3]);
                    }
                    SetCryptoKey(y, buffer, cryptoOffset);
                    SetCryptoKey(z, buffer, cryptoOffset + sizeof(UInt32));
                    cryptoOffset += sizeof(UInt32) * 2;
                }
                GetCryptoKey(out hash, buffer, cryptoBufferEnd - sizeof(UInt32));
                return key == hash ? true : false;
            }
        }
        #endregion

        #region Synchronized time
        /// <summary>
        /// Current UTC shifted by the offset recorded in SetServerDateTimeUtc. Both the timestamp
        /// written into messages and the one they are checked against come from here.
        /// </summary>
        public static DateTime ServerDateTimeUtc
        {
            get { return DateTime.UtcNow.Add(ServerDateTimeDiff); }
        }
        public static TimeSpan ServerDateTimeDiff { get; private set; }
        /// <summary>
        /// Stores the difference from the local clock, not the time itself. Given a time 10 seconds
        /// ahead of DateTime.UtcNow, ServerDateTimeUtc runs 10 seconds ahead from then on, for
        /// every encoder in the process.
        /// </summary>
        public static void SetServerDateTimeUtc(DateTime utc)
        {
            ServerDateTimeDiff = utc - DateTime.UtcNow;
        }
        private static DateTime GetDateTime()
        {
            return ServerDateTimeUtc;
        }

        #endregion
    }
}
