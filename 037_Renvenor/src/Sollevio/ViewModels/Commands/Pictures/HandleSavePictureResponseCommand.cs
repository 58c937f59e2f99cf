/*
 * Receives the server's reply to saving a picture.
 */
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Operation.Cards;
using System.Windows.Controls;

namespace Renvenor.Entrapass.ViewModels.Commands.Pictures
{    
    internal class HandleSavePictureResponseCommand : BaseResponseModelCommand<IRestResponse, ChangePictureViewModel>
    {
        internal HandleSavePictureResponseCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }

        /// <summary>
        /// Apply leaves the change-picture view model unchanged, whatever the response status.
        /// </summary>
        public override void Apply(ChangePictureViewModel model)
        {

        }
    }
}
