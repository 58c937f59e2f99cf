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
using Renvenor.Sollevio.ViewModels.Configuration.LockEditors;
using Renvenor.Sollevio.ViewModels.Dialog;
using Renvenor.Sollevio.ViewModels.Enums;


namespace Renvenor.Sollevio.ViewModels.Commands.ObjectDescriptions
{    
    internal class HandleLoadHolidayObjectDescriptionResponseCommand : BaseResponseModelCommand<ObjectDescriptionsDTO, Configuration.Holidays.HolidayActionsWindowViewModel>
    {
        internal HandleLoadHolidayObjectDescriptionResponseCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }

        /// <summary>
        /// Error and exception replies are handled first and stop there, so the model is changed
        /// only by a normal reply.
        /// </summary>
        public override void Apply(Configuration.Holidays.HolidayActionsWindowViewModel model)
        {
            // Both handlers are empty, so a failed load leaves whatever descriptions the holiday
            // window already held.
            if (IsStandardError)    HandleError();
            else if (IsExceptionResponse) HandleException();            
            else                    HandleResponse(model);
        }

        private void HandleException()
        {
        }

        private void HandleError()
        {
        }
        
        /// <summary>
        /// A null Response also leaves the holiday window's descriptions as they were.
        /// </summary>
        private void HandleResponse(Configuration.Holidays.HolidayActionsWindowViewModel model)
        {            
            if (Response != null)
            {
                // Both names come from the same reply, so they are assigned as a pair.
                model.DescriptionPrimaryName = Response.PrimaryName;
                model.DescriptionSecondaryName = Response.SecondaryName;
            }
        }
    }
}
