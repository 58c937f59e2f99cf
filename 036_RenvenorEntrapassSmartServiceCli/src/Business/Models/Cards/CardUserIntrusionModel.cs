/*
 * Carries one record's numeric Id and StateType together with the string PanelId and ComponentId
 * it refers to; every value is read and written through the inherited GetProperty and SetProperty
 * helpers instead of backing fields.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards
{
    public class CardUserIntrusionModel : ModelBase
    {
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public StateType State
        {
            get => GetProperty<StateType>();
            set => SetProperty(value);
        }

        public string PanelId
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ComponentId
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
