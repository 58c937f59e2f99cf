/*
 * Two static, settable strings, SdkId and Identifier, shared across the whole process by any code
 * that reads or assigns them.
 */
using System.Security.Cryptography;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public static class DecryptionHelper
    {
        public static string SdkId { get; set; }

        public static string Identifier { get; set; }
    }
}
