/*
 * Plain settings with no logic: an address, a port kept as a string, and the Nvr user name and
 * password.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia
{
    public class ADLoginOptions
    {
        public string IpAddress { get; set; }

        public string Port { get; set; }

        public string NvrPassword { get; set; }

        public string NvrUsername { get; set; }
    }
}
