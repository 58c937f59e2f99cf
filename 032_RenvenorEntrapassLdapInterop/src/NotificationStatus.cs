/*
 * Carries one status report: its state, a timestamp named as UTC, and a message.
 */
using System;

namespace Renvenor.Entrapass.Ldap.Interop
{
    public class NotificationStatus
    {
        public NotificationState State { get; set; }
        public DateTime TimestampUtc { get; set; }
        public string Message { get; set; }
    }
}
