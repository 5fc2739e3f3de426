/*
 * Encrypts and decrypts text with AES-CBC under a key and IV the caller sets beforehand, and
 * converts between Base64 and strings whose characters each hold one byte. Encrypted output is
 * such a byte string, so EncodeToBase64 can turn it into printable text and DecodeToBase64 turns
 * it back before decryption.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace FT.PG.SendRequest
{
    public class BankRequest
    {
        // Cipher bytes travel inside strings, one character a byte.
        private static readonly Encoding ByteString = Encoding.GetEncoding(28591);

        /// <summary>
        /// Must be set before AESEncodeDecode, with a length matching its key size, e.g. 16 bytes
        /// for 128 bits.
        /// </summary>
        public byte[] AESEncDecKey { get; set; }

        /// <summary>
        /// Must be one AES block, 16 bytes.
        /// </summary>
        public byte[] AESInitVector { get; set; }

        // AES-CBC with PKCS7 padding: 'E' encrypts the UTF-8 text, 'D' decrypts cipher bytes back to it.
        public string AESEncodeDecode(string text, char mode, int keySize)
        {
            using (RijndaelManaged aes = new RijndaelManaged())
            {
                aes.KeySize = keySize;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = AESEncDecKey;
                aes.IV = AESInitVector;
                // Any mode other than 'E', not only 'D', decrypts.
                if (mode == 'E')
                {
                    byte[] plain = Encoding.UTF8.GetBytes(text);
                    return ByteString.GetString(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
                }
                // Characters above U+00FF don't map back to one byte, so the text should come from
                // encryption or DecodeToBase64.
                byte[] cipher = ByteString.GetBytes(text);
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        public string EncodeToBase64(string text)
        {
            return Convert.ToBase64String(ByteString.GetBytes(text));
        }

        public string DecodeToBase64(string text)
        {
            return ByteString.GetString(Convert.FromBase64String(text));
        }
    }
}
