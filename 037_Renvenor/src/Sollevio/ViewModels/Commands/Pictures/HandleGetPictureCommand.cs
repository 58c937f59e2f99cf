using System.IO;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Operation.Cards;
using Telerik.Windows.Media.Imaging;
using System.Windows;

namespace Renvenor.Entrapass.ViewModels.Commands.Pictures
{
    /// <summary>
    /// Command to handle the picture response
    /// </summary>
    internal class HandleGetPictureCommand : BaseResponseModelCommand<IValueRestResponse<MemoryStream>, ChangePictureViewModel>
    {
        internal HandleGetPictureCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }        

        public override void Apply(ChangePictureViewModel model)
        {
            // On a standard error or an exception response Stream, TelerikImage and CaptureEnabled
            // all keep their current values.
            if (IsStandardError || IsExceptionResponse || Response == null) return;

            // Response has been checked for null above, so it can be dereferenced here.
            model.Stream = Response.Value;

            // The same MemoryStream object is handed to both Stream and the RadBitmap.
            model.TelerikImage = new RadBitmap(Response?.Value);
            // Capture is turned on only after a picture has loaded without a standard error.
            model.CaptureEnabled = true;
        }
    }
}
