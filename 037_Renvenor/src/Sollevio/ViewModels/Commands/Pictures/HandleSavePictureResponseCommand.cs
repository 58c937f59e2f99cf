using Renvenor.Sollevio.Framework;
using Renvenor.Sollevio.Framework.Rest;
using Renvenor.Sollevio.ViewModels.Commands.Component;
using Renvenor.Sollevio.ViewModels.Operation.Cards;
using System.Windows.Controls;

namespace Renvenor.Sollevio.ViewModels.Commands.Pictures
{    
    internal class HandleSavePictureResponseCommand : BaseResponseModelCommand<IRestResponse, ChangePictureViewModel>
    {
        internal HandleSavePictureResponseCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }

        /// <summary>
        /// Does nothing with the save reply; the picture model is left unchanged whatever the
        /// result.
        /// </summary>
        public override void Apply(ChangePictureViewModel model)
        {

        }
    }
}
