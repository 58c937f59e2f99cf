/*
 * Closes the add-map window after the server replies, passing it the new map's id.
 */
using System.Globalization;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Operation.Maps;

namespace Renvenor.Entrapass.ViewModels.Commands.Maps
{
    internal class HandleAddMapResponseCommand : BaseResponseModelCommand<IRestResponse, MapWindowViewModel>
    {
        internal HandleAddMapResponseCommand(IRestResponse restResponse) : base(restResponse)
        {
        }

        public override void Apply(MapWindowViewModel model)
        {
            // "0" is passed when the response does not carry an int value, for example an error
            // response; otherwise the returned id is formatted invariantly.
            var id = "0";
            var response = Response as ValueRestResponse<int>;
            if(response!=null)
                id = response.Value.ToString(CultureInfo.InvariantCulture);
            model.IsBusy = false;
            model.ConfirmAndCloseCommand.Execute(id);
        }
    }

}
