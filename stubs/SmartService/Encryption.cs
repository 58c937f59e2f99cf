// Stand-in for the SmartService server's side of the credential encryption: decrypts what the
// clients encrypt with ApplicationFramework.EncryptionHelper (003), using the same AES scheme.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace SmartService
{
    internal static class Encryption
    {
        private const int MinKeySize = 16;
        private const int MaxKeySize = 24;
        private const int IvSize = 16;

        public static string Decrypt(string input, string key)
        {
            var data = Convert.FromBase64String(WebUtility.HtmlDecode(input));
            var keyBytes = Encoding.UTF8.GetBytes(key);
            for (var i = 0; i < keyBytes.Length; i++)
            {
                keyBytes[i] = (byte)(keyBytes[i] + i + 1);
            }

            var keyArray = new byte[key.Length > MinKeySize ? MaxKeySize : MinKeySize];
            Array.Copy(keyBytes, keyArray, Math.Min(keyBytes.Length, keyArray.Length));
            var iv = new byte[IvSize];
            Array.Copy(keyArray, iv, IvSize);

            using (var aes = new AesManaged())
            {
                aes.BlockSize = aes.LegalBlockSizes[0].MinSize;
                aes.KeySize = aes.LegalKeySizes[0].MinSize;
                aes.Key = keyArray;
                aes.IV = iv;
                aes.Padding = PaddingMode.PKCS7;
                aes.Mode = CipherMode.CBC;
                using (var decryptor = aes.CreateDecryptor())
                using (var output = new MemoryStream())
                {
                    using (var stream = new CryptoStream(output, decryptor, CryptoStreamMode.Write))
                    {
                        stream.Write(data, 0, data.Length);
                    }

                    return Encoding.UTF8.GetString(output.ToArray());
                }
            }
        }
    }
}
