/*
 * Carries the settings of one display video view, its web service location and its list of views,
 * every value read and written through the base GetProperty and SetProperty calls. The members are
 * not linked by any logic, so nothing here keeps the counters in step with the Views list.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    public class DisplayVideoViewModel : DataComponentModel
    {
        public int VideoViewId { get => GetProperty<int>(); set => SetProperty(value); }

        public string Description { get => GetProperty<string>(); set => SetProperty(value); }

        public string Vendor { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// ViewMatrixCount, PaneCount and CameraCount are plain numbers, each set on its own. This
        /// class never recomputes them, so a caller who changes Views must update them too.
        /// </summary>
        public int ViewMatrixCount { get => GetProperty<int>(); set => SetProperty(value); }

        public int OnGraphicSize { get => GetProperty<int>(); set => SetProperty(value); }

        public int OnLiveVideoSize { get => GetProperty<int>(); set => SetProperty(value); }

        public int OnBorderStyle { get => GetProperty<int>(); set => SetProperty(value); }

        public string OnAutoHideText { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// Most On* switches and all Enable* switches are typed string rather than bool, so callers
        /// test them by their text.
        /// </summary>
        public string OnBorderVisible { get => GetProperty<string>(); set => SetProperty(value); }

        public string OnCameraZoomState { get => GetProperty<string>(); set => SetProperty(value); }

        public string OnChromaDefault { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// Unlike its neighbours, this switch is a nullable bool, so null stays distinct from
        /// false.
        /// </summary>
        public bool? OnDirectDraw { get => GetProperty<bool?>(); set => SetProperty(value); }

        public string OnLumaDefault { get => GetProperty<string>(); set => SetProperty(value); }

        public int OnMode { get => GetProperty<int>(); set => SetProperty(value); }

        public int OnQualityDefault { get => GetProperty<int>(); set => SetProperty(value); }

        public string OnShowCameraControl { get => GetProperty<string>(); set => SetProperty(value); }

        public string OnShowMetrics { get => GetProperty<string>(); set => SetProperty(value); }

        public string OnShowOverlay { get => GetProperty<string>(); set => SetProperty(value); }

        public string EnableAutoRefreshDelay { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// The delays are plain ints with no unit or range checked here; any value, negatives
        /// included, is stored as given.
        /// </summary>
        public int AutoRefreshDelay { get => GetProperty<int>(); set => SetProperty(value); }

        public string EnableVideoSequence { get => GetProperty<string>(); set => SetProperty(value); }

        public string EnableDelayBeforeStart { get => GetProperty<string>(); set => SetProperty(value); }

        public int DelayBeforeStart { get => GetProperty<int>(); set => SetProperty(value); }

        public int LiveDisplayDelay { get => GetProperty<int>(); set => SetProperty(value); }

        public int LiveDisplayPresetDelay { get => GetProperty<int>(); set => SetProperty(value); }

        public int LiveDisplaySequenceDelay { get => GetProperty<int>(); set => SetProperty(value); }

        public int GraphicDisplayDelay { get => GetProperty<int>(); set => SetProperty(value); }

        public int ViewVendor { get => GetProperty<int>(); set => SetProperty(value); }

        public int ViewArray { get => GetProperty<int>(); set => SetProperty(value); }

        public int PaneCount { get => GetProperty<int>(); set => SetProperty(value); }

        public int CameraCount { get => GetProperty<int>(); set => SetProperty(value); }

        /// <summary>
        /// WebProtocols declares no members, so this property can hold only null, the zero default
        /// or a number cast to the enum.
        /// </summary>
        public WebProtocols? WebServiceProtocol { get => GetProperty<WebProtocols?>(); set => SetProperty(value); }

        public string WebServiceAddress { get => GetProperty<string>(); set => SetProperty(value); }

        public string ServerSerialNumber { get => GetProperty<string>(); set => SetProperty(value); }

        public List<DisplayViewModel> Views { get => GetProperty<List<DisplayViewModel>>(); set => SetProperty(value); }
    }
}
