/*
 * Command-line options parsed in Main: the target platform of the generated MSI, x86 by default,
 * and the output MSI file name, which has a default name.
 */
using CommandLine;
using WixSharp;

namespace Renvenor.Entrapass.Web.Installers.Windows.Server
{
    public class Options
    {
        // Machine platform
        [Option('p', "platform", Default = Platform.x86, HelpText = "The platform to generate the MSI. Usually x86 or x64.")]
        public Platform Platform { get; set; }

        // Output file name
        [Option('o', "output", Default = "Renvenor.Entrapass.WebSetup.msi", HelpText = "Name of the output file. Default: Renvenor.Entrapass.WebSetup.msi")]
        public string OutputName { get; set; }
    }
}
