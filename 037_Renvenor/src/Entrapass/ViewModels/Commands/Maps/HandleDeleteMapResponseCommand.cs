/*
 * Reloads the map list after a delete request replies, whether or not the delete succeeded.
 */
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Operation.Maps;


namespace Renvenor.Entrapass.ViewModels.Commands.Maps
{
    internal class HandleDeleteMapResponseCommand : BaseResponseModelCommand<IRestResponse, MapsViewModel>
    {
        internal HandleDeleteMapResponseCommand(IRestResponse restResponse) : base(restResponse)
        {
        }

        public override void Apply(MapsViewModel model)
        {
            
            model.GetListOfMaps();
        }
    }

}
