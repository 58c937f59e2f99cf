using System;
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Holidays
{
    /// <summary>
    /// Defines a holiday model
    /// </summary>
    public class HolidayModel : DataComponentModel
    {
        /// <summary>
        /// Gets or sets the primary name.
        /// </summary>
        public string PrimaryName
        {
            get => GetProperty<string>(nameof(PrimaryName));
            set => SetProperty(value, nameof(PrimaryName));
        }

        /// <summary>
        /// Gets or sets the secondary name.
        /// </summary>
        public string SecondaryName
        {
            get => GetProperty<string>(nameof(SecondaryName));
            set => SetProperty(value, nameof(SecondaryName));
        }

        /// <summary>
        /// Gets or sets the holiday date.
        /// </summary>
        public DateTime? HolidayDate
        {
            get => GetProperty<DateTime?>(nameof(HolidayDate));
            set => SetProperty(value, nameof(HolidayDate));
        }

        /// <summary>
        /// Gets or sets a value indicating whether the holiday must reocurs during the year.
        /// </summary>
        public bool? HolidayRecurring
        {
            get => GetProperty<bool?>(nameof(HolidayRecurring));
            set => SetProperty(value, nameof(HolidayRecurring));
        }

        /// <summary>
        /// Gets or sets a value indicating whether the holiday is part of the system.
        /// </summary>
        public bool? HolidaySystem
        {
            get => GetProperty<bool?>(nameof(HolidaySystem));
            set => SetProperty(value, nameof(HolidaySystem));
        }

        /// <summary>
        /// Gets or sets the holiday system range.
        /// </summary>
        public HolidayRangeType? HolidaySystemRange
        {
            get => GetProperty<HolidayRangeType?>(nameof(HolidaySystemRange));
            set => SetProperty(value, nameof(HolidaySystemRange));
        }

        /// <summary>
        /// Gets or sets the additional holidays associated to the holiday.
        /// </summary>
        public List<HolidayItemModel> HolidayItems
        {
            get => GetProperty<List<HolidayItemModel>>(nameof(HolidayItems));
            set => SetProperty(value, nameof(HolidayItems));
        }
    }
}
