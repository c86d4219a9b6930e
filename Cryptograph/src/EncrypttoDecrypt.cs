/*
 * Turns text into Base64 AES ciphertext and back, using CBC mode, PKCS7 padding, one shared static
 * key and the same fixed IV in both methods, so only matching settings can reverse the output.
 * Each call builds a fresh cipher and streams bytes through a CryptoStream into a MemoryStream,
 * converting UTF-8 text to Base64 on encryption and Base64 back to UTF-8 text on decryption.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Cryptograph
{
    public class EncrypttoDecrypt
    {
        /// <summary>
        /// Its UTF-8 bytes become the key, and with KeySize 256 they must number exactly 32, or
        /// assigning Key throws.
        /// </summary>
        private static readonly string Aes256Key = "REPLACE_WITH_32_BYTE_AES_KEY_000";

        public static string Aes256Encrypt(string text)
        {
            try
            {
                var rijndaelManaged = new RijndaelManaged
                {
                    KeySize = 256,
                    BlockSize = 128,
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7,
                    Key = Encoding.UTF8.GetBytes(Aes256Key),
                    IV = Encoding.UTF8.GetBytes("abcdef1234567890")
                };

                var cryptoTransform = rijndaelManaged.CreateEncryptor(rijndaelManaged.Key, rijndaelManaged.IV);
                byte[] encrypted;

                using (var ms = new MemoryStream())
                {
                    using (var cryptoStream = new CryptoStream(ms, cryptoTransform, CryptoStreamMode.Write))
                    {
                        var plainText = Encoding.UTF8.GetBytes(text);
                        cryptoStream.Write(plainText, 0, plainText.Length);
                    }

                    // Read only after the CryptoStream is disposed, since disposal writes the
                    // final padded block; for example, 5 plaintext bytes become 16 ciphertext
                    // bytes, and 16 become 32.
                    encrypted = ms.ToArray();
                }

                return Convert.ToBase64String(encrypted);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static string Aes256Decrypt(string encrypt)
        {
            try
            {
                var cryptoTransform = new RijndaelManaged
                {
                    KeySize = 256,
                    BlockSize = 128,
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7,
                    Key = Encoding.UTF8.GetBytes(Aes256Key),
                    IV = Encoding.UTF8.GetBytes("abcdef1234567890")
                }.CreateDecryptor();

                byte[] decrypted;

                using (var ms = new MemoryStream())
                {
                    using (var cryptoStream = new CryptoStream(ms, cryptoTransform, CryptoStreamMode.Write))
                    {
                        // Non-Base64 input throws FormatException here; a wrong key or altered
                        // data usually fails the padding check when the stream closes.
                        var encrypted = Convert.FromBase64String(encrypt);
                        cryptoStream.Write(encrypted, 0, encrypted.Length);
                    }

                    decrypted = ms.ToArray();
                }

                return Encoding.UTF8.GetString(decrypted);
            }
            catch (Exception ex)
            {
                throw ex; // Rethrow to propagate the error upward
            }
        }
    }
}
