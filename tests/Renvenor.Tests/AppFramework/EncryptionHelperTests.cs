/*
 * Checks that EncryptionHelper's Encrypt and Decrypt, both keyed by a login name, round-trip a
 * password holding a non-ASCII character for a short and a long name, and that decrypting with
 * another login name never gives the text back.
 */
using System.Security.Cryptography;
using ApplicationFramework;
using Xunit;

namespace Renvenor.Tests.AppFramework
{
    public class EncryptionHelperTests
    {
        [Theory]
        [InlineData("jdoe")]
        [InlineData("firstname.lastname@corp.example")] // over 16 characters: 24-byte key
        public void TextEncryptedWithLoginNameDecryptsBack(string loginName)
        {
            var encrypted = EncryptionHelper.Encrypt("Ldap p@ss wörd", loginName);

            Assert.NotEqual("Ldap p@ss wörd", encrypted);
            Assert.Equal("Ldap p@ss wörd", EncryptionHelper.Decrypt(encrypted, loginName));
        }

        [Fact]
        public void AnotherLoginNameDoesNotGiveTheTextBack()
        {
            var encrypted = EncryptionHelper.Encrypt("Ldap p@ss wörd", "jdoe");

            // A wrong key may either throw CryptographicException or yield other text; both pass,
            // leaving decrypted null or different.
            string decrypted = null;
            try
            {
                decrypted = EncryptionHelper.Decrypt(encrypted, "asmith");
            }
            catch (CryptographicException)
            {
            }
            Assert.NotEqual("Ldap p@ss wörd", decrypted);
        }
    }
}
