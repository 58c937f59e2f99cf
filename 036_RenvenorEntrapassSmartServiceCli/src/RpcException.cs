using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    ///     Exception that is thrown when the client could not connect to a SmartService.
    /// </summary>
    public class RpcException : NoServerConnectionException
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        public RpcException()
        {
        }

        /// <summary>
        ///     Constructor
        /// </summary>
        public RpcException(IStandardFault standardFault) : base(standardFault)
        {
        }
    }
}
