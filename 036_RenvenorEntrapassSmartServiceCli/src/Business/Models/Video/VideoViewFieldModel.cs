/*
 * Describes one video view as a flat set of settings, with each value read and written through
 * ModelBase's GetProperty and SetProperty rather than through backing fields. Apart from Id,
 * Object and Component, every value is a nullable type or a string, so any setting can hold null.
 * The class also implements IComponent and reports its kind through a fixed Component value
 * instead of a stored one.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    /// <summary>
    /// Derives from ModelBase rather than DataComponentModel, unlike ViewModel, so it declares its
    /// own Id, Description and Component.
    /// </summary>
    public class VideoViewFieldModel : ModelBase, IComponent
    {
        #region Fields

        /// <summary>
        /// Id and Object are plain int, so they can't hold null the way the settings below can.
        /// </summary>
        public int Id { get { return GetProperty<int>(); } set { SetProperty(value); } }
        public int Object { get { return GetProperty<int>(); } set { SetProperty(value); } }
        public string Description { get { return GetProperty<string>(); } set { SetProperty(value); } }
        /// <summary>
        /// Parent is a string here, whereas TenantFieldModel and TenantGroupFieldModel keep their
        /// parent as an int ParentId.
        /// </summary>
        public string Parent { get { return GetProperty<string>(); } set { SetProperty(value); } }
        public int? MasterAccount { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? Account { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public string Cluster { get { return GetProperty<string>(); } set { SetProperty(value); } }
        public int? NTM { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? GSI { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? Site { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public string Info1 { get { return GetProperty<string>(); } set { SetProperty(value); } }
        public string Info2 { get { return GetProperty<string>(); } set { SetProperty(value); } }
        public string Info3 { get { return GetProperty<string>(); } set { SetProperty(value); } }
        public string Info4 { get { return GetProperty<string>(); } set { SetProperty(value); } }
        public int? State { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? TransactionId { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public string TransactionTag { get { return GetProperty<string>(); } set { SetProperty(value); } }
        /// <summary>
        /// Description1 and Description2 sit beside Description, the same three fields the tenant
        /// field models declare.
        /// </summary>
        public string Description1 { get { return GetProperty<string>(); } set { SetProperty(value); } }
        public string Description2 { get { return GetProperty<string>(); } set { SetProperty(value); } }
        /// <summary>
        /// Every On* setting is typed int? rather than bool?, so it holds whatever number is
        /// stored, not just true or false.
        /// </summary>
        public int? OnGraphicSize { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? OnLiveVideoSize { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? OnBorderStyle { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? OnAutoHideText { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? OnBorderVisible { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? OnCameraZoomState { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? OnChromaDefault { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? OnDirectDraw { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? OnLumaDefault { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? OnMode { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? OnQualityDefault { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? OnShowCameraControl { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? OnShowMetrics { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? OnShowOverlay { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        /// <summary>
        /// The Enable* flags are separate nullable bools next to their delay values; nothing in
        /// this class links a flag to its value, so any rule between them is applied by the caller.
        /// </summary>
        public bool? EnableAutoRefreshDelay { get { return GetProperty<bool?>(); } set { SetProperty(value); } }
        public int? AutoRefreshDelay { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public bool? EnableVideoSequence { get { return GetProperty<bool?>(); } set { SetProperty(value); } }
        public bool? EnableDelayBeforeStart { get { return GetProperty<bool?>(); } set { SetProperty(value); } }
        public int? DelayBeforeStart { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        /// <summary>
        /// The display delays are bare nullable ints, with no unit stated in this class.
        /// </summary>
        public int? LiveDisplayDelay { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? LiveDisplayPresetDelay { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? LiveDisplaySequenceDelay { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? GraphicDisplayDelay { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? ViewVendor { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? ViewMatrixCount { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? ViewArray { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        /// <summary>
        /// SizeOfViewList and ViewList are both single nullable ints, not a count paired with a
        /// collection.
        /// </summary>
        public int? SizeOfViewList { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? ViewList { get { return GetProperty<int?>(); } set { SetProperty(value); } }

        #endregion
        /// <summary>
        /// Computed on each read rather than kept in the property store, so it always reports View
        /// and has no setter.
        /// </summary>
        public ComponentType Component => ComponentType.View;
        /// <summary>
        /// Parameterless, so a view can be created empty and filled one property at a time.
        /// </summary>
        public VideoViewFieldModel()
        {
        }
    }
}
