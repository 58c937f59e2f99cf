/*
 * Holds a logged-in server's base URL, server id and session id, and its camera configuration once
 * fetched.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Video.Exacq.Queries
{
    public class DvrDto
    {
        public string ExacqServerId { get; set; }

        public string ExacqSessionId { get; set; }

        public string ExacqHostUrl { get; set; }

        /// <summary>
        /// LoginCommandQuery leaves this null.
        /// </summary>
        public ConfigDto CameraConfig { get; set; }
    }
}
