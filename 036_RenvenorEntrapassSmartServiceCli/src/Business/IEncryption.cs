namespace Renvenor.Entrapass.SmartService.Client.Business
{
    /// <summary>
    /// Encrypts the login values with a key, the way the SmartService decrypts them.
    /// </summary>
    public interface IEncryption
    {
        string Encrypt(string text, string key);
    }
}
