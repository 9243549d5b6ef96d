using System;
using System.Security.Cryptography;
using System.Text;

namespace QuizFaber.Licence
{
    /// <summary>
    /// Decifratura TripleDES (ECB, PKCS7) di un testo in base64; la chiave, se richiesto, passa per MD5
    /// </summary>
    public class CryptorEngine
    {
        /// <summary>
        /// Decifra un testo cifrato in base64
        /// </summary>
        /// <param name="cipherString">testo cifrato (base64)</param>
        /// <param name="key">la chiave</param>
        /// <param name="useHashing">se true la chiave e' l'hash MD5 di key</param>
        /// <returns>il testo in chiaro</returns>
        public static string Decrypt(string cipherString, string key, bool useHashing)
        {
            byte[] keyArray;
            byte[] toEncryptArray = Convert.FromBase64String(cipherString);

            if (useHashing)
            {
                using (MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider())
                {
                    keyArray = hashmd5.ComputeHash(Encoding.UTF8.GetBytes(key));
                }
            }
            else
            {
                keyArray = Encoding.UTF8.GetBytes(key);
            }

            using (TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider())
            {
                tdes.Key = keyArray;
                tdes.Mode = CipherMode.ECB;
                tdes.Padding = PaddingMode.PKCS7;

                ICryptoTransform cTransform = tdes.CreateDecryptor();
                byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                return Encoding.UTF8.GetString(resultArray);
            }
        }
    }
}
