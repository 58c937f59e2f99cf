using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    ///     Exception that is thrown when the operator's security level forbids the command (fault type SecurityRestricted).
    /// </summary>
    public class SecurityRestrictedException : SmartServiceExceptionBase
    {
        public SecurityRestrictedException(IStandardFault standardFault) : base(standardFault)
        {
        }
    }
}
