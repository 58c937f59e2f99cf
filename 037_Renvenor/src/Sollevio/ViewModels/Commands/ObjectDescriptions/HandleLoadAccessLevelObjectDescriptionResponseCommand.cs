/*
 * Copies the primary and secondary description names from an object-descriptions response onto the
 * access level details view model. Unlike the holiday and schedule handlers, it does not test for
 * error or exception status first. Only a null Response leaves both names unchanged.
 */
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;


namespace Renvenor.Entrapass.ViewModels.Commands.ObjectDescriptions
{    
    internal class HandleLoadAccessLevelObjectDescriptionResponseCommand : BaseResponseModelCommand<ObjectDescriptionsDTO, Configuration.AccessLevel.AccessLevelDetailsViewModel>
    {
        internal HandleLoadAccessLevelObjectDescriptionResponseCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }
        
        public override void Apply(Configuration.AccessLevel.AccessLevelDetailsViewModel model)
        {            
            if (Response != null)
            {
                // Both names are assigned together, so a response missing one of them clears only
                // that one.
                model.DescriptionPrimaryName   = Response.PrimaryName;
                model.DescriptionSecondaryName = Response.SecondaryName;
            }
        }
    }
}
