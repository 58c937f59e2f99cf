/*
 * Stores the thumbnail stream returned by the server on the change-picture view model.
 */
using System.IO;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Operation.Cards;

namespace Renvenor.Entrapass.ViewModels.Commands.Pictures
{
    /// <summary>
    /// Command to handle the thumbnail picture response
    /// </summary>
    internal class HandleGetThumbnailPictureCommand : BaseResponseModelCommand<MemoryStream, ChangePictureViewModel>
    {
        internal HandleGetThumbnailPictureCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }        

        public override void Apply(ChangePictureViewModel model)
        {
            // Only a standard error keeps the current stream. Any other response, including a null
            // one, replaces it.
            if (IsStandardError) return;

            model.Stream = Response;
        }
    }
}
