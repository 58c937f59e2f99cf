namespace Renvenor.Entrapass.Ldap.Business.Models
{
    using global::System;

    using Renvenor.Entrapass.SmartService.Client;

    /// <summary>
    /// The system.
    /// </summary>
    public class System : ISystem
    {
        /// <summary>
        /// Gets or sets the uri.
        /// </summary>
        public Uri Uri { get; set; }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        public string Password { get; set; }
    }
}
