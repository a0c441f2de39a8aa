/*
 * Checks that Cryptography.Encrypt turns a password with a non-ASCII letter and a space into
 * different text, and that Cryptography.Decrypt turns that text back exactly.
 */
using OutlookAddInForTB.Utils;
using Xunit;

namespace OutlookAddInForTB.Tests
{
    public class CryptographyTests
    {
        [Fact]
        public void StoredPasswordDecryptsToWhatWasEncrypted()
        {
            string cipherText = Cryptography.Encrypt("pässword 12345678901234567890");

            Assert.NotEqual("pässword 12345678901234567890", cipherText);
            Assert.Equal("pässword 12345678901234567890", Cryptography.Decrypt(cipherText));
        }
    }
}
