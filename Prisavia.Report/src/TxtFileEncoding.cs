using System;
using System.IO;
using System.Text;

namespace Prisavia.Report
{
    /// <summary>
    /// Tells which encoding a text file is in: from its byte-order mark, else UTF-8 when all its
    /// bytes are valid UTF-8, else the default that was passed in.
    /// </summary>
    public static class TxtFileEncoding
    {
        public static Encoding GetEncoding(string fileName)
        {
            return GetEncoding(fileName, Encoding.Default);
        }

        public static Encoding GetEncoding(string fileName, Encoding defaultEncoding)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                return GetEncoding(fs, defaultEncoding);
            }
        }

        /// <summary>
        /// Reads the whole stream from its start, and leaves it at its end.
        /// </summary>
        public static Encoding GetEncoding(FileStream fs, Encoding targetEncoding)
        {
            fs.Seek(0, SeekOrigin.Begin);
            byte[] data = new BinaryReader(fs).ReadBytes((int)fs.Length);
            byte[] head = new byte[3];
            Array.Copy(data, head, Math.Min(data.Length, 3));
            Encoding encoding = GetEncoding(null, head[0], head[1], head[2]);
            if (encoding != null)
                return encoding;
            return IsUTF8Bytes(data) ? Encoding.UTF8 : targetEncoding;
        }

        /// <summary>
        /// The encoding that the first three bytes mark: FE FF big-endian Unicode, FF FE Unicode,
        /// EF BB BF UTF-8. With no mark, targetEncoding is returned.
        /// </summary>
        public static Encoding GetEncoding(Encoding targetEncoding, byte byte1, byte byte2, byte byte3)
        {
            if (byte1 == 0xFE && byte2 == 0xFF)
                return Encoding.BigEndianUnicode;
            if (byte1 == 0xFF && byte2 == 0xFE)
                return Encoding.Unicode;
            if (byte1 == 0xEF && byte2 == 0xBB && byte3 == 0xBF)
                return Encoding.UTF8;
            return targetEncoding;
        }

        /// <summary>
        /// True when data is a valid UTF-8 byte sequence, plain ASCII included.
        /// </summary>
        public static bool IsUTF8Bytes(byte[] data)
        {
            try
            {
                new UTF8Encoding(false, true).GetCharCount(data);
                return true;
            }
            catch (DecoderFallbackException)
            {
                return false;
            }
        }
    }
}
