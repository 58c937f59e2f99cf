using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    ///     Exception that is thrown when the client could not connect to a SmartService.
    /// </summary>
    public class NoServerConnectionException : SmartServiceExceptionBase
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        public NoServerConnectionException()
        {
        }

        /// <summary>
        ///     Constructor
        /// </summary>
        public NoServerConnectionException(IStandardFault standardFault) : base(standardFault)
        {
        }
    }
}
