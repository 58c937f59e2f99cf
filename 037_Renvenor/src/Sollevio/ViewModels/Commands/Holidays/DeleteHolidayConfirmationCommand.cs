using Renvenor.Sollevio.Framework.Interfaces.Commands;
using Indeed;
using Indeed.Services;
using Renvenor.Sollevio.ViewModels.Configuration.Holidays;
using Renvenor.Sollevio.ViewModels.Dialog;
using Renvenor.Sollevio.ViewModels.Enums;
using Renvenor.Sollevio.Framework.Services;

namespace Renvenor.Sollevio.ViewModels.Commands.Holidays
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
                .ShowDialogWindow(WindowType.DialogWindow, new DialogWindowViewModel(DialogWindowMode.Warning, resources: "DeleteHolidayWindow")
                {                    
                }, model.Owner);
        }
        #endregion
    }
}
