using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.ViewModels.Configuration.Holidays;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.Framework.Services;

namespace Renvenor.Entrapass.ViewModels.Commands.Holidays
{    
    /// <summary>
    /// Delete Holiday confirmation command
    /// </summary>
    internal class DeleteHolidayConfirmationCommand : IAsyncModelCommand<HolidaysViewModel, Framework.WindowResultArgs>
    {
        #region Public Methods    
        /// <summary>
        /// Apply command logic
        /// </summary>
        /// <param name="model">Holiday model</param>
        public IAsyncData<Framework.WindowResultArgs> Apply(HolidaysViewModel model)
        {
            // Start set new dialog window
            return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                .ShowDialogWindow(WindowType.DialogWindow, new DialogWindowViewModel(DialogWindowMode.Warning, localisationKey: "DeleteHolidayWindow")
                {                    
                }, model.Owner);
        }
        #endregion
    }
}
