/*
 * Holds the state of a site filter: a site list, the selected site model and IDs, and a table
 * body, each stored through the base class under its own string key.
 */
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI.Configuration.SiteInfo.Controls;

public class SiteFilterViewModel : ViewModelBase
{
    public SiteFilterViewModel()
    {
        // Seeds SiteList with an empty list so it starts as an empty sequence.
        SiteList = new List<SiteFieldModel>();
    }

    public IEnumerable<SiteFieldModel> SiteList
    {
        get => GetProperty<IEnumerable<SiteFieldModel>>("SiteList");
        // The getter and setter must use the same key string.
        set => SetProperty(value, "SiteList");
    }
    public SiteModel SiteModel
    {
        get => GetProperty<SiteModel>("SiteModel");
        set => SetProperty(value, "SiteModel");
    }
    public int OwnerId
    {
        get => GetProperty<int>("OwnerId");
        set => SetProperty(value, "OwnerId");
    }
    /// <summary>
    /// Nullable, so SiteId can hold no value.
    /// </summary>
    public int? SiteId
    {
        get => GetProperty<int?>("SiteId");
        set => SetProperty(value, "SiteId");
    }
    public CTableBody TableBody
    {
        get => GetProperty<CTableBody>("TableBody");
        set => SetProperty(value, "TableBody");
    }

}
