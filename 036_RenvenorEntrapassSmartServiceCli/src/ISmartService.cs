using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Authentication;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// The session with one SmartService: how it was logged in and who is logged in.
    /// </summary>
    public interface ISmartService
    {
        LoginOptions LoginOptions { get; }

        OperatorModel Operator { get; }

        SmartServiceOptions Options { get; }
    }
}
