/*
 * Holds the session id parsed from the JSON login reply.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Video.Exacq.Queries
{
    public class LoginDto
    {
        public string SessionId { get; set; }
    }
}
