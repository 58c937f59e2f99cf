using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// One event of a card's history as the card details list it.
    /// </summary>
    public class CardTransactionInfo
    {
        public CardTransactionInfo(CardTransactionDTO dto)
        {
            Description = dto.Description;
            TransactionDate = dto.TransactionDate;
        }

        public string Description { get; private set; }

        public string TransactionDate { get; private set; }
    }
}
