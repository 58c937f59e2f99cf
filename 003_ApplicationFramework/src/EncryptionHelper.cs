/*
 * Encrypts strings with AES in CBC mode to Base64 text and decrypts them back. Both directions
 * derive the same key array from the key string. Its UTF-8 bytes pass through IncrementBytes and
 * are then truncated or zero-padded to the length GetKeyArraySize picks. The first 16 bytes of
 * that array also serve as the IV. DoEncrypt and DoDecrypt repeat these steps separately, so they
 * must be changed together, and any change to the derivation leaves earlier ciphertext
 * undecryptable.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace ApplicationFramework
{
    public static class EncryptionHelper
    {
        /// <summary>
        /// Byte lengths of the key array: a key string of 16 characters or fewer gives 16 bytes
        /// (AES-128), a longer one gives 24 bytes (AES-192).
        /// </summary>
        private const int MIN_KEY_SIZE = 16;
        private const int MAX_KEY_SIZE = 24;
        /// <summary>
        /// Equals the 128-bit AES block; the key array is never shorter than this, so the IV copy
        /// never runs past its end.
        /// </summary>
        private const int IV_ARRAY_SIZE = 16;

        public static string Encrypt(string input, string key)
        {
            var eraw = DoEncrypt(input, key);
            return Convert.ToBase64String(eraw, 0, eraw.Length);
        }

        private static byte[] DoEncrypt(String toEncrypt, String key)
        {
            //KeySize  
            int keySize = GetKeyArraySize(key);
            var keydecoded = IncrementBytes(Encoding.UTF8.GetBytes(key));

            //Byte array of the string  
            var stringToEncrypt = Encoding.UTF8.GetBytes(toEncrypt);
            byte[] encrypted;

            //Create Key byte[] from the incomingstring.  
            var keyArray = new byte[keySize];

            // Worked example: a 20-character ASCII key gives keySize 24 and 20 key bytes, so bytes
            // 0 to 19 are copied and bytes 20 to 23 stay zero; a 30-character key is cut to its
            // first 24 bytes.
            int nSize = keydecoded.Length < keySize ? keydecoded.Length : keySize;

            Array.Copy(keydecoded, keyArray, nSize);

            var iv = new byte[IV_ARRAY_SIZE];
            // The IV is taken from the key array, so a given input and key always encrypt to the
            // same output, and Decrypt can rebuild the IV without it being stored with the
            // ciphertext.
            Array.Copy(keyArray, iv, IV_ARRAY_SIZE);

            //Set the managed security object.  
            using (var cryptoProvider = new AesManaged())
            {

                //Assign the properties of the security object.  
                cryptoProvider.BlockSize = cryptoProvider.LegalBlockSizes[0].MinSize;
                // Assigning Key on the next line resets KeySize to the key's own length, so a
                // 24-byte array runs as AES-192 despite this minimum; Mode and Padding stay at the
                // defaults CBC and PKCS7, which DoDecrypt sets explicitly.
                cryptoProvider.KeySize = cryptoProvider.LegalKeySizes[0].MinSize;

                cryptoProvider.Key = keyArray;
                cryptoProvider.IV = iv;

                //Transform the security object.  
                using (var cryptoTransform = cryptoProvider.CreateEncryptor())
                {
                    //Create the streams used for encryption.  
                    using (var msEncrypt = new MemoryStream())
                    {
                        using (var csEncrypt = new CryptoStream(msEncrypt, cryptoTransform, CryptoStreamMode.Write))
                        {
                            csEncrypt.Write(stringToEncrypt, 0, stringToEncrypt.Length);
                            csEncrypt.Flush();
                            // Closing writes the final padded block into msEncrypt; ToArray is
                            // read only after that, which MemoryStream allows even once closed.
                            csEncrypt.Close();

                            //Return the encrypted stream.  
                            encrypted = msEncrypt.ToArray();
                        }
                    }
                }
            }
            return encrypted;
        }


        public static string Decrypt(string input, string key)
        {
            var decryptd = DoDecrypt(input, key);
            return Encoding.UTF8.GetString(decryptd);
        }

        private static byte[] DoDecrypt(String toDecrypt, String key)
        {
            // Entities such as &#43; are turned back into characters first, so HTML-encoded Base64
            // is accepted as well as plain.
            toDecrypt = HttpUtility.HtmlDecode(toDecrypt);

            //KeySize  
            var keySize = GetKeyArraySize(key);

            byte[] stringToDecrypt;
            byte[] decrypted;

            stringToDecrypt = Convert.FromBase64String(toDecrypt);
            var keydecoded = IncrementBytes(Encoding.UTF8.GetBytes(key));

            //Create Key byte[] from the incomingstring.  
            var keyArray = new byte[keySize];
            int nSize = keydecoded.Length < keySize ? keydecoded.Length : keySize;
            Array.Copy(keydecoded, keyArray, nSize);

            var iv = new byte[IV_ARRAY_SIZE];
            Array.Copy(keyArray, iv, IV_ARRAY_SIZE);

            //Set the managed security object.  
            using (var cryptoProvider = new AesManaged())
            {
                //Assign the properties of the security object.  
                cryptoProvider.BlockSize = cryptoProvider.LegalBlockSizes[0].MinSize;
                cryptoProvider.KeySize = cryptoProvider.LegalKeySizes[0].MinSize;
                cryptoProvider.Key = keyArray;
                cryptoProvider.IV = iv;
                cryptoProvider.Padding = PaddingMode.PKCS7;
                cryptoProvider.Mode = CipherMode.CBC;

                //Transform the security object.  
                using (var cryptoTransform = cryptoProvider.CreateDecryptor())
                {
                    //Create the streams used for decryption.  
                    using (var msDecrypt = new MemoryStream())
                    {
                        using (var csDecrypt = new CryptoStream(msDecrypt, cryptoTransform, CryptoStreamMode.Write))
                        {
                            csDecrypt.Write(stringToDecrypt, 0, stringToDecrypt.Length);
                            csDecrypt.Flush();
                            // The padding of the last block is checked and stripped on Close, so a
                            // mismatched key or damaged input usually fails here with a
                            // CryptographicException.
                            csDecrypt.Close();

                            //Return the decrypted stream.  
                            decrypted = msDecrypt.ToArray();
                        }
                    }
                }
            }
            return decrypted;
        }

        /// <summary>
        /// Counts characters, not UTF-8 bytes: a 10-character key of two-byte characters still gets
        /// 16 bytes, dropping 4 of its 20.
        /// </summary>
        private static int GetKeyArraySize(string key)
        {
            if (key.Length > MIN_KEY_SIZE)
            {
                return MAX_KEY_SIZE;
            }
            return MIN_KEY_SIZE;
        }

        private static byte[] IncrementBytes(byte[] source)
        {
            var result = new byte[source.Length];
            for (var i = 0; i < source.Length; i++)
            {
                var bt = source[i];
                // Adds index+1 to each byte, wrapping modulo 256 through the cast: bytes 97, 98,
                // 255 become 98, 100, 2.
                result[i] = (byte)(bt + i + 1);
            }
            return result;
        }
    }
}
