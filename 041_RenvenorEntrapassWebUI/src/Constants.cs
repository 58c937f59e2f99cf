/*
 * Holds shared string constants: a privacy-notice folder and file name, library names with their
 * privacy-notice text, help addresses, card-number format masks, fixed ids and keys, and the names
 * needed to load the alarm sound from embedded resources. Everything here is a compile-time const,
 * so the values are copied into any assembly that uses them.
 */
namespace Renvenor.Entrapass.Web.UI
{
    public static class Constants
    {
        /// <summary>
        /// A relative path with a trailing backslash, so a file name such as FileNamePrivacyNotice
        /// can be appended directly.
        /// </summary>
        public const string PrivacyFolderPath = "Entrapass\\EntrapassWeb\\ThirdpartyPrivacy\\";
        public const string LocalAppData = "LocalAppData";
        public const string Home = "HOME";
        /// <summary>
        /// Each library name has a matching privacy-notice sentence below it.
        /// </summary>
        public const string NevronOpenVision = "Nevron Open Vision (https://www.nevron.com/products-open-vision.aspx)";
        public const string NevronOpenVisionPrivacyNotice = "Privacy Notice for Nevron Open Vision can be found at https://www.nevron.com/company-privacy-policy.aspx ";
        public const string GoogleAnalytics = "Windows SDK for Google Analytics";
        public const string AforgeVideoShow = "AForge.Video.DirectShow";
        public const string GoogleAnalyticsPrivacyNotice = "Privacy Notice for Windows SDK for Google Analytics can be found at https://www.gstatic.com/policies/privacy/pdf/20200331/acec359e/google_privacy_policy_en-GB.pdf";

        public const string FileNamePrivacyNotice = "ThirdPartyLibrary.txt";

        public const string AforgeVideoShowPrivacyNotice = "Privacy Notice for AForge.Video.DirectShow can be found at http://www.aforgenet.com/aforge/forum/ucp.php?mode=privacy";

        public const string UATHelpURL = "https://docs-uat.example";
        public const string HelpURL = "https://docs.example";

        /// <summary>
        /// These masks hold fixed-length groups of "A" placeholders, some split by a colon; for
        /// example the 24-bit hexadecimal mask has two positions, a colon, then four.
        /// </summary>
        public const string HexaDecimalAndDecimal24BitsFormat = "AA:AAAAA";
        public const string HexaDecimalAndDecimal32BitsFormat = "AAAA:AAAAA";
        public const string DecimalABA8DigitsFormat = "AAAAAAAA";
        public const string DecimalABA10DigitsFormat = "AAAAAAAAAA";
        public const string HexaDecimal24BitsFormat = "AA:AAAA";
        public const string HHexaDecimal32BitsFormat = "AAAA:AAAA";
        public const string keyFkUnlockSchedule = "FkUnlockSchedule";
        public const string doorComponentId = "12";
        /// <summary>
        /// Includes the trailing "=" so that a value can be appended right after the key.
        /// </summary>
        public const string PKDATA = "PKDATA=";
        public const string extraFieldCounts = "0";
        public const string DefaultScheduleId = "0";
        public const string physicalAddress = "3";
        public const string AlarmSoundFileName = "WebPopUpAlarmSound.wav";
        public const string AlarmLoadAssemblyName = "Renvenor.Entrapass.Web.UI.Resources";
        /// <summary>
        /// Ends with a dot, so appending AlarmSoundFileName gives the full manifest resource name
        /// "Renvenor.Entrapass.Web.UI.Resources.Sound.WebPopUpAlarmSound.wav".
        /// </summary>
        public const string AlarmAssemblyManifestStreamName = "Renvenor.Entrapass.Web.UI.Resources.Sound.";
    }
}
