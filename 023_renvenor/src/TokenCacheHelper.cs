using Microsoft.Identity.Client;
using Microsoft.Win32;
using System;
using System.Security.Cryptography;

namespace renvenor
{
    public static class TokenCacheHelper
    {
        /// <summary>
        /// Store, fetch and clear all use these names; changing either leaves earlier saved tokens
        /// unreachable.
        /// </summary>
        static readonly string KEYNAME = "EncryptedToken";
        static readonly string SUBKEY = @"Software\EP_Web";

        // Initialize the cache serialization logic
        public static void EnableSerialization(ITokenCache tokenCache)
        {
            try
            {
                tokenCache.SetBeforeAccess(BeforeAccessNotification);
                tokenCache.SetAfterAccess(AfterAccessNotification);
            }
            catch (Exception exception)
            {
                string msg = exception.Message;
            }
        }

        public static byte[] EncryptToken(byte[] originalToken)
        {
            // CurrentUser scope means only the same Windows user can decrypt this; the null
            // entropy must match the null passed in DecryptToken.
            return ProtectedData.Protect(originalToken, null, DataProtectionScope.CurrentUser);
        }
        public static byte[] DecryptToken(byte[] encryptedToken)
        {
            return ProtectedData.Unprotect(encryptedToken, null, DataProtectionScope.CurrentUser);
        }
        public static void StoreTokenInRegistry(byte[] encryptedToken)
        {
            // CreateSubKey opens the key, or creates it on the first save.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(SUBKEY);
            key.SetValue(KEYNAME, encryptedToken, RegistryValueKind.Binary);
            key.Close();
        }
        public static void ClearTokenInRegistry()
        {
            // The key is opened writable because DeleteValue needs write access; the GetValue
            // check skips deleting a value that does not exist.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(SUBKEY, true);
            if (key != null && key.GetValue(KEYNAME) != null)
            {
                key.DeleteValue(KEYNAME);
            }
        }

        // Notification raised before MSAL accesses the cache.
        // This is your chance to update the in-memory copy from the registry
        private static void BeforeAccessNotification(TokenCacheNotificationArgs args)
        {
            // Fetch the Token
            try
            {
                byte[] encryptedToken = FetchTokenFromRegistry();
                // Update the cache from stored Token
                args.TokenCache.DeserializeMsalV3(encryptedToken, false);
            }
            catch
            {
                // Any failure to read, decrypt or load the saved cache surfaces as
                // MsalUiRequiredException, so the caller asks the user to sign in again.
                throw new MsalUiRequiredException("0", "Token fetch failed");
            }
        }

        // Notification raised after MSAL accessed the cache.
        // If the HasStateChanged flag is set, MSAL changed the content of the cache
        private static void AfterAccessNotification(TokenCacheNotificationArgs args)
        {
            // if state changed
            if (args.HasStateChanged)
            {
                // Store EncryptedToken
                StoreTokenInRegistry(EncryptToken(args.TokenCache.SerializeMsalV3()));
            }
        }

        private static byte[] FetchTokenFromRegistry()
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(SUBKEY);
            if (key != null && key.GetValue(KEYNAME) != null)
            {
                // The value is written as RegistryValueKind.Binary, so it reads back as byte[].
                return DecryptToken((byte[])key.GetValue(KEYNAME));
            }
            // Null means nothing has been saved for this user yet.
            return null;
        }
    }
}
