/*
 * A preset with an int id and a name, unlike PresetModel, whose index is a string.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    public class PtzPresetModel : ModelBase
    {
        public int Id { get => GetProperty<int>(); set => SetProperty(value); }

        public string Name { get => GetProperty<string>(); set => SetProperty(value); }
    }
}
