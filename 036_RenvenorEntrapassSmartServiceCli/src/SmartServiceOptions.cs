using Renvenor.Entrapass.SmartService.Client.Business.Managers;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// How commands behave when the server answers that the session has timed out.
    /// </summary>
    public class SmartServiceOptions
    {
        /// <summary>
        /// When on, a command whose session timed out logs in again through AuthenticationManager
        /// and is sent once more.
        /// </summary>
        public bool AutoRelogin { get; set; } = true;

        public IAuthenticationManager AuthenticationManager { get; set; }
    }
}
