/*
 * Holds the connection settings and credentials for a video server login, all as text, including
 * the port.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Video.Exacq.Queries
{
    public class LoginOptions
    {
        public string Protocol { get; set; }
        public string Host { get; set; }
        public string Port { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Starts empty, so it is null only when explicitly assigned null.
        /// </summary>
        public string ServerId { get; set; } = string.Empty;
    }
}
