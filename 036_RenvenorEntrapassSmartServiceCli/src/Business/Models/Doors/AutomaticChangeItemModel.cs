/*
 * Holds one automatic changes table's nullable ID and its name in the property store that
 * ModelBase takes from BindableBase.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    /// <summary>
    /// One Salto automatic changes table.
    /// </summary>
    public class AutomaticChangeItemModel : ModelBase
    {
        public int? ID { get => GetProperty<int?>(); set => SetProperty(value); }

        public string Name { get => GetProperty<string>(); set => SetProperty(value); }
    }
}
