/*
 * Shared message text for a server stream that ends before any data arrives.
 */
namespace Renvenor.Entrapass.SmartService.Client
{
    public static class Constants
    {
        public const string CommInterruptedEndOfStreamError = "The communication with the server was interrupted before any data was received.";
    }
}
