namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards
{
    /// <summary>
    /// One row of a generic list, read by RowMap (by the names of its fields).
    /// </summary>
    public class CardFieldModel : ModelBase
    {
        public int? Id { get => GetProperty<int?>(); set => SetProperty(value); }

        public ComponentType Component { get => GetProperty<ComponentType>(); set => SetProperty(value); }

        public string Description { get => GetProperty<string>(); set => SetProperty(value); }

        public string UserName { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardNumber { get => GetProperty<string>(); set => SetProperty(value); }

        public int? State { get => GetProperty<int?>(); set => SetProperty(value); }

        public System.DateTime? EndDate { get => GetProperty<System.DateTime?>(); set => SetProperty(value); }
    }
}
