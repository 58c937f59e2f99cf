/*
 * Holds one tenant being edited and the schedule choices offered for it. SetAsync loads the
 * tenant, or keeps the disabled new tenant made by the constructor, normalises its profile and
 * appends schedule combo items. SaveAsync takes its default schedule from those items when none is
 * selected, then chooses between update and add.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants;

namespace Renvenor.Entrapass.Web.UI.Tenant
{
  #region TenantViewModel

  /// <summary>
  /// View model for tenant control
  /// </summary>
  public class TenantViewModel : ViewModelBase
  {
    #region Public Constructors

    public TenantViewModel () : base()
    {
      this.Tenant = new SmartService.Client.Business.Models.Tenants.TenantModel() { TenantProfile = TenantProfiles.Disabled };
    }
    #endregion

    #region Public Properties
    public TenantModel Tenant { get; set; }
    public string QuickActionMessage
    {
      get { return GetProperty<string>("QuickActionMessage"); }
      set { SetProperty<string>(value, "QuickActionMessage"); }
    }

    public List<NComboBoxItem> Schedules { get; set; }
    public NComboBoxItem SelectedSchedule
    {
      get { return GetProperty<NComboBoxItem>("SelectedSchedule"); }
      set { SetProperty<NComboBoxItem>(value, "SelectedSchedule"); }
    }


    #endregion

    #region Public Methods

    public Task<bool> SaveAsync ()
    {
      if (SelectedSchedule == null)
      {
        // With no selection, the first item whose tagged ScheduleFieldModel has AllValid true
        // supplies the schedule; if there is none, the id falls back to 0.
        var defaultSchedule = (Schedules.FirstOrDefault(x => (x.Tag as ScheduleFieldModel).AllValid == true))?.Tag as ScheduleFieldModel;
        this.Tenant.TenantScheduleId = defaultSchedule?.Id;
        if (!this.Tenant.TenantScheduleId.HasValue)
        {
          this.Tenant.TenantScheduleId = 0;
        }
      }
      // An Id above 0 marks a stored tenant to update; a tenant that was never saved keeps its
      // default Id and is added.
      if (this.Tenant.Id > 0)
      {
        return ApplicationContext.Current.TenantService.UpdateAsync(this.Tenant);
      }

      return ApplicationContext.Current.TenantService.AddAsync(this.Tenant);
    }

    public async Task SetAsync (int? tenantId)
    {
      if (tenantId != null)
      {
        var tenant = await this.ApplicationContext.TenantService.GetAsync(tenantId.Value);
        this.Tenant = tenant;
      }
      // A None profile is stored as null; every other profile, Disabled included, is kept as is.
      if (this.Tenant.TenantProfile == TenantProfiles.None)
      {
        this.Tenant.TenantProfile = null;
      }
      var tenantSchedules = await this.ApplicationContext.ScheduleService.GetListOwnerAsync(0, false, ScheduleExtraFieldType.SCHEDULE);
      foreach (var schedule in tenantSchedules)
      {
        // Each item shows the schedule description and keeps the model in Tag, which SaveAsync
        // casts back. Items are appended, so each call adds another full set.
        var comboItem = new NComboBoxItem(schedule.Description) { Tag = schedule };
        Schedules.Add(comboItem);
      }
    }
    #endregion

  }
  #endregion

}
