/*
 * Fetches a cardholder's stored picture from the cardholder service and turns it into an NImage,
 * or returns the small default user icon when no picture bytes come back.
 */
using Nevron.Nov.Graphics;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Helpers
{
    public static class CardHolderPictureHelper
    {
        public static async Task<NImage> GetPictureForCardholder(CardFieldModel model, CancellationToken cancellationToken)
        {
            var image = await ApplicationContext.Current.CardholderService.GetPictureAsync(model.Id.Value, cancellationToken);

            // A null buffer and a reported length of zero both count as no picture, so the empty
            // bytes are never decoded.
            if (image.ImageBuffer == null || image.ImageLength == 0)
            {
                return NImage.FromResource(CResources.RIMG_Various_user_normal_small_png);
            }

            return NImage.FromBytes(image.ImageBuffer);
        }
    }
}
