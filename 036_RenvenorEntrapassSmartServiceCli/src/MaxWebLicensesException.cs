using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    ///     Exception that is thrown when every web licence is in use (fault type MaxWebLicenses).
    /// </summary>
    public class MaxWebLicensesException : SmartServiceExceptionBase
    {
        public MaxWebLicensesException(IStandardFault standardFault) : base(standardFault)
        {
        }
    }
}
