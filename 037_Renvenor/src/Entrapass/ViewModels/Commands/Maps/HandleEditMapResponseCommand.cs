/*
 * Closes the map window with the edited graphic's id once the server accepts an edit.
 */
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Operation.Maps;

namespace Renvenor.Entrapass.ViewModels.Commands.Maps
{
    internal class HandleEditMapResponseCommand : BaseResponseModelCommand<IRestResponse, MapWindowViewModel>
    {
        internal HandleEditMapResponseCommand(IRestResponse restResponse) : base(restResponse)
        {
        }

        public override void Apply(MapWindowViewModel model)
        {
            // On a standard error or an exception response the window stays open and the confirm
            // command is not run.
            if (IsStandardError || IsExceptionResponse)
                return;

            model.ConfirmAndCloseCommand.Execute(model.Map.Graphic.GraphicID);
        }
    }

}
