using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace BriveLio.Utils
{
    /// <summary>
    /// AES encryption of short texts such as the stored Net2 password. The text is base64 of the
    /// IV, the cipher text and an HMAC over both, with the AES and HMAC keys derived from the
    /// secret, so a wrong secret is refused with a CryptographicException.
    /// </summary>
    internal static class Crypto
    {
        private static readonly byte[] m_salt = Encoding.ASCII.GetBytes("BriveLio.Crypto");
        private const int MAC_SIZE = 32;

        public static string EncryptStringAES(string plainText, string sharedSecret)
        {
            byte[] macKey;
            using (Aes aes = CreateAes(sharedSecret, out macKey))
            {
                byte[] plain = Encoding.UTF8.GetBytes(plainText);
                byte[] data = aes.IV.Concat(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length)).ToArray();
                return Convert.ToBase64String(data.Concat(Mac(macKey, data)).ToArray());
            }
        }

        public static string DecryptStringAES(string cipherText, string sharedSecret)
        {
            byte[] raw = Convert.FromBase64String(cipherText);
            byte[] macKey;
            using (Aes aes = CreateAes(sharedSecret, out macKey))
            {
                int ivSize = aes.IV.Length;
                byte[] data = raw.Take(raw.Length - MAC_SIZE).ToArray();
                if (data.Length <= ivSize || !Mac(macKey, data).SequenceEqual(raw.Skip(data.Length)))
                    throw new CryptographicException("The text was not encrypted with this secret.");
                aes.IV = data.Take(ivSize).ToArray();
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(data, ivSize, data.Length - ivSize);
                return Encoding.UTF8.GetString(plain);
            }
        }

        /// <summary>
        /// An AES instance with a fresh IV and the key derived from the secret; macKey is derived
        /// with it.
        /// </summary>
        private static Aes CreateAes(string sharedSecret, out byte[] macKey)
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes keys = new Rfc2898DeriveBytes(sharedSecret, m_salt, 10000))
            {
                aes.Key = keys.GetBytes(32);
                macKey = keys.GetBytes(32);
            }
            return aes;
        }

        private static byte[] Mac(byte[] key, byte[] data)
        {
            using (HMACSHA256 hmac = new HMACSHA256(key))
            {
                return hmac.ComputeHash(data);
            }
        }
    }
}
