using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Operators
{
    /// <summary>
    /// The welcome e-mails sent to a new operator (the operator's WebWelcomeEmail flags).
    /// </summary>
    [Flags]
    public enum OperatorWelcomeEmailOpt
    {
        None = 0,
        EntraPassWeb = 1,
        EntraPassGo = 2
    }
}
