using System;
using System.Security.Cryptography;
using System.Text;

namespace Belmeza.Utility
{
    /// <summary>
    /// Encrypts texts stored in the settings (e.g. passwords), readable only by the same user on
    /// the same machine.
    /// </summary>
    public static partial class cDwCrypto
    {
        #region methods

        /// <summary>Encrypts the text (AES); returns base64.</summary>
        public static string encryptString2(string text)
        {
            using (Aes aes = newAes())
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>Decrypts a text made by encryptString2.</summary>
        public static string decryptString2(string encrypted)
        {
            using (Aes aes = newAes())
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] cipher = Convert.FromBase64String(encrypted);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        /// <summary>AES with key and IV derived from the user and machine name.</summary>
        private static Aes newAes()
        {
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(Environment.UserName + "@" + Environment.MachineName, Encoding.UTF8.GetBytes("Belmeza.cDwCrypto"), 1000))
            {
                Aes aes = Aes.Create();
                aes.Key = derive.GetBytes(32);
                aes.IV = derive.GetBytes(16);
                return aes;
            }
        }

        #endregion
    }
}
