/*
 * Holds one camera display entry: position and view type, vendor and online data, primary and
 * alternate network endpoints with login, time zone data, matrix, camera, preset and sequence
 * details, scroll values, descriptions and web service settings. It extends DataComponentModel,
 * and every value is nullable or a string and goes through GetProperty and SetProperty.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    public class CameraDisplayModel : DataComponentModel
    {
        public int? Position { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? ViewType { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? Online { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? DvrVendor { get => GetProperty<int?>(); set => SetProperty(value); }

        /// <summary>
        /// The primary endpoint is DomainAddress, IpAddress, IpPort, CommPort, WebServicePort and
        /// SecureConnection. The Alternate set repeats these except IpPort, so code that switches
        /// endpoints has no alternate IP port to read.
        /// </summary>
        public string DomainAddress { get => GetProperty<string>(); set => SetProperty(value); }

        public string IpAddress { get => GetProperty<string>(); set => SetProperty(value); }

        public int? IpPort { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? CommPort { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? WebServicePort { get => GetProperty<int?>(); set => SetProperty(value); }

        /// <summary>
        /// SecureConnection and AlternateSecureConnection are strings, not bools, so their values
        /// are stored and compared as text.
        /// </summary>
        public string SecureConnection { get => GetProperty<string>(); set => SetProperty(value); }

        public string AlternateDomainAddress { get => GetProperty<string>(); set => SetProperty(value); }

        public string AlternateIpAddress { get => GetProperty<string>(); set => SetProperty(value); }

        public int? AlternateCommPort { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? AlternateWebServicePort { get => GetProperty<int?>(); set => SetProperty(value); }

        public string AlternateSecureConnection { get => GetProperty<string>(); set => SetProperty(value); }

        public string LoginName { get => GetProperty<string>(); set => SetProperty(value); }

        public string Password { get => GetProperty<string>(); set => SetProperty(value); }

        public int? TimeZone { get => GetProperty<int?>(); set => SetProperty(value); }

        /// <summary>
        /// A float offset whose unit this class does not fix; it is stored independently of the
        /// TimeZone number above.
        /// </summary>
        public float? DVRLocalTimeToUTCDelta { get => GetProperty<float?>(); set => SetProperty(value); }

        /// <summary>
        /// WanMode is text, unlike the numeric fields around it.
        /// </summary>
        public string WanMode { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// MatrixDeviceFail and CameraDeviceFail are nullable ints stored beside PkMatrix and
        /// PkCamera; nothing here links the members of each pair.
        /// </summary>
        public int? MatrixDeviceFail { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? PkMatrix { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? CameraDeviceFail { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? PkCamera { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? CameraNumber { get => GetProperty<int?>(); set => SetProperty(value); }

        public string ExtraInfo { get => GetProperty<string>(); set => SetProperty(value); }

        public int? CameraType { get => GetProperty<int?>(); set => SetProperty(value); }

        /// <summary>
        /// PresetCount and SequenceCount sit beside the selected Preset and Sequence, and the class
        /// does not check that a selection falls below its count.
        /// </summary>
        public int? PresetCount { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? SequenceCount { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? Preset { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? Sequence { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? CameraState { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? CameraHide { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? CameraIcon { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? PkGraphic { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? HScroll { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? VScroll { get => GetProperty<int?>(); set => SetProperty(value); }

        /// <summary>
        /// Held as int?, not bool, so any number or null can be stored here.
        /// </summary>
        public int? MustLoginAPI { get => GetProperty<int?>(); set => SetProperty(value); }

        public string DescriptionMatrixGraphic { get => GetProperty<string>(); set => SetProperty(value); }

        public string DescriptionCamera { get => GetProperty<string>(); set => SetProperty(value); }

        public string DescriptionPresetSequence { get => GetProperty<string>(); set => SetProperty(value); }

        public int? Model { get => GetProperty<int?>(); set => SetProperty(value); }

        /// <summary>
        /// The only enum-typed field in the class. Others that look like kinds, such as ViewType,
        /// CameraType and Model, are plain int?.
        /// </summary>
        public WebProtocols? WebServiceProtocol { get => GetProperty<WebProtocols?>(); set => SetProperty(value); }

        public string WebServiceAddress { get => GetProperty<string>(); set => SetProperty(value); }

        public string ServerSerialNumber { get => GetProperty<string>(); set => SetProperty(value); }
    }
}
