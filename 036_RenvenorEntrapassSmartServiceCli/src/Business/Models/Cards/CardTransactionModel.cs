/*
 * Carries one card transaction as three strings: event card, description and date. It builds on
 * DataComponentModel rather than ModelBase, and TransactionDate must be parsed before it can be
 * used as a date.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards
{
    public class CardTransactionModel : DataComponentModel
    {
        public string EventCard { get => GetProperty<string>(); set => SetProperty(value); }

        public string Description { get => GetProperty<string>(); set => SetProperty(value); }

        public string TransactionDate { get => GetProperty<string>(); set => SetProperty(value); }
    }
}
