
/*
 * One encoder entry in a list, with a nullable ID and a Name, both kept through ModelBase.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public class EncoderItemListModel : ModelBase
    {
        public int? ID { get => GetProperty<int?>(); set => SetProperty(value); }

        public string Name { get => GetProperty<string>(); set => SetProperty(value); }
    }
}
