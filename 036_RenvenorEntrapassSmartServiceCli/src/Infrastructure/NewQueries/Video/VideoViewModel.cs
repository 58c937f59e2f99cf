/*
 * Holds the settings of one video view as a data component whose properties read and write through
 * the inherited GetProperty and SetProperty calls instead of fields of its own. Storage therefore
 * belongs to DataComponentModel, and this class adds no logic or call order of its own. Almost
 * every value is nullable, so a view can carry only some settings. WebServiceProtocol and State
 * are the non-nullable exceptions. State is re-declared with new, hiding the inherited member, so
 * code that holds the object as the base type still reaches the base State rather than this one.
 */
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video
{
    /// <summary>
    /// View-Model for video
    /// </summary>
    public class VideoViewModel : DataComponentModel
    {
        /// <summary>
        /// Being int?, the ID can be null when a view has none, and this class never assigns one
        /// itself.
        /// </summary>
        public int? VideoViewID
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public string PrimaryName
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string SecondaryName
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Both size settings take GraphicSizes values and are nullable, so either size can be left
        /// without a value.
        /// </summary>
        public GraphicSizes? OnGraphicSize
        {
            get { return GetProperty<GraphicSizes?>(); }
            set { SetProperty(value); }
        }

        public GraphicSizes? OnLiveVideoSize
        {
            get { return GetProperty<GraphicSizes?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Each On* flag is a bool? that holds true, false or null. The flags are independent, and
        /// none is checked against another here.
        /// </summary>
        public bool? OnBorderStyle
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public bool? OnAutoHideText
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public bool? OnBorderVisible
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public bool? OnCameraZoomState
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public bool? OnChromaDefault
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public bool? OnDirectDraw
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public bool? OnLumaDefault
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public bool? OnMode
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// This is an int among the flags, and this class enforces no range, so any int or null is
        /// accepted.
        /// </summary>
        public int? OnQualityDefault
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public bool? OnShowCameraControl
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public bool? OnShowMetrics
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public bool? OnShowOverlay
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// The flag and AutoRefreshDelay are stored separately, and nothing here clears or ignores
        /// the delay when the flag is false or null.
        /// </summary>
        public bool? EnableAutoRefreshDelay
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public int? AutoRefreshDelay
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public bool? EnableVideoSequence
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// As with auto refresh, the enable flag and DelayBeforeStart are independent values with
        /// no link enforced in this class.
        /// </summary>
        public bool? EnableDelayBeforeStart
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public int? DelayBeforeStart
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// The display delays are plain int? values, and this class checks neither their unit nor
        /// their range.
        /// </summary>
        public int? LiveDisplayDelay
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? LiveDisplayPresetDelay
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? LiveDisplaySequenceDelay
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? GraphicDisplayDelay
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? Vendor
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? ViewArray
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Unlike its neighbours this is not nullable, so it always reads as a WebProtocols value
        /// and cannot mark the protocol as absent.
        /// </summary>
        public WebProtocols WebServiceProtocol
        {
            get { return GetProperty<WebProtocols>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// The address and serial number are free strings, and no format is checked here.
        /// </summary>
        public string WebServiceAddress
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string ServerSerialNumber
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// The operator session the view is saved under.
        /// </summary>
        public string Session { get { return GetProperty<string>(); } set { SetProperty(value); } }

        /// <summary>
        /// Whether the entry is new or changed when the view is saved (not the component state).
        /// </summary>
        public new DataComponentState State { get { return GetProperty<DataComponentState>(); } set { SetProperty(value); } }

        /// <summary>
        /// The view's ViewModel entries are held as one collection property and stored through the
        /// same GetProperty and SetProperty path as the scalar settings.
        /// </summary>
        public ICollection<ViewModel> Views
        {
            get { return GetProperty<ICollection<ViewModel>>(); }
            set { SetProperty(value); }
        }
    }
}
