/*
 * Pairs a card information id with its text, both plain strings stored through ModelBase.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards
{
    public class AllCardInfoModel : ModelBase
    {
        public string CardInfoId { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo { get => GetProperty<string>(); set => SetProperty(value); }
    }
}
