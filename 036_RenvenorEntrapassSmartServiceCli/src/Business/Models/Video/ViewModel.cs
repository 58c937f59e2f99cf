namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    /// <summary>
    /// Define View/Camera View properties
    /// </summary>
    public class ViewModel : DataComponentModel
    {
        #region Fields

        /// <summary>
        /// Properties of one camera view entry; all are nullable, so null means the value was never
        /// set or not returned.
        /// </summary>
        public int? Position { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? ViewType { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? PkCamera { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? Preset { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? Sequence { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? PkGraphic { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? HScroll { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? VScroll { get { return GetProperty<int?>(); } set { SetProperty(value); } }

        /// <summary>
        /// The operator session the view is saved under.
        /// </summary>
        public string Session { get { return GetProperty<string>(); } set { SetProperty(value); } }

        /// <summary>
        /// Whether the entry is new or changed when the view is saved (not the component state).
        /// </summary>
        public new DataComponentState State { get { return GetProperty<DataComponentState>(); } set { SetProperty(value); } }
        #endregion
    }
}
