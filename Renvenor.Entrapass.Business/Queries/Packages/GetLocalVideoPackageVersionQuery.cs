using System;
using Indeed;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Video;
using Renvenor.Entrapass.Configuration;

namespace Renvenor.Entrapass.Business.Queries.Packages
{
    /// <summary>
    /// Compares the video packages installed here with the mandatory versions of the startup
    /// settings (ServerConfig's PackHDVRVideoMandatoryVersion, PackEdgeVideoMandatoryVersion): a
    /// package needs installing when a mandatory version is set and the installed one is missing
    /// or older.
    /// </summary>
    public class GetLocalVideoPackageVersionQuery
    {
        public IAsyncData<PackagesVideoVersionInfo> Execute()
        {
            return AsyncData.Return(new PackagesVideoVersionInfo
            {
                HDVRInstallationIsNeeded = IsOlder(VideoWrapperBase.GetHdvrVersion(), ServerConfigKeys.PackHDVRVideoMandatoryVersion),
                VideoEdgeInstallationIsNeeded = IsOlder(VideoWrapperBase.GetEdgeVersion(), ServerConfigKeys.PackEdgeVideoMandatoryVersion)
            });
        }

        private static bool IsOlder(Version installed, string mandatoryVersionKey)
        {
            Version mandatory;
            return Version.TryParse(ServerConfig.Get(mandatoryVersionKey), out mandatory)
                && (installed == null || installed < mandatory);
        }
    }
}
