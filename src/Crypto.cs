/*
 * Encrypts and decrypts text with AES-128 in CBC mode and PKCS7 padding, and carries the
 * ciphertext as Base64. Encrypt and Decrypt derive the key the same way. Text encrypted with a
 * given key string therefore decrypts with that same string.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace JalraTro
{
    class Crypto
    {

        #region Crypt Functions
        public string Encrypt(string data, string key)
        {
            RijndaelManaged rijn = new RijndaelManaged();

            rijn.Mode = CipherMode.CBC;
            rijn.Padding = PaddingMode.PKCS7;
            rijn.KeySize = 128;
            rijn.BlockSize = 128;

            byte[] pwdBytes = Encoding.UTF8.GetBytes(key);
            // The key string's UTF-8 bytes are fitted to 16 bytes. Longer input is cut to its
            // first 16 bytes. Shorter input is zero-padded: a 5-byte key fills bytes 0–4 and
            // leaves 11 zeros.
            byte[] keyBytes = new byte[16];
            int len = pwdBytes.Length;

            if (len > keyBytes.Length)
            {
                len = keyBytes.Length;
            }
            Array.Copy(pwdBytes, keyBytes, len);
            rijn.Key = keyBytes;
            // The same 16 bytes are also the IV, so the same text with the same key always gives
            // the same Base64 output.
            rijn.IV = keyBytes;
            ICryptoTransform transform = rijn.CreateEncryptor();
            byte[] plainText = Encoding.UTF8.GetBytes(data);

            return Convert.ToBase64String(transform.TransformFinalBlock(plainText, 0, plainText.Length));
        }


        public string Decrypt(string data, string key)
        {
            try
            {
                RijndaelManaged rijn = new RijndaelManaged();

                rijn.Mode = CipherMode.CBC;
                rijn.Padding = PaddingMode.PKCS7;
                rijn.KeySize = 128;
                rijn.BlockSize = 128;
                // Invalid Base64 here, or a wrong key or bad padding at TransformFinalBlock, goes
                // to the catch block.
                byte[] plainText = Convert.FromBase64String(data);
                byte[] pwdBytes = Encoding.UTF8.GetBytes(key);
                byte[] keyBytes = new byte[16];
                int len = pwdBytes.Length;
                if (len > keyBytes.Length)
                {
                    len = keyBytes.Length;
                }
                Array.Copy(pwdBytes, keyBytes, len);
                rijn.Key = keyBytes;
                rijn.IV = keyBytes;
                ICryptoTransform transform = rijn.CreateDecryptor();
                byte[] plainBytes = transform.TransformFinalBlock(plainText, 0, plainText.Length);
                return Encoding.UTF8.GetString(plainBytes);
            }
            catch (Exception)
            {
                // On any failure the user sees an error box and the caller gets null, so callers
                // must check the result for null.
                BespokeFusion.MaterialMessageBox.ShowError("File format is InCorrect!");
                return null;
            }
        }
        #endregion
    }
}
