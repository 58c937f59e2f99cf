namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// Tells which video packages installed here are older than the version the server requires.
    /// </summary>
    public class PackagesVideoVersionInfo
    {
        public bool HDVRInstallationIsNeeded { get; set; }

        public bool VideoEdgeInstallationIsNeeded { get; set; }
    }
}
