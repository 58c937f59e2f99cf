using System.IO;
using Renvenor.Sollevio.Framework;
using Renvenor.Sollevio.Framework.Rest;
using Renvenor.Sollevio.ViewModels.Commands.Component;
using Renvenor.Sollevio.ViewModels.Operation.Cards;

namespace Renvenor.Sollevio.ViewModels.Commands.Pictures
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
            // On a standard error the current Stream stays in place.
            if (IsStandardError) return;

            // A null Response sets Stream to null.
            model.Stream = Response;
        }
    }
}
