using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    ///     Exception that is thrown when the component asked for is not on the server (fault type NotFound).
    /// </summary>
    public class ComponentDoesNotExistException : SmartServiceExceptionBase
    {
        public ComponentDoesNotExistException(IStandardFault standardFault) : base(standardFault)
        {
        }
    }
}
