/*
 * Computes the MD5 digest of a string and returns it as 32 uppercase hexadecimal characters.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace QuizFaber.Common.Security
{
    public class Security
    {
        public static String CreateMD5Hash(string input)
        {
            StringBuilder strBuilder;
            using (MD5 md5Hasher = MD5.Create())
            {
                // Encoding.ASCII replaces each non-ASCII character with '?' before hashing.
                byte[] data = md5Hasher.ComputeHash(Encoding.ASCII.GetBytes(input));
                strBuilder = new StringBuilder();
                for (int i = 0; i < data.Length; i++)
                {
                    strBuilder.Append(data[i].ToString("X2"));
                }
            }
            return strBuilder.ToString();
        }
    }
}
