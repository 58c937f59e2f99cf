/*
 * Holds one tenant's settings on top of DataComponentModel: group and position, code and card
 * numbers, schedules with their allow-extended switches, validity dates, phone numbers, language,
 * profile and display options. Nearly all values are nullable and stored through inherited
 * GetProperty and SetProperty calls with no checks between them. Only the IntegrationCard and
 * InterfaceCard setters do more: each also sets its Wiegand flag, so those flags track the last
 * card value assigned.
 */
using System;
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants
{
    public class TenantModel : DataComponentModel
    {
        #region Properties
        public int? TenantGroupId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public string TenantName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

		public string TenantCode
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

		public int? TenantPosition
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? TenantScheduleId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public bool? TenantScheduleAllowExtended
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

		public string Nip
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

		/// <summary>
		/// The card number strings are separate from the int? IntegrationCard and InterfaceCard
		/// values below, and setting one never changes the other.
		/// </summary>
		public string InterfaceCardNumber
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

		public string IntegrationCardNumber
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

		public int? IntegrationCard
        {
            get => GetProperty<int?>();
            set
            {
                // The card value is stored before the flag is set. The lifted comparison treats
                // null as not above zero, so 5 makes WiegandIntegration true, while 0, a negative
                // value or null make it false.
                SetProperty(value);
                WiegandIntegration = value > 0;
            }
        }

		public int? InterfaceCard
        {
            get => GetProperty<int?>();
            set
            {
                SetProperty(value);
                // The interface card follows the same rule: InterfaceCard = 12 sets
                // WiegandInterface true, and InterfaceCard = null sets it false.
                WiegandInterface = value > 0;
            }
        }

		public DateTime? StartDate
        {
            get => GetProperty<DateTime?>();
            set => SetProperty(value);
        }

		/// <summary>
		/// UseEndDate and EndDate are stored independently. Turning UseEndDate off does not clear
		/// EndDate, and StartDate is not compared with either.
		/// </summary>
		public bool? UseEndDate
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

		public DateTime? EndDate
        {
            get => GetProperty<DateTime?>();
            set => SetProperty(value);
        }

		public string FirstPhoneNumber
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

		public string SecondPhoneNumber
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

		public string TenantLanguage
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

		public TenantProfiles? TenantProfile
        {
            get => GetProperty<TenantProfiles?>();
            set => SetProperty(value);
        }

		public bool? TenantState
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

		public bool? Trace
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

		public bool? ExtendedAccessDelay
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

		public bool? ExtendedRing
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

		public bool? HideTenant
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

		/// <summary>
		/// The do-not-disturb and second-phone schedule ids each come with their own allow-extended
		/// switch, and none of these settings are checked against TenantScheduleId.
		/// </summary>
		public int? DoNotDisturbSchedule
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public bool? DndScheduleAllowExtended
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

		public bool? DoNotDisturbHideTenant
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

		public int? SecondPhoneSchedule
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public bool? SecondPhoneScheduleAllowExtended
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

		public string SecondPhoneOnSchedule
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public bool? SortListPriority
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The two Wiegand flags are also plain stored properties, so a direct assignment replaces
        /// what the card setters wrote until the next card assignment.
        /// </summary>
        public bool WiegandIntegration
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool WiegandInterface
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }
        #endregion
	}
}
