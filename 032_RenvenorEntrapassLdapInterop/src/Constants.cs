/*
 * Holds two shared time spans for the service host: fifteen and four minutes.
 */
using System;

namespace Renvenor.Entrapass.Ldap.Interop
{
    public class Constants
    {
        public static readonly TimeSpan ServiceHostTimeoutTimeSpan = TimeSpan.FromMinutes(15);
        public static readonly TimeSpan ServiceHostKeepAliveTimeSpan = TimeSpan.FromMinutes(4);
    }
}
