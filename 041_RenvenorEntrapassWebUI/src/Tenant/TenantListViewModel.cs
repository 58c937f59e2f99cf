/*
 * Loads tenant data for a list screen and turns it into sorted table rows. GroupAsync resolves a
 * group and hands its id to ListAsync. ListAsync fetches the tenants, all schedules and the base
 * group list, takes the ID and PIN lengths of the group named in the options, and builds
 * TenantList from those pieces. GroupListAsync separately fills TenantGroup with full group models
 * in description order. Most properties live in the ViewModelBase property store under their own
 * names.
 */
using System.Linq;

#region Using Directives

using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants;

using Renvenor.Entrapass.Web.UI.Configuration.Tenant;

#endregion

namespace Renvenor.Entrapass.Web.UI.Tenant
{
  #region TenantListViewModel

  /// <summary>
  /// View model for tenant list UI
  /// </summary>
  public class TenantListViewModel : ViewModelBase
  {
    public TenantListViewModel()
    {

      this.TenantGroupId = 0;
      this.TenantGroupDescription = string.Empty;
    }
    #region Public Properties

    public List<TenantFieldModel> Tenants
    {
      get { return GetProperty<List<TenantFieldModel>>("Tenants"); }
      set { SetProperty<List<TenantFieldModel>>(value, "Tenants"); }
    }

    /// <summary>
    /// Plain auto-property outside the property store, set only by ListAsync.
    /// </summary>
    public IEnumerable<ScheduleFieldModel> Schedules { get; private set; }

    public List<TenantGroupModel> TenantGroup
    {
      get { return GetProperty<List<TenantGroupModel>>("TenantGroup"); }
      set { SetProperty<List<TenantGroupModel>>(value, "TenantGroup"); }
    }

    public List<TenantTableItemViewModel> TenantList
    {
      get { return GetProperty<List<TenantTableItemViewModel>>("TenantList"); }
      set
      {
        SetProperty<List<TenantTableItemViewModel>>(value, "TenantList");
      }
    }

    public int TenantGroupId
    {
      get { return GetProperty<int>("TenantGroupId"); }
      set { SetProperty<int>(value, "TenantGroupId"); }
    }

    public int TenantId
    {
      get { return GetProperty<int>("TenantId"); }
      set { SetProperty<int>(value, "TenantId"); }
    }

    public string TenantGroupDescription
    {
      get { return GetProperty<string>("TenantGroupDescription"); }
      set { SetProperty<string>(value, "TenantGroupDescription"); }
    }

    #endregion

    public async Task GroupAsync (int groupId)
    {
      // Cancellation anywhere in the fetch is swallowed, so callers see a normal completion; any
      // properties ListAsync had already assigned keep their new values.
      try
      {
        var group = await ApplicationContext.Current.TenantService.GetGroupAsync(groupId, true);
        var tenantQuery = new TenantOptions{GroupId = group.Id};
        await ListAsync(tenantQuery);
      }
      catch (OperationCanceledException)
      {
      }
    }
    public async Task GroupListAsync(CancellationToken cancellationToken)
    {
      var groups = (await ApplicationContext.Current.TenantService.GetGroupListAsync(TenantGroupFieldType.AllSafe, cancellationToken)).OrderBy(q => q.Description);
      // TenantGroup is replaced by an empty list and then filled in place, with one awaited
      // GetGroupAsync per group, so groups load one at a time in description order.
      TenantGroup = new List<TenantGroupModel>();
      foreach (var tenantGroupField in groups)
      {
        TenantGroup.Add(await ApplicationContext.Current.TenantService.GetGroupAsync(tenantGroupField.Id, true));
      }
    }
    public async Task ListAsync(TenantOptions options)
    {
      // Tenants can become null here; the projection into TenantList below then uses an empty list.
      Tenants = (await ApplicationContext.Current.TenantService.GetListAsync(TenantFieldType.AllSafe, options))?.ToList();
      // Fetched again on every call; used below to find each tenant's schedule by
      // TenantScheduleId.
      Schedules = await ApplicationContext.Current.ScheduleService.GetListAsync(ScheduleExtraFieldType.All);
      var groups = await ApplicationContext.Current.TenantService.GetGroupListAsync(TenantGroupFieldType.Base);
      // The lengths come from the listed group, options.GroupId, whatever TenantGroupId holds.
      var idLength = groups.Where(tg => tg.Id == options.GroupId).FirstOrDefault().TenantIdLength;
      var pinLength = groups.Where(tg => tg.Id == options.GroupId).FirstOrDefault().PinLength;


      // Each tenant becomes one row carrying the group's lengths and the first schedule whose Id
      // equals its TenantScheduleId, or null if none matches; for example a tenant with schedule
      // id 3 gets schedule 3. Rows are then sorted by the row's Name.
      TenantList = (Tenants ?? new List<TenantFieldModel>()).Select(t => new TenantTableItemViewModel(t, idLength, pinLength, Schedules.Where(s => s.Id == t.TenantScheduleId).FirstOrDefault())).OrderBy(q => q.Name).ToList();
    }
  }
  #endregion
}
