using Indeed;
using Indeed.Services;
using Renvenor.Sollevio.Business.Models;
using Renvenor.Sollevio.Entities;
using Renvenor.Sollevio.Entities.Public;
using Renvenor.Sollevio.Framework.Interfaces.Commands;
using Renvenor.Sollevio.Framework.Services;
using Renvenor.Sollevio.ViewModels.Configuration;
using Renvenor.Sollevio.ViewModels.Configuration.Holidays;
using Renvenor.Sollevio.ViewModels.Enums;
using Renvenor.Sollevio.ViewModels.Terminal;

namespace Renvenor.Sollevio.ViewModels.Commands.Holidays
{    
    /// <summary>
    /// Add Holiday model command
    /// </summary>
    internal class AddHolidayModelCommand : IAsyncModelCommand<HolidaysViewModel, Framework.WindowResultArgs>
    {
        #region Public Methods

        /// <summary>
        /// Apply command logic
        /// </summary>
        /// <param name="model">Holiday model</param>
        public IAsyncData<Framework.WindowResultArgs> Apply(HolidaysViewModel model)
        {
            // Prepare model for set dialog window
            HolidayInfo holidayInfo = new HolidayInfo(new HolidayDTO());
            // Start set new dialog window
            return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                .ShowDialogWindow(WindowType.HolidayActions, new HolidayActionsWindowViewModel(holidayInfo, ChildWindowMode.Add)
                {
                    HelpKey = @"AddHolidayWindow"
                }, model.Owner);
        }

        #endregion
    }
}
