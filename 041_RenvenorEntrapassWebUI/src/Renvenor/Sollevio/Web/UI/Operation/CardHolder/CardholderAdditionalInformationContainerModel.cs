/*
 * Pairs an additional-information card ID with the widget that displays it; both are set by the
 * constructor and remain writable.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    using Nevron.Nov.UI;

    public class CardholderAdditionalInformationContainerModel
    {
        public CardholderAdditionalInformationContainerModel(int cardinfoID, NWidget cardInfoContent)
        {
            CardInfoID = cardinfoID;
            CardInfoContent = cardInfoContent;
        }

        public int CardInfoID { get; set; }
        public NWidget CardInfoContent { get; set; }
    }
}
