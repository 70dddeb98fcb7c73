/*
 * Checks that AES string encryption under a passphrase gives a different cipher text on each call,
 * decrypts back to the same non-ASCII text, and throws CryptographicException when another
 * passphrase is used.
 */
using System.Security.Cryptography;
using BriveLio.Utils;
using Xunit;

namespace BriveLio.Tests
{
    public class CryptoTests
    {
        [Fact]
        public void StoredPassword_RoundTrips_AndWrongSecretIsRefused()
        {
            string cipher = Crypto.EncryptStringAES("Net2 pässword", "secret one");
            Assert.NotEqual(cipher, Crypto.EncryptStringAES("Net2 pässword", "secret one"));
            Assert.Equal("Net2 pässword", Crypto.DecryptStringAES(cipher, "secret one"));
            Assert.Throws<CryptographicException>(() => Crypto.DecryptStringAES(cipher, "secret two"));
        }
    }
}
