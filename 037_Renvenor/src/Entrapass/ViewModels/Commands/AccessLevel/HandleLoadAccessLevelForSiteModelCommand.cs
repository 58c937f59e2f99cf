/*
 * Handles the reply that lists a site's access levels. A failed, exceptional or item-less reply
 * clears IsBusy and AccessLevelsAreLoading and stops there. A good reply, on the dispatcher, adds
 * a LightComponentOfAccessLevelInfo for each item and then calls
 * SetLightComponentOfAccessLevelToLoaded.
 */
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Configuration.AccessLevel;
using Indeed.Utils;

namespace Renvenor.Entrapass.ViewModels.Commands.AccessLevel
{
    internal class HandleLoadAccessLevelForSiteModelCommand : BaseResponseModelCommand<ArrayOfLightComponentOfAccessLevel, AccessLevelViewModel>
    {
        internal HandleLoadAccessLevelForSiteModelCommand(IRestResponse restResponse) : base(restResponse)
        {
        }
        public override void Apply(AccessLevelViewModel model)
        {
            // A null Items array is treated as a failure, while an empty array passes through and
            // still reaches SetLightComponentOfAccessLevelToLoaded.
            if (this.IsStandardError || this.IsExceptionResponse || this.Response == null || this.Response.Items == null)
            {
                model.IsBusy = false;
                model.AccessLevelsAreLoading = false;
                return;
            }
           
            DispatcherHelper.SafeDispatch(() =>
            {
                foreach (var alcElement in this.Response.Items)
                {
                    model.LightComponentOfAccessLevelList.Add(new Business.Models.LightComponentOfAccessLevelInfo(alcElement));
                }
                model.SetLightComponentOfAccessLevelToLoaded();
            });
            
        }
    }
}
