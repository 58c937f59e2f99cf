/*
 * Holds connection settings as plain strings, Port included, so no number validation happens here.
 * ServerId starts as an empty string, while the other properties stay null until they are set.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq
{
    /// <summary>
    /// Provides DVR login options.
    /// </summary>
    public class LoginOptions
    {
        public string Protocol { get; set; }

        public string Host { get; set; }

        public string Port { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string ServerId { get; set; } = string.Empty;
    }
}
