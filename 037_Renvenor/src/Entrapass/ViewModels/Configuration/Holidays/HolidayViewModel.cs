using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.ViewModels.Configuration.Holidays
{
    /// <summary>
    /// A row of the holiday list; the holiday itself is loaded when the row is selected.
    /// </summary>
    public class HolidayViewModel : ViewModelBase
    {
        public HolidayViewModel(HolidayDataRowInfo holidayDataRow)
        {
            HolidayDataRow = holidayDataRow;
        }

        public HolidayDataRowInfo HolidayDataRow
        {
            get { return GetValue(() => HolidayDataRow); }
            private set { SetValue(() => HolidayDataRow, value); }
        }

        public HolidayInfo Holiday
        {
            get { return GetValue(() => Holiday); }
            set { SetValue(() => Holiday, value); }
        }
    }
}
