/*
 * Represents one report row joining a card type to a door and a card access group, together with a
 * gateway site name. The ids are nullable.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Reports
{
    public class DoorByCardTypeModel : ModelBase
    {
        public int? CardTypeId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string CardTypeDescription
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int? DoorId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string DoorDescription
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int? CardAccessGroupId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// This spelling differs from CardAccessGroupeDescription in CardByCardTypeModel, so code
        /// that maps both kinds of row by name must handle each spelling.
        /// </summary>
        public string CardAccessGroupDescription
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// GatewaySite is a plain string rather than an id, and it is the only field here with no
        /// id partner.
        /// </summary>
        public string GatewaySite
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
