namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Maps
{
    public class GraphicObjectModel : DataComponentModel
    {
        public int? ComponentID { get => GetProperty<int?>(); set => SetProperty(value); }

        public string ComponentDescription { get => GetProperty<string>(); set => SetProperty(value); }

        public string Object { get => GetProperty<string>(); set => SetProperty(value); }

        public string SubObject { get => GetProperty<string>(); set => SetProperty(value); }

        public int? XPosition { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? YPosition { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? XSize { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? YSize { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? DoubleClick { get => GetProperty<int?>(); set => SetProperty(value); }

        public string DoubleClickDescription { get => GetProperty<string>(); set => SetProperty(value); }

        public int? Orientation { get => GetProperty<int?>(); set => SetProperty(value); }
    }
}
