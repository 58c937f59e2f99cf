/*
 * Once a view delete request has a response, calls GetListOfLightVideoViews on the model, so the
 * list is fetched again rather than edited locally. The response content is not inspected.
 */
using Indeed;
using Indeed.Services;
using Indeed.Utils;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Operation.Video;

namespace Renvenor.Entrapass.ViewModels.Commands.Video
{
    internal class HandleDeleteViewResponseCommand : BaseResponseModelCommand<IRestResponse, VideosViewsViewModel>
    {
        internal HandleDeleteViewResponseCommand(IRestResponse restResponse) : base(restResponse) { }

        public override void Apply(VideosViewsViewModel model)
        {
            model.GetListOfLightVideoViews();
        }
    }
}
