using System;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    ///     Exception that carries a fault answered by the SmartService; its message is the fault's.
    /// </summary>
    public class SmartServiceExceptionBase : Exception
    {
        public SmartServiceExceptionBase()
        {
        }

        public SmartServiceExceptionBase(IStandardFault standardFault) : base(standardFault?.Message)
        {
            StandardFault = standardFault;
        }

        public IStandardFault StandardFault { get; }

        /// <summary>
        ///     The fault type the server named, e.g. NotFound.
        /// </summary>
        public string Code => StandardFault?.Type;

        /// <summary>
        ///     The description in the operator's first language.
        /// </summary>
        public string Description1 => StandardFault?.FirstLanguageErrorDescription;
    }
}
