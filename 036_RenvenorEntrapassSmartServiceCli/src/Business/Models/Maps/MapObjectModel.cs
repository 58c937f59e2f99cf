namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Maps
{
    /// <summary>
    /// A component placed on a map (the server's graphic object): its Id is the placed component's
    /// id, with its type, position and size in map units, arrow orientation and double-click action.
    /// </summary>
    public class MapObjectModel : DataComponentModel, IComponent
    {
        public new ComponentType Component
        {
            get => GetProperty<ComponentType>();
            set => SetProperty(value);
        }

        public SubComponentType SubComponent
        {
            get => GetProperty<SubComponentType>();
            set => SetProperty(value);
        }

        public string ComponentDescription { get => GetProperty<string>(); set => SetProperty(value); }

        public int? XPosition { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? YPosition { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? XSize { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? YSize { get => GetProperty<int?>(); set => SetProperty(value); }

        /// <summary>
        /// The double-click action: 0 none, 2 full status, or another action's code.
        /// </summary>
        public int DoubleClick
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string DoubleClickDescription { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// In degrees, 0 to 360.
        /// </summary>
        public int? Orientation
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }
    }
}
