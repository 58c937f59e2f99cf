/*
 * Shared names used to build the installer: the product name, the install folder name, and the WiX
 * ids for the IIS web root directory, the IIS major version property and the destination folder.
 */
using WixSharp;

namespace Renvenor.Entrapass.Web.Installers.Windows.Server
{
    public static class Constants
    {
        public const string ProductName = "Entrapass Website";
        public const string ApplicationExeFileName = "EntraPass web.exe";
        public const string DestinationFolderValue = "EntrapassWeb";
        public static readonly Id IisRootId = new Id("IISROOT");
        public static readonly Id IisMajorVersionId = new Id("IISMAJORVERSION");
        public static readonly Id DestinationFolderId = new Id("DestinationFolder");
    }
}
