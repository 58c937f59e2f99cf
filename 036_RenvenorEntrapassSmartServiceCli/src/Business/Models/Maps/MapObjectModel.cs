namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Maps
{
    /// <summary>
    /// A component placed on a map.
    /// </summary>
    public class MapObjectModel : DataComponentModel
    {
        public SubComponentType SubComponent
        {
            get => GetProperty<SubComponentType>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The double-click action: 0 none, 2 full status, or another action's code.
        /// </summary>
        public int DoubleClick
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        /// <summary>
        /// In degrees, 0 to 360.
        /// </summary>
        public int Orientation
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }
    }
}
