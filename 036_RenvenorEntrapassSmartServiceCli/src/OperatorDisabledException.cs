using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    ///     Exception that is thrown when the operator is disabled (fault type OperatorDisabled).
    /// </summary>
    public class OperatorDisabledException : SmartServiceExceptionBase
    {
        public OperatorDisabledException(IStandardFault standardFault) : base(standardFault)
        {
        }
    }
}
