/*
 * Compresses byte arrays with GZip behind a four-byte header holding the uncompressed length, and
 * can optionally encrypt the whole result with EncDec. DecompressBytes undoes these steps in
 * reverse order. The file methods rewrite a file in place without a password.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Text;
namespace Utilz
{
    /// <summary>
    /// GZip Compression Helperclass / namespace
    /// </summary>
    public static class Compression
    {
        #region Compress/Decompress
        public static byte[] CompressBytes(byte[] buffer, string password = "")
        {
            byte[] headerWithUncompressedLength;
            byte[] zipBuffer;
            MemoryStream ms = new MemoryStream();
            // leaveOpen is true so that ms stays usable after the GZip stream is closed; closing
            // it flushes the final block before the length is read.
            using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress, true))
            {
                zip.Write(buffer, 0, buffer.Length);
                zip.Close();
            }
            ms.Position = 0;

            zipBuffer = new byte[ms.Length];
            ms.Read(zipBuffer, 0, zipBuffer.Length);
            // Bytes 0 to 3 hold BitConverter's machine-order encoding of the input length,
            // followed by the GZip data. For example, 1000 input bytes that compress to 300 give a
            // 304-byte result.
            headerWithUncompressedLength = new byte[zipBuffer.Length + 4];
            Buffer.BlockCopy(zipBuffer, 0, headerWithUncompressedLength, 4, zipBuffer.Length);
            Buffer.BlockCopy(BitConverter.GetBytes(buffer.Length), 0, headerWithUncompressedLength, 0, 4);
            if (password != "")
            {
                headerWithUncompressedLength = EncDec.Encrypt(headerWithUncompressedLength, password);
            }
            zipBuffer = null;
            ms.Close();
            ms.Dispose();
            return headerWithUncompressedLength;
        }
        public static byte[] DecompressBytes(byte[] gZipBuffer, string password = "")
        {
            try
            {
                // Any exception from decryption ends the method with an empty array instead of
                // propagating.
                if (password != "")
                {
                    gZipBuffer = EncDec.Decrypt(gZipBuffer, password);
                }
            }
            catch (Exception)
            {
                Utilz.c_.Info("Wrong Decompress Password..!");
                return new byte[0];
            }


            using (MemoryStream ms = new MemoryStream())
            {
                // The header length sizes the output buffer; reading stops when the buffer is full
                // or the stream ends, so a shorter stream leaves zeros at the end.
                int msgLength = BitConverter.ToInt32(gZipBuffer, 0);
                ms.Write(gZipBuffer, 4, gZipBuffer.Length - 4);

                byte[] buffer = new byte[msgLength];

                ms.Position = 0;
                using (GZipStream zip = new GZipStream(ms, CompressionMode.Decompress))
                {
                    int read = 0, n;
                    while (read < buffer.Length && (n = zip.Read(buffer, read, buffer.Length - read)) > 0)
                        read += n;
                    zip.Close();
                }

                return buffer;
            }
        }
        /// <summary>
        /// Replaces the file content in place, so the original bytes are gone once the write
        /// completes.
        /// </summary>
        public static void CompressFile(string filename)
        {
            byte[] fileBytes = System.IO.File.ReadAllBytes(filename);
            System.IO.File.WriteAllBytes(filename, CompressBytes(fileBytes, ""));
        }
        public static void DecompressFile(string filename)
        {
            byte[] fileBytes = System.IO.File.ReadAllBytes(filename);
            System.IO.File.WriteAllBytes(filename, DecompressBytes(fileBytes, ""));
        }


        #endregion
    }
}
