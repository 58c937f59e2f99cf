using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Holidays;

namespace Renvenor.Entrapass.Web.UI.Configuration.Holiday
{
    /// <summary>
    /// One holiday of the holiday screen's list: hidden while the search text is not in its description.
    /// </summary>
    public class HolidayListItemViewModel : ViewModelBase
    {
        public HolidayListItemViewModel(HolidayFieldModel holiday)
        {
            Holiday = holiday;
            Visibility = ENVisibility.Visible;
        }

        public HolidayFieldModel Holiday { get; }

        public bool IsSelected
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public ENVisibility Visibility
        {
            get => GetProperty<ENVisibility>();
            set => SetProperty(value);
        }
    }
}
