/*
 * Encrypts text to Base64 and back with AES in CBC mode and PKCS7 padding. Key and IV are both
 * derived by PBKDF2 from the same static material and salt, so Encrypt and Decrypt agree with
 * nothing stored. Null or empty input gives an empty string in both directions.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace HorseRacing.Common
{
    public static class StringCipher
    {
        /// <summary>
        /// Changing either value changes the derived key and IV, so text encrypted before can no
        /// longer be decrypted.
        /// </summary>
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");
        private static readonly byte[] KeyMaterial = Encoding.UTF8.GetBytes("KEY_MATERIAL_PLACEHOLDER");

        private static byte[] DeriveKey()
        {
            // The same inputs and 1000 iterations give the same bytes on every call.
            using (var kdf = new Rfc2898DeriveBytes(KeyMaterial, Salt, 1000))
            {
                return kdf.GetBytes(32); // 256-bit key
            }
        }

        private static byte[] DeriveIV()
        {
            using (var kdf = new Rfc2898DeriveBytes(KeyMaterial, Salt, 1000))
            {
                return kdf.GetBytes(16); // 128-bit IV
            }
        }

        public static string Encrypt(string plainText)
        {
            if (string.IsNullOrEmpty(plainText)) return string.Empty;
            byte[] key = DeriveKey();
            byte[] iv = DeriveIV();

            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.IV = iv;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (var encryptor = aes.CreateEncryptor())
                using (var ms = new MemoryStream())
                {
                    using (var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(plainText);
                        cs.Write(data, 0, data.Length);
                        // Pads and writes the last block before the stream is read.
                        cs.FlushFinalBlock();
                    }
                    // Output is padded to whole 16-byte blocks: 5 bytes of text become 16 bytes,
                    // or 24 Base64 characters.
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        public static string Decrypt(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText)) return string.Empty;
            byte[] key = DeriveKey();
            byte[] iv = DeriveIV();

            // Text that isn't Base64 throws FormatException; a wrong key or damaged data usually
            // fails the padding check with CryptographicException while reading.
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.IV = iv;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (var decryptor = aes.CreateDecryptor())
                using (var ms = new MemoryStream(cipherBytes))
                using (var cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                using (var sr = new StreamReader(cs, Encoding.UTF8))
                {
                    return sr.ReadToEnd();
                }
            }
        }
    }
}
