/*
 * Generates installer file names from a platform, a server name and a server URL, then checks they
 * decode back to the same parts. Decoding must still work when a copy suffix such as " (1)" comes
 * before the extension.
 */
using Renvenor.Entrapass.Web.Server.Business.Models;
using Xunit;

namespace Renvenor.Tests.Web
{
    public class FileNameModelTests
    {
        [Fact]
        public void GeneratedInstallerNameDecodesToServerNameAndUrl()
        {
            var name = FileNameModel.Generate(Platform.x64, "srv01", "https://srv01:8801/web").GetFileName();

            var decoded = FileNameModel.Decode(name);

            Assert.Equal("EntraPass web", decoded.ApplicationName);
            Assert.Equal(Platform.x64, decoded.Platform);
            Assert.Equal("srv01", decoded.ServerName);
            Assert.Equal("https://srv01:8801/web", decoded.ServerUrl);
            Assert.Equal(".msi", decoded.Extension);
        }

        [Fact]
        public void CopySuffixAfterSpaceIsIgnoredWhenDecoding()
        {
            var name = FileNameModel.Generate(Platform.x86, "a", "http://a").GetFileName();
            // Inserting the suffix before the extension mimics a name that has been duplicated by
            // a second download.
            var decoded = FileNameModel.Decode(name.Replace(".msi", " (1).msi"));
            Assert.Equal("http://a", decoded.ServerUrl);
        }
    }
}
