/*
 * Describes one card information field: its string id, label, primary and secondary names, type
 * and whether it is mandatory.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards
{
    /// <summary>
    /// The label of one card information field (1 to 50).
    /// </summary>
    public class CardInfoLabelModel : ModelBase
    {
        /// <summary>
        /// CardInfoId is a string, matching AllCardInfoModel.CardInfoId.
        /// </summary>
        public string CardInfoId { get => GetProperty<string>(); set => SetProperty(value); }

        public string Label { get => GetProperty<string>(); set => SetProperty(value); }

        public string PrimaryName { get => GetProperty<string>(); set => SetProperty(value); }

        public string SecondaryName { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// CardInfoType and Mandatory are nullable, so null is distinct from a set type or an
        /// explicit false.
        /// </summary>
        public CardInfoTypes? CardInfoType { get => GetProperty<CardInfoTypes?>(); set => SetProperty(value); }

        public bool? Mandatory { get => GetProperty<bool?>(); set => SetProperty(value); }
    }
}
