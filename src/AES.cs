/*
 * Encrypt and Decrypt are a round trip, and both get the key through KeyOf, so the same key string
 * must be passed to each. Encrypt writes the IV to the stream before the cipher text. Decrypt
 * takes the first 16 bytes back as that IV and decrypts only the rest.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Selvaria
{
    /// <summary>
    /// AES-256-CBC with PKCS7 padding. The key is the SHA-256 of the key string; a random IV goes in
    /// front of the cipher text and the whole is Base64, so it never holds '|' or '$'.
    /// </summary>
    internal static class AES
    {
        public static string Encrypt(string plain, string key)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = KeyOf(key);
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(plain);
                        cs.Write(data, 0, data.Length);
                    }
                    // The CryptoStream is disposed by this point, which writes the final padded
                    // block; reading ms any earlier would leave that block out.
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        public static string Decrypt(string cipher, string key)
        {
            byte[] data = Convert.FromBase64String(cipher);
            using (Aes aes = Aes.Create())
            {
                aes.Key = KeyOf(key);
                byte[] iv = new byte[16];
                // Input shorter than 16 bytes throws here.
                Buffer.BlockCopy(data, 0, iv, 0, 16);
                aes.IV = iv;
                using (ICryptoTransform dec = aes.CreateDecryptor())
                {
                    // A wrong key or altered cipher text generally fails the padding check and
                    // throws.
                    byte[] plain = dec.TransformFinalBlock(data, 16, data.Length - 16);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static byte[] KeyOf(string key)
        {
            using (SHA256 sha = SHA256.Create())
            {
                // The hash is always 32 bytes, so the key is 256-bit for any length of key string.
                return sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
        }
    }
}
