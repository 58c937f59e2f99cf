/*
 * Keeps one nullable HolidayRange per row and exposes it as five booleans meant for radio-style
 * check boxes. Each boolean reads true only for its own value. Setting one to true writes that
 * value, which re-raises change notices for all five.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.Web.UI.Configuration.Holiday
{
    /// <summary>
    /// One row of the holiday editor's table: the system or a site, and the holiday type (none, 1 to 4)
    /// the holiday has there. Checking a type unchecks the others.
    /// </summary>
    public class HolidayItemViewModel : ViewModelBase
    {
        public HolidayItemViewModel(int id, string description, IconType iconType, HolidayRangeType? holidayRange)
        {
            Id = id;
            Description = description;
            IconType = iconType;
            HolidayRange = holidayRange;
        }

        /// <summary>
        /// The data root's id, or 0 for the System row.
        /// </summary>
        public int Id { get; }

        public string Description { get; }

        public IconType IconType { get; }

        public HolidayRangeType? HolidayRange
        {
            get => GetProperty<HolidayRangeType?>();
            set
            {
                // All five booleans are notified on every change, since any of them may have
                // flipped.
                SetProperty(value);
                OnPropertyChanged(nameof(NoneChecked));
                OnPropertyChanged(nameof(Holiday1Checked));
                OnPropertyChanged(nameof(Holiday2Checked));
                OnPropertyChanged(nameof(Holiday3Checked));
                OnPropertyChanged(nameof(Holiday4Checked));
            }
        }

        public bool NoneChecked
        {
            get => HolidayRange == null;
            // Setting false is ignored: a choice is cleared only by checking another one, so
            // exactly one box always reads true.
            set { if (value) HolidayRange = null; }
        }

        public bool Holiday1Checked
        {
            get => HolidayRange == HolidayRangeType.HolidayType1;
            set { if (value) HolidayRange = HolidayRangeType.HolidayType1; }
        }

        public bool Holiday2Checked
        {
            get => HolidayRange == HolidayRangeType.HolidayType2;
            set { if (value) HolidayRange = HolidayRangeType.HolidayType2; }
        }

        public bool Holiday3Checked
        {
            get => HolidayRange == HolidayRangeType.HolidayType3;
            set { if (value) HolidayRange = HolidayRangeType.HolidayType3; }
        }

        public bool Holiday4Checked
        {
            get => HolidayRange == HolidayRangeType.HolidayType4;
            set { if (value) HolidayRange = HolidayRangeType.HolidayType4; }
        }
    }
}
