/*
 * One part number entry listed under HidMobileAccessModel.PartNumbers, with names, a description,
 * a card format and an optional available quantity, plus the session and state every Hid model
 * carries.
 */
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards.Hid
{
    public class HidPartNumberModel : ModelBase
    {
        /// <summary>
        /// Id is a string here, while the container, credential and user models use numeric ids.
        /// </summary>
        public string Id { get => GetProperty<string>(); set => SetProperty(value); }

        public string PartNumberName { get => GetProperty<string>(); set => SetProperty(value); }

        public string FriendlyName { get => GetProperty<string>(); set => SetProperty(value); }

        public string Description { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// AvailableQty is int?, so null is a separate case from a quantity of 0.
        /// </summary>
        public int? AvailableQty { get => GetProperty<int?>(); set => SetProperty(value); }

        public string CardFormat { get => GetProperty<string>(); set => SetProperty(value); }

        public OperatorSessionDto Session
        {
            get => GetProperty<OperatorSessionDto>();
            set => SetProperty(value);
        }

        public DataComponentState State
        {
            get => GetProperty<DataComponentState>();
            set => SetProperty(value);
        }
    }
}
