using System;
using System.Text;
using QuizFaber.Common.Utils;

namespace QuizFaber.Common.Security
{
    /// <summary>
    /// XXTEA (Corrected Block TEA, Wheeler and Needham 1998) on text.
    /// Format, shared with the JavaScript of the generated quiz:
    ///  - plain text as UTF-8 bytes, packed into 32-bit little-endian words (last word zero-padded),
    ///    followed by one more word holding the byte length of the text;
    ///  - key = first 16 bytes of the UTF-8 password, zero-padded;
    ///  - delta 0x9E3779B9, 6 + 52/n rounds;
    ///  - cipher text as base64 of the encrypted words (little-endian).
    /// </summary>
    public static class XXTea
    {
        private const uint DELTA = 0x9E3779B9;

        /// <summary>
        /// Encrypt a text.
        /// </summary>
        /// <param name="plain">Text to encrypt.</param>
        /// <param name="key">Password.</param>
        /// <returns>Base64 cipher text ("" for an empty text).</returns>
        public static string Encrypt(string plain, string key)
        {
            if (string.IsNullOrEmpty(plain))
                return "";

            byte[] data = Encoding.UTF8.GetBytes(plain);
            uint[] v = ToUInt32Array(data, true);
            uint[] k = ToUInt32Array(FixKey(key), false);
            EncryptBlock(v, k);
            return Convert.ToBase64String(ToByteArray(v, false));
        }

        /// <summary>
        /// Decrypt a text encrypted by <see cref="Encrypt"/> (or by the quiz JavaScript).
        /// </summary>
        /// <param name="cipherBase64">Base64 cipher text.</param>
        /// <param name="key">Password.</param>
        /// <returns>Plain text, "" if the cipher text is empty or not valid (e.g. wrong password).</returns>
        public static string Decrypt(string cipherBase64, string key)
        {
            if (string.IsNullOrEmpty(cipherBase64))
                return "";

            try
            {
                byte[] data = Convert.FromBase64String(cipherBase64.Trim());
                if (data.Length < 8 || (data.Length & 3) != 0)
                    return "";

                uint[] v = ToUInt32Array(data, false);
                uint[] k = ToUInt32Array(FixKey(key), false);
                DecryptBlock(v, k);

                byte[] plain = ToByteArray(v, true);
                if (plain == null)
                    return "";
                return Encoding.UTF8.GetString(plain);
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return "";
        }

        #region ALGORITHM

        private static uint MX(uint sum, uint y, uint z, int p, uint e, uint[] k)
        {
            return (((z >> 5) ^ (y << 2)) + ((y >> 3) ^ (z << 4))) ^ ((sum ^ y) + (k[(p & 3) ^ e] ^ z));
        }

        private static void EncryptBlock(uint[] v, uint[] k)
        {
            int n = v.Length;
            if (n < 2)
                return;

            int rounds = 6 + 52 / n;
            uint sum = 0;
            uint z = v[n - 1];
            uint y;
            do
            {
                sum += DELTA;
                uint e = (sum >> 2) & 3;
                int p;
                for (p = 0; p < n - 1; p++)
                {
                    y = v[p + 1];
                    z = v[p] += MX(sum, y, z, p, e, k);
                }
                y = v[0];
                z = v[n - 1] += MX(sum, y, z, p, e, k);
            }
            while (--rounds > 0);
        }

        private static void DecryptBlock(uint[] v, uint[] k)
        {
            int n = v.Length;
            if (n < 2)
                return;

            int rounds = 6 + 52 / n;
            uint sum = unchecked((uint)rounds * DELTA);
            uint y = v[0];
            uint z;
            do
            {
                uint e = (sum >> 2) & 3;
                int p;
                for (p = n - 1; p > 0; p--)
                {
                    z = v[p - 1];
                    y = v[p] -= MX(sum, y, z, p, e, k);
                }
                z = v[n - 1];
                y = v[0] -= MX(sum, y, z, p, e, k);
                sum -= DELTA;
            }
            while (--rounds > 0);
        }

        #endregion

        #region CONVERSIONS

        /// <summary>
        /// 16-byte key: first 16 bytes of the UTF-8 password, zero-padded.
        /// </summary>
        private static byte[] FixKey(string key)
        {
            byte[] fixedKey = new byte[16];
            if (!string.IsNullOrEmpty(key))
            {
                byte[] raw = Encoding.UTF8.GetBytes(key);
                Array.Copy(raw, fixedKey, Math.Min(raw.Length, 16));
            }
            return fixedKey;
        }

        /// <summary>
        /// Bytes to little-endian 32-bit words; with includeLength one more word holds the byte count.
        /// </summary>
        private static uint[] ToUInt32Array(byte[] data, bool includeLength)
        {
            int length = data.Length;
            int n = (length + 3) >> 2;
            uint[] result = new uint[includeLength ? n + 1 : n];
            for (int i = 0; i < length; i++)
            {
                result[i >> 2] |= (uint)data[i] << ((i & 3) << 3);
            }
            if (includeLength)
                result[n] = (uint)length;
            return result;
        }

        /// <summary>
        /// Little-endian 32-bit words to bytes; with includeLength the last word is the byte count
        /// (null if it is not consistent, e.g. wrong key).
        /// </summary>
        private static byte[] ToByteArray(uint[] data, bool includeLength)
        {
            int n = data.Length << 2;
            if (includeLength)
            {
                uint m = data[data.Length - 1];
                n -= 4;
                if (m < (uint)Math.Max(n - 3, 0) || m > (uint)n)
                    return null;
                n = (int)m;
            }
            byte[] result = new byte[n];
            for (int i = 0; i < n; i++)
            {
                result[i] = (byte)(data[i >> 2] >> ((i & 3) << 3));
            }
            return result;
        }

        #endregion
    }
}
