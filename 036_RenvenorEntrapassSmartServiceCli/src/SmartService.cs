using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Authentication;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// Holds the session state; a login sets LoginOptions and Operator, a logout clears them.
    /// </summary>
    public class SmartService : ISmartService
    {
        public LoginOptions LoginOptions { get; set; }

        public OperatorModel Operator { get; set; }

        public SmartServiceOptions Options { get; } = new SmartServiceOptions();
    }
}
