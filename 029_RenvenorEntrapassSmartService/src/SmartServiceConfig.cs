/*
 * Holds process-wide settings that callers set publicly and only this assembly reads; Endpoint
 * stays null until SetEndpoint is called.
 */
using System;

namespace Renvenor.Entrapass.SmartService
{
    public static class SmartServiceConfig
    {
        internal static string Endpoint { get; private set; }

        internal static TimeSpan IntervalToTimeout { get; private set; }

        public static void SetEndpoint(string endpoint)
        {
            Endpoint = endpoint;
        }

        public static void SetIntervalToTimeout(TimeSpan value)
        {
            IntervalToTimeout = value;
        }
    }
}
