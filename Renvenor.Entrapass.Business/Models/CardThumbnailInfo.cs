using System.IO;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A card holder's picture as shown small beside the card.
    /// </summary>
    public class CardThumbnailInfo
    {
        public CardThumbnailInfo(MemoryStream stream)
        {
            Stream = stream;
        }

        public MemoryStream Stream { get; private set; }

        /// <summary>
        /// The card whose holder it shows, for a thumbnail kept in the client's cache.
        /// </summary>
        public string CardId { get; set; }
    }
}
