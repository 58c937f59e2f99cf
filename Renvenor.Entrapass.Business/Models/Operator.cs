using System;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// The signed-in operator as the client shows it: identity, session and the notices shown at login.
    /// </summary>
    public class Operator
    {
        /// <summary>
        /// The operator of a context where no one is signed in.
        /// </summary>
        public static readonly Operator Empty = new Operator();

        public string OperatorId { get; set; }

        /// <summary>
        /// The key of the operator's session, sent with every call.
        /// </summary>
        public Guid SdKey { get; set; }

        /// <summary>
        /// Whether the operator's new schedules are extended (up to 20 intervals).
        /// </summary>
        public bool ExtendedSchedule { get; set; }

        public string SystemLoginMessage { get; set; }

        public string MasterAccountLoginMessage { get; set; }

        public string AccountLoginMessage { get; set; }

        public string OperatorLoginMessage { get; set; }
    }
}
