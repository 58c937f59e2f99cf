using ApplicationFramework;

namespace Renvenor.Entrapass.SmartService.Client.Business
{
    /// <summary>
    /// Encrypts with ApplicationFramework's EncryptionHelper, the scheme the SmartService decrypts.
    /// </summary>
    public class Encryption : IEncryption
    {
        public string Encrypt(string text, string key)
        {
            return EncryptionHelper.Encrypt(text, key);
        }
    }
}
