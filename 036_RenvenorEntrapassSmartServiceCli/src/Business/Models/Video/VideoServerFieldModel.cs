namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    /// <summary>
    /// One row of a generic list, read by RowMap (by the names of its fields).
    /// </summary>
    public class VideoServerFieldModel : ModelBase
    {
        public int Id { get => GetProperty<int>(); set => SetProperty(value); }

        public ComponentType Component { get => GetProperty<ComponentType>(); set => SetProperty(value); }

        public string Description { get => GetProperty<string>(); set => SetProperty(value); }
    }
}
