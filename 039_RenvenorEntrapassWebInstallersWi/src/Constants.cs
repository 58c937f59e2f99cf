/*
 * Defines compile-time string constants for the Windows client installer: the product and
 * executable names, relative folder and file names, and display lines naming bundled third-party
 * libraries with their privacy notice text.
 */
namespace Renvenor.Entrapass.Web.Installers.Windows.Client
{
    public static class Constants
    {
        public const string ProductName = "EntraPass web";
        /// <summary>
        /// Verbatim string, so the single backslash is a literal path separator.
        /// </summary>
        public const string ApplicationFolderName = @"Pelreria\EntraPassWeb";
        public const string ApplicationExeFileName = "EntraPass web.exe";
        public const string FileName = "systems.JSON";
        public const string FolderName = "systems";
        public const string Directory = "LocalAppData";
        public const string AppName = "Entrapass";
        /// <summary>
        /// The trailing backslash lets a file name be appended directly, e.g. adding
        /// FileNamePrivacyNotice gives
        /// Entrapass\EntrapassWeb\ThirdpartyPrivacy\ThirdPartyLibrary.txt.
        /// </summary>
        public const string PrivacyFolderPath = @"Entrapass\EntrapassWeb\ThirdpartyPrivacy\";
        public const string LocalAppData = "LocalAppData";
        /// <summary>
        /// Uses forward slashes, unlike the backslash-separated paths above.
        /// </summary>
        public const string EPWebPath = "Entrapass/EntrapassWeb";

        /// <summary>
        /// Each library has a name constant and a matching privacy notice constant.
        /// </summary>
        public const string NevronOpenVision = "Nevron Open Vision (https://www.nevron.com/products-open-vision.aspx)";
        public const string NevronOpenVisionPrivacyNotice = "Privacy Notice for Nevron Open Vision can be found at https://www.nevron.com/company-privacy-policy.aspx ";
        public const string GoogleAnalytics = "Windows SDK for Google Analytics";
        public const string AforgeVideoShow = "AForge.Video.DirectShow";
        public const string GoogleAnalyticsPrivacyNotice = "Privacy Notice for Windows SDK for Google Analytics can be found at https://www.gstatic.com/policies/privacy/pdf/20200331/acec359e/google_privacy_policy_en-GB.pdf";
        public const string FileNamePrivacyNotice = "ThirdPartyLibrary.txt";
        public const string AforgeVideoShowPrivacyNotice = "Privacy Notice for AForge.Video.DirectShow can be found at http://www.aforgenet.com/aforge/forum/ucp.php?mode=privacy";
    }
}
