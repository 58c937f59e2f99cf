using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.Web.Business.Models;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder.CsvModel
{
    /// <summary>
    /// One card holder row of the import/export CSV file (CsvCardModelMap): the card model and the
    /// file's own columns (transaction code, session, state, picture name), with the import
    /// wizard's status for the row.
    /// </summary>
    public class CsvCardModel : ModelBase
    {
        public CsvCardModel()
            : this(new CardModel())
        {
        }

        public CsvCardModel(CardModel model)
        {
            Model = model;
        }

        public CardModel Model { get; set; }

        /// <summary>"+" adds or updates the card holder, "-" deletes it.</summary>
        public string TransactionCode { get; set; }

        public string Session { get; set; }

        public string State { get; set; }

        /// <summary>File name of the card holder's picture, matched against the photos chosen in the wizard.</summary>
        public string UserPicture { get; set; }

        /// <summary>The picture is saved with the card holder unless the photo was removed from the import.</summary>
        public bool SavePicture { get; set; } = true;

        public string Status { get; set; }

        public NWidget StatusWidget { get; set; }
    }
}
