using Renvenor.Sollevio.Configuration;
using Renvenor.Sollevio.Configuration.Resources;
using Renvenor.Sollevio.Entities;
using Renvenor.Sollevio.Entities.Public;
using Renvenor.Sollevio.Exceptions.Public.UserExceptions;
using Renvenor.Sollevio.Framework;
using Renvenor.Sollevio.Framework.Navigation;
using Renvenor.Sollevio.Framework.Navigation.Segments;
using Renvenor.Sollevio.Framework.Rest;
using Renvenor.Sollevio.Utilities;
using Renvenor.Sollevio.ViewModels.Commands.DialogWindows;
using Renvenor.Sollevio.ViewModels.Commands.PageNavigation;
using Renvenor.Sollevio.ViewModels.Configuration;
using Renvenor.Sollevio.ViewModels.Configuration.LockEditors;
using Renvenor.Sollevio.ViewModels.Dialog;
using Renvenor.Sollevio.ViewModels.Enums;


namespace Renvenor.Sollevio.ViewModels.Commands.ObjectDescriptions
{    
    internal class HandleLoadAccessLevelObjectDescriptionResponseCommand : BaseResponseModelCommand<ObjectDescriptionsDTO, Configuration.AccessLevel.AccessLevelDetailsViewModel>
    {
        internal HandleLoadAccessLevelObjectDescriptionResponseCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }
        
        /// <summary>
        /// Copies both description names onto the access level details; a null response leaves the
        /// model's existing names untouched. This handler checks neither IsStandardError nor
        /// IsExceptionResponse, so it relies only on Response being null.
        /// </summary>
        public override void Apply(Configuration.AccessLevel.AccessLevelDetailsViewModel model)
        {            
            if (Response != null)
            {
                // Primary and secondary names are always set together, so the model never shows a
                // mix of old and new values.
                model.DescriptionPrimaryName   = Response.PrimaryName;
                model.DescriptionSecondaryName = Response.SecondaryName;
            }
        }
    }
}
