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
    internal class HandleLoadScheduleObjectDescriptionResponseCommand : BaseResponseModelCommand<ObjectDescriptionsDTO, Configuration.Schedule.ScheduleWindowViewModel>
    {
        internal HandleLoadScheduleObjectDescriptionResponseCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }
        
        /// <summary>
        /// Same routing as the holiday handler: the schedule window is changed only by a reply that
        /// is neither a standard error nor an exception.
        /// </summary>
        public override void Apply(Configuration.Schedule.ScheduleWindowViewModel model)
        {
            // HandleError and HandleException do nothing, so a failed request keeps the schedule
            // window's current descriptions.
            if (IsStandardError)    HandleError();
            else if(IsExceptionResponse) HandleException();            
            else                    HandleResponse(model);
        }

        private void HandleException()
        {
        }

        private void HandleError()
        {
        }

        private void HandleResponse(Configuration.Schedule.ScheduleWindowViewModel model)
        {
            // A null Response on a normal reply also leaves the descriptions unchanged.
            if (Response != null)
            {
                model.DescriptionPrimaryName = Response.PrimaryName;
                model.DescriptionSecondaryName = Response.SecondaryName;
            }
        }
    }
}
