/*
 * Backs the tenant detail screen, where a tenant is created or edited. InitializeAsync first fills
 * the profile and language option lists and the sorted schedule list. It then either fetches the
 * tenant or builds a new one with defaults, and turns the tenant's stored values into selected
 * indexes for those lists. Each index setter writes the chosen item back into Tenant, so Tenant
 * and the lists must be loaded before any index is set. Two link-card holders read and write the
 * card fields through proxy properties, and SaveTenantAsync sends the same Tenant object to the
 * service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants;
using Renvenor.Entrapass.Web.Collections.Generic;
using Renvenor.Entrapass.Web.UI.Controls.LinkCardHolder;
using Renvenor.Entrapass.Web.UI.Helpers;

namespace Renvenor.Entrapass.Web.UI.Configuration.Tenant
{
    public class TenantDetailViewModel : ViewModelBase
    {
        #region Public Properties

        public TenantModel Tenant
        {
            get => GetProperty<TenantModel>();
            set => SetProperty(value);
        }

        public AccessExtendedRights RightsNeededToSave
        {
            set
            {
                SetProperty(value);
                // HasFlag is true only when the operator's TenantListRight holds every bit of
                // value, so each new requirement recomputes SaveEnabled.
                SaveEnabled = ApplicationContext.SmartService.Operator.TenantListRight.HasFlag(value);
            }
        }

        public bool SaveEnabled
        {
            get => GetProperty<bool>();
            private set => SetProperty(value);
        }

        public LinkCardHolderViewModel<TenantDetailViewModel, string, int?> IntegrationCardViewModel
        {
            get => GetProperty<LinkCardHolderViewModel<TenantDetailViewModel, string, int?>>();
            private set => SetProperty(value);
        }

        public LinkCardHolderViewModel<TenantDetailViewModel, string, int?> InterfaceCardViewModel
        {
            get => GetProperty<LinkCardHolderViewModel<TenantDetailViewModel, string, int?>>();
            private set => SetProperty(value);
        }

        /// <summary>
        /// Card number and id properties pass through to Tenant for the link-card holders: while
        /// Tenant is null the getters return empty string or null and the setters do nothing.
        /// </summary>
        public string IntegrationCardNumber
        {
            get => Tenant?.IntegrationCardNumber ?? string.Empty;
            set
            {
                if (Tenant != null)
                    Tenant.IntegrationCardNumber = value;
            }
        }

        public string InterfaceCardNumber
        {
            get => Tenant?.InterfaceCardNumber ?? string.Empty;
            set
            {
                if (Tenant != null)
                    Tenant.InterfaceCardNumber = value;
            }
        }

        public int? IntegrationCardId
        {
            get => Tenant?.IntegrationCard;
            set
            {
                if (Tenant != null)
                    Tenant.IntegrationCard = value;
            }
        }

        public int? InterfaceCardId
        {
            get => Tenant?.InterfaceCard;
            set
            {
                if (Tenant != null)
                    Tenant.InterfaceCard = value;
            }
        }

        public int AccessScheduleSelectedIndex
        {
            get => GetProperty<int>();
            set
            {
                SetProperty(value);
                // The index is a position in Schedules, so it must be below Schedules.Count; -1
                // means no selection and stores schedule id 0. Tenant must already be set.
                if (value > -1) Tenant.TenantScheduleId = Schedules[value].Id;
                else Tenant.TenantScheduleId = 0;
            }
        }

        public int SecondAccessScheduleSelectedIndex
        {
            get => GetProperty<int>();
            set
            {
                SetProperty(value);
                if (value > -1) Tenant.SecondPhoneSchedule = Schedules[value].Id;
                else Tenant.SecondPhoneSchedule = 0;
            }
        }

        public int DoNotDisturbSelectedIndex
        {
            get => GetProperty<int>();
            set
            {
                SetProperty(value);
                if (value > -1) Tenant.DoNotDisturbSchedule = Schedules[value].Id;
                else Tenant.DoNotDisturbSchedule = 0;
            }
        }

        public int AdministrationLevelSelectedIndex
        {
            get => GetProperty<int>();
            set
            {
                SetProperty(value);

                // GetItem takes the profile at that position in the ordered dictionary, so indexes
                // follow the order built in LoadEnums.
                if (value > -1)
                    Tenant.TenantProfile = TenantProfiles.GetItem(value).Key;
                else
                    Tenant.TenantProfile = null;
            }
        }

        public int TenantLanguageSelectedIndex
        {
            get => GetProperty<int>();
            set
            {
                SetProperty(value);
                if (value > -1)
                    Tenant.TenantLanguage = ((int)TenantLanguages.GetItem(value).Key).ToString();
                else
                    Tenant.TenantLanguage = null;
            }
        }

        public bool? EnableTenant
        {
            // Inverts TenantState, and null passes through unchanged: a TenantState of true shows
            // as false here, and setting true stores false.
            get => Tenant.TenantState == null ? null : !Tenant.TenantState;
            set
            {
                SetProperty(value);
                Tenant.TenantState = value == null ? null : !value;
            }
        }

        public bool? ShowTenant
        {
            // Same inversion as EnableTenant, applied to HideTenant.
            get => Tenant.HideTenant == null ? null : !Tenant.HideTenant;
            set
            {
                SetProperty(value);
                Tenant.HideTenant = value == null ? null : !value;
            }
        }

        public DateTime? EndDate
        {
            get => Tenant.EndDate;
            set
            {
                SetProperty(value);
                Tenant.EndDate = value;
                // UseEndDate follows whether a date is present, so clearing the date also turns
                // the flag off.
                Tenant.UseEndDate = value != null;
            }
        }

        #endregion Public Properties

        #region Public Structures and Enums 

        /// <summary>
        /// These lists are filled by LoadEnums and LoadReferencesAsync during InitializeAsync, and
        /// the selected-index properties index into them.
        /// </summary>
        public OrderedDictionary<TenantProfiles, string> TenantProfiles { get; private set; }
        public OrderedDictionary<TenantLanguages, string> TenantLanguages { get; private set; }
        public IList<ScheduleFieldModel> Schedules { get; private set; }

        #endregion Public Structures and Enums

        public async Task InitializeAsync(int? tenantId, CancellationToken cancellationToken, short? wiegandDisplayFormat, int? tenantGroupId = null)
        {
            // The lists load before the tenant because the index lookups below search them.
            LoadEnums();
            await LoadReferencesAsync(cancellationToken);

            if (tenantId != null)
                await LoadTenantAsync((int)tenantId, cancellationToken);
            else
            {
                Tenant = new TenantModel
                {
                    TenantState = false,
                    HideTenant = false,
                    TenantGroupId = tenantGroupId,
                    StartDate = DateTime.Now,
                    TenantProfile = Renvenor.Entrapass.SmartService.Client.Business.Models.TenantProfiles.Standard,
                    TenantLanguage = Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants.TenantLanguages.English.ToString("D")
                };

                // Picks the first schedule, in description order, whose AllValid is true, falling
                // back to the first schedule. With an empty list the id becomes null.
                Tenant.TenantScheduleId =
                    Schedules.FirstOrDefault(s => s.AllValid.GetValueOrDefault())?.Id
                    ?? Schedules.FirstOrDefault()?.Id;
            }

            // When no schedule matches, FirstOrDefault gives null, IndexOf gives -1, and the
            // setter then writes id 0. For example, a tenant with a null TenantScheduleId ends up
            // with 0.
            AccessScheduleSelectedIndex = Schedules.IndexOf(Schedules.FirstOrDefault(s => s.Id == Tenant.TenantScheduleId));
            SecondAccessScheduleSelectedIndex = Schedules.IndexOf(Schedules.FirstOrDefault(s => s.Id == Tenant.SecondPhoneSchedule));
            // A null profile is treated as Standard.
            var profileIndex = TenantProfiles.IndexOf(Tenant.TenantProfile ?? Renvenor.Entrapass.SmartService.Client.Business.Models.TenantProfiles.Standard);
            // A profile left out of the list (the field technician) shows no selection and is kept,
            // since the setter would store null for -1.
            if (profileIndex > -1)
                AdministrationLevelSelectedIndex = profileIndex;
            else
                SetProperty(profileIndex, nameof(AdministrationLevelSelectedIndex));
            int langIndex;
            // If the stored language is missing or not numeric, TryParse leaves langIndex at 0,
            // and 0 is then cast to the enum and looked up. If no entry matches, the index is -1
            // and the setter stores null.
            int.TryParse(Tenant.TenantLanguage, out langIndex);
            TenantLanguageSelectedIndex = TenantLanguages.IndexOf((TenantLanguages)langIndex);
            // The do-not-disturb schedule uses the same lookup as above, so an unmatched id
            // becomes 0.
            DoNotDisturbSelectedIndex = Schedules.IndexOf(Schedules.FirstOrDefault(s => s.Id == Tenant.DoNotDisturbSchedule));

            // The holder gets this view model plus lambdas that pick the number and id properties
            // to bind. The last argument is true only when the tenant already has a card id above
            // 0, so a null or 0 id counts as unlinked.
            IntegrationCardViewModel = new LinkCardHolderViewModel<TenantDetailViewModel, string, int?>(
                this,
                m => m.IntegrationCardNumber,
                m => m.IntegrationCardId,
                wiegandDisplayFormat,
                Tenant.IntegrationCard > 0
            );

            // The interface card uses the same setup as the integration card, bound to its own
            // pair of properties.
            InterfaceCardViewModel = new LinkCardHolderViewModel<TenantDetailViewModel, string, int?>(
                this,
                m => m.InterfaceCardNumber,
                m => m.InterfaceCardId,
                wiegandDisplayFormat,
                Tenant.InterfaceCard > 0
            );
        }

        public async Task<bool> SaveTenantAsync(CancellationToken cancellationToken)
        {
            // An Id of 0 marks a tenant not yet stored, so it is added. Any other Id is updated.
            if (Tenant.Id == 0)
                return await ApplicationContext.TenantService.AddAsync(Tenant, cancellationToken);

            return await ApplicationContext.TenantService.UpdateAsync(Tenant, cancellationToken);
        }

        #region Private Methods

        private async Task LoadTenantAsync(int tenantId, CancellationToken cancellationToken)
        {
            // Replaces Tenant with the service result, and the index lookups in InitializeAsync
            // then read from this object.
            Tenant = await ApplicationContext.TenantService.GetAsync(tenantId, cancellationToken);
        }

        private void LoadEnums()
        {
            // The enum becomes an ordered dictionary whose positions are the indexes used by
            // AdministrationLevelSelectedIndex.
            TenantProfiles = EnumHelper.ToOrderedDictionary<Renvenor.Entrapass.SmartService.Client.Business.Models.TenantProfiles>();
            // FieldTechnician does not work if proper module (aiphone, intercom) is not enabled
            TenantProfiles.Remove(Renvenor.Entrapass.SmartService.Client.Business.Models.TenantProfiles.FieldTechnician);
            // The language list is built the same way and gives the positions used by
            // TenantLanguageSelectedIndex.
            TenantLanguages = EnumHelper.ToOrderedDictionary<Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants.TenantLanguages>();
        }

        private async Task LoadReferencesAsync(CancellationToken cancellationToken)
        {
            // Requests schedules with owner id 0, not limited to groups, including the Description
            // extra field, which the sort below needs.
            var loadSchedulesTask =
                ApplicationContext.ScheduleService.GetListOwnerAsync(ownerId: 0, groupOnly: false, types: ScheduleExtraFieldType.Description, cancellationToken: cancellationToken);
            // Sorting by Description fixes the positions that every schedule index refers to, so
            // the list must not be reordered after the indexes are set.
            Schedules = (await loadSchedulesTask)
                .OrderBy(x => x.Description)
                .ToList();
        }

        #endregion PrivateMethods
    }
}
