/*
 * Holds the fixed strings and enums that the recorder client uses to build its requests. These are
 * the URL templates filled by string.Format, the literal parameter values, and enums whose member
 * names are sent as text through ToString. ADCameraServices and ADLoginServices read nvrURL for
 * every request, and the PTZ and export commands take their method names, direction letters and
 * pan/tilt names from these enums. Because the names themselves go over the wire, renaming an enum
 * member changes the request the recorder receives.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia
{
    /// <summary>
    /// The strings are public static fields, neither const nor readonly, so any code can change
    /// them at run time and every later request uses the new value. In exportURL, host, export and
    /// port are arguments {0}, {1} and {2}, but {2} comes before {1} in the text, so the port must
    /// still be passed third.
    /// </summary>
    public static class Constant
    {
        /// <summary>
        /// The recorder's web service at its address ({0}) and port ({1}; none gives http's 80).
        /// </summary>
        public static string nvrURL = "http://{0}:{1}/cgi/recorder/";

        /// <summary>
        /// Name of the parameter that carries the camera number in every PTZ request. ZERO is the
        /// text sent for an axis left at zero speed. AUDIO holds the same text but is a separate
        /// field, so changing one leaves the other as it is.
        /// </summary>
        public static string CAMERA = "camera";

        /// <summary>
        /// The zero
        /// </summary>
        public static string ZERO = "0";

        /// <summary>
        /// The audio
        /// </summary>
        public static string AUDIO = "0";

        /// <summary>
        /// The export URL: the recorder's address ({0}), the export ({1}) and the recorder's port ({2}).
        /// </summary>
        public static string exportURL = "http://{0}:{2}/admin-cgi/getArchiveFile?/archives/{1}";

        /// <summary>
        /// Enum ADCameraMethod
        /// </summary>
        public enum ADCameraMethod
        {
            /// <summary>
            /// The get NVR camera list
            /// </summary>
            GetNVRCameraList,

            /// <summary>
            /// The PTZ speed
            /// </summary>
            PtzSpeed,

            /// <summary>
            /// The PTZ preset list
            /// </summary>
            PtzPresetList,

            /// <summary>
            /// The export create
            /// </summary>
            ExportCreate,

            /// <summary>
            /// The export destroy
            /// </summary>
            ExportDestroy
        }

        /// <summary>
        /// Enum ADMethodType
        /// </summary>
        public enum ADMethodType
        {
            /// <summary>
            /// The get
            /// </summary>
            GET,

            /// <summary>
            /// The post
            /// </summary>
            POST
        }

        /// <summary>
        /// Enum CameraCommands
        /// </summary>
        public enum CameraCommands
        {
            /// <summary>
            /// The create preset
            /// </summary>
            CreatePreset,

            /// <summary>
            /// The run preset
            /// </summary>
            RunPreset,

            /// <summary>
            /// The delete preset
            /// </summary>
            DeletePreset,

            /// <summary>
            /// The replace preset
            /// </summary>
            ReplacePreset
        }

        /// <summary>
        /// Enum CameraDirection
        /// </summary>
        public enum CameraDirection
        {
            /// <summary>
            /// The l
            /// </summary>
            l,

            /// <summary>
            /// The r
            /// </summary>
            r,

            /// <summary>
            /// The d
            /// </summary>
            d,

            /// <summary>
            /// The u
            /// </summary>
            u,

            /// <summary>
            /// The lu
            /// </summary>
            lu,

            /// <summary>
            /// The ru
            /// </summary>
            ru,

            /// <summary>
            /// The ld
            /// </summary>
            ld,

            /// <summary>
            /// The rd
            /// </summary>
            rd,

            /// <summary>
            /// The i
            /// </summary>
            i,

            /// <summary>
            /// The o
            /// </summary>
            o,

            /// <summary>
            /// The n
            /// </summary>
            n
        }

        /// <summary>
        /// Enum CameraDirectionType
        /// </summary>
        public enum CameraDirectionType
        {
            /// <summary>
            /// The pan
            /// </summary>
            pan,

            /// <summary>
            /// The tilt
            /// </summary>
            tilt
        }

        /// <summary>
        /// Enum CameraPTZOperations
        /// </summary>
        public enum CameraPTZOperations
        {
            /// <summary>
            /// The PTZ add preset
            /// </summary>
            PtzAddPreset,

            /// <summary>
            /// The PTZ select preset
            /// </summary>
            PtzSelectPreset,

            /// <summary>
            /// The PTZ clear preset
            /// </summary>
            PtzClearPreset,

            /// <summary>
            /// The PTZ set preset
            /// </summary>
            PtzSetPreset
        }
    }
}
