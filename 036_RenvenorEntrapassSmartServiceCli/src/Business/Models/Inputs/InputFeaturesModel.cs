/*
 * Holds an input's feature values: its integer InputID, with STValue and ExternalDoor kept as
 * text.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs
{
    /// <summary>
    /// The InputFeatures members, filled by name from the InputFeaturesDto.
    /// </summary>
    public class InputFeaturesModel : ModelBase
    {
        public int InputID
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string STValue
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// ExternalDoor is a string here, while InputFieldModel's ExternalDoor is bool?, so moving
        /// a value between them needs a conversion.
        /// </summary>
        public string ExternalDoor
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
