/*
 * Runs the MSI builder's Program.Main with command-line options and checks what it writes into a
 * temporary folder. For a known platform that is a WiX source beside the requested output, with
 * the output's name and a .wxs extension; for an unknown platform no file is written. The checks
 * cover the package platform, a desktop shortcut to the EntrapassUrl property, the feature that
 * installs the shortcut, and the IIS virtual directory and app pool.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Renvenor.Entrapass.Web.Installers.Windows.Server;
using Xunit;

namespace Renvenor.Tests.Installers
{
    public class MsiBuilderTests : IDisposable
    {
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        public void Dispose() => Directory.Delete(folder, true);

        [Fact]
        public void MainWritesWixSourceWithDesktopShortcutAndIisSite()
        {
            // -p selects the platform and -o the output .msi path; the WiX source is then read
            // from the same folder as name.wxs.
            Program.Main(new[] { "-p", "x64", "-o", Path.Combine(folder, "name.msi") });

            var wix = XDocument.Load(Path.Combine(folder, "name.wxs")).Descendants().ToList();
            Assert.Equal("x64", (string)wix.Single(e => e.Name.LocalName == "Package").Attribute("Platform"));
            var shortcut = wix.Single(e => e.Name.LocalName == "Shortcut");
            Assert.Equal("[EntrapassUrl]", (string)shortcut.Attribute("Target"));
            // Two levels above the Shortcut element must be the directory with Id DesktopFolder,
            // so the shortcut is installed on the desktop.
            Assert.Equal("DesktopFolder", (string)shortcut.Parent.Parent.Attribute("Id"));
            // The feature must contain a child whose Id is ApplicationShortcutDesktop, otherwise
            // installing the feature would leave the shortcut out.
            Assert.Contains(wix.Single(e => e.Name.LocalName == "Feature").Elements(), e => (string)e.Attribute("Id") == "ApplicationShortcutDesktop");
            Assert.Equal("EntrapassWeb", (string)wix.Single(e => e.Name.LocalName == "WebVirtualDir").Attribute("Alias"));
            Assert.Equal("v4.0", (string)wix.Single(e => e.Name.LocalName == "WebAppPool").Attribute("ManagedRuntimeVersion"));
        }

        [Fact]
        public void UnknownPlatformBuildsNothing()
        {
            Program.Main(new[] { "-p", "arm", "-o", Path.Combine(folder, "name.msi") });

            // "arm" is not accepted, so not even the .wxs file may be written.
            Assert.Empty(Directory.GetFiles(folder));
        }
    }
}
