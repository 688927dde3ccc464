/*
 * Encrypts strings with DES to Base64 and back. The DES key is the first eight characters of the
 * supplied key, and both methods use the same fixed IV. DesDecrypt reverses DesEncrypt only when
 * its key has the same first eight characters.
 */
using System;

using System.Data;
using System.Data.Common;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Meltetix.Business
{
    public class DesFDA
    {

        public static string DesEncrypt(string inputString, string encryptKey)
        {

            byte[] byKey = null;
            byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };

            // Substring throws for keys shorter than eight characters. The eight characters must
            // also encode to exactly eight UTF-8 bytes, since DES needs an 8-byte key; a non-ASCII
            // character in the prefix makes the key too long.
            byKey = System.Text.Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = Encoding.UTF8.GetBytes(inputString);

            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(byKey, IV), CryptoStreamMode.Write))
                {
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    // FlushFinalBlock writes the padded last block into ms, so it must come before
                    // ms.ToArray or the tail would be missing.
                    cs.FlushFinalBlock();
                    return Convert.ToBase64String(ms.ToArray());
                }
            }

        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="inputString">The input string.</param>
        /// <param name="decryptKey">The decrypt key.</param>
        /// <returns>System.String.</returns>
        public static string DesDecrypt(string inputString, string decryptKey)
        {
            byte[] byKey = null;
            byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
            byte[] inputByteArray = new byte[inputString.Length];

            byKey = System.Text.Encoding.UTF8.GetBytes(decryptKey.Substring(0, 8));
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // Input must be Base64 as produced by DesEncrypt, or FromBase64String throws. A wrong
            // key normally fails at FlushFinalBlock with a padding error.
            inputByteArray = Convert.FromBase64String(inputString);

            using (MemoryStream ms = new MemoryStream())
            {

                using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(byKey, IV), System.Security.Cryptography.CryptoStreamMode.Write))
                {
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    cs.FlushFinalBlock();

                    return Encoding.UTF8.GetString(ms.ToArray());
                }
            }

        }

    }
}
