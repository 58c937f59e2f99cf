/*
 * Backs an intrusion operation screen. It loads panel components through ApplicationContext
 * services, either every component or only those of one owner, and exposes partitions, virtual
 * keypads and zones as typed lists sorted by description. A state model assigned to
 * AllComponentsStates is split into one dictionary per component type. Selection helpers report
 * whether the chosen components differ in sub-component or panel type. ShowActionMenu turns on at
 * most one of the three action menu flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus;

namespace Renvenor.Entrapass.Web.UI.Operation.Intrusion;

public class IntrusionMainViewModel : ViewModelBase
{
    private ContextMenus _contextMenus;

    public IntrusionMainViewModel(ContextMenus contextMenus)
    {
        _contextMenus = contextMenus;
        // Components are shown by default; the setter also raises a change notification for
        // NoComponentText.
        DisplayComponents = true;
    }

    #region Properties

    public IList<PanelComponentFieldModel> AllComponents
    {
        // The getter reads the value back as a List; LoadData always assigns the result of ToList.
        get => GetProperty<List<PanelComponentFieldModel>>();
        set
        {
            SetProperty(value);
        
            // The Is*InSystem flags are computed from AllComponents and have no stored value, so
            // these explicit notifications are the only way bound views learn they changed.
            OnPropertyChanged(nameof(IsComponentInSystem));
            OnPropertyChanged(nameof(IsPartitionInSystem));
            OnPropertyChanged(nameof(IsVirtualKeypadInSystem));
            OnPropertyChanged(nameof(IsZoneInSystem));
        }
    }
    
    /// <summary>
    /// Each of these three properties re-runs its filter on every access and yields null while
    /// AllComponents is null. Components of other types are skipped.
    /// </summary>
    public IEnumerable<PartitionFieldModel> AllPartitions => AllComponents?.Where(c => c is PartitionFieldModel).Select(c => (PartitionFieldModel)c).OrderBy(c => c.Description);
    public IEnumerable<VirtualKeypadFieldModel> AllVirtualKeypads => AllComponents?.Where(c => c is VirtualKeypadFieldModel).Select(c => (VirtualKeypadFieldModel)c).OrderBy(c => c.Description);
    public IEnumerable<ZoneFieldModel> AllZones => AllComponents?.Where(c => c is ZoneFieldModel).Select(c => (ZoneFieldModel)c).OrderBy(c => c.Description);

    public Dictionary<PartitionFieldModel, PanelComponentStateItemModel> AllPartitionsStates { get; set; }
    public Dictionary<VirtualKeypadFieldModel, PanelComponentStateItemModel> AllVirtualKeypadsStates { get; set; }
    public Dictionary<ZoneFieldModel, PanelComponentStateItemModel> AllZonesStates { get; set; }
    public ComponentStateModel<IPanelComponentFieldModel, PanelComponentStateItemModel> AllComponentsStates 
    { 
        get => GetProperty<ComponentStateModel<IPanelComponentFieldModel, PanelComponentStateItemModel>>();
        set
        {
            // The three dictionaries are rebuilt from scratch on every assignment, so states from
            // an earlier model never linger. The assigned value must not be null, because its
            // ComponentStates is read without a check.
            AllPartitionsStates = new Dictionary<PartitionFieldModel, PanelComponentStateItemModel>();
            AllVirtualKeypadsStates= new Dictionary<VirtualKeypadFieldModel, PanelComponentStateItemModel>();
            AllZonesStates = new Dictionary<ZoneFieldModel, PanelComponentStateItemModel>();

            // Keys that are not partitions, keypads or zones are left out of the split
            // dictionaries but remain in the stored model.
            for(int i = 0; i< value.ComponentStates.Count; i++)
            {
                if (value.ComponentStates.ElementAt(i).Key is PartitionFieldModel)
                {
                    AllPartitionsStates.Add(value.ComponentStates.ElementAt(i).Key as PartitionFieldModel, value.ComponentStates.ElementAt(i).Value);
                }
                else if (value.ComponentStates.ElementAt(i).Key is VirtualKeypadFieldModel)
                {
                    AllVirtualKeypadsStates.Add(value.ComponentStates.ElementAt(i).Key as VirtualKeypadFieldModel, value.ComponentStates.ElementAt(i).Value);
                }
                else if (value.ComponentStates.ElementAt(i).Key is ZoneFieldModel)
                {
                    AllZonesStates.Add(value.ComponentStates.ElementAt(i).Key as ZoneFieldModel, value.ComponentStates.ElementAt(i).Value);
                }
            }
            // The model is stored last, so the per-type dictionaries already match it when
            // SetProperty runs.
            SetProperty(value);
        }
    }

    /// <summary>
    /// This is a plain auto-property that raises no notification; the Selected* views below are
    /// recomputed from it on each read.
    /// </summary>
    public IEnumerable<IPanelComponentFieldModel> SelectedComponents { get; set; }
    
    public IEnumerable<PartitionFieldModel> SelectedPartitions => SelectedComponents?.Where(o => o is PartitionFieldModel).Select(o => (PartitionFieldModel)o);
    public IEnumerable<VirtualKeypadFieldModel> SelectedVirtualKeypads => SelectedComponents?.Where(o => o is VirtualKeypadFieldModel).Select(o => (VirtualKeypadFieldModel)o);
    public IEnumerable<ZoneFieldModel> SelectedZones => SelectedComponents?.Where(o => o is ZoneFieldModel).Select(o => (ZoneFieldModel)o);

    /// <summary>
    /// This is true only for a non-null, non-empty list. The three flags below are true only when a
    /// component of that type is present.
    /// </summary>
    public bool IsComponentInSystem => AllComponents?.Any() == true;
    public bool IsPartitionInSystem => AllPartitions is { } && AllPartitions.Any();
    public bool IsVirtualKeypadInSystem => AllVirtualKeypads is { } && AllVirtualKeypads.Any();
    public bool IsZoneInSystem => AllZones is { } && AllZones.Any();

    public bool DisplayComponents
    {
        get => GetProperty<bool>();
        set 
        { 
            SetProperty(value); 
            OnPropertyChanged(nameof(NoComponentText));
        }
    }
    public string NoComponentText
    {
        get => GetProperty<string>();
        set => SetProperty(value);
    }
    
    public bool DisplayNoResultsFoundWarning
    {
        get => GetProperty<bool>();
        set => SetProperty(value);
    }

    public bool DisplayNoSelectionWarning
    {
        get => GetProperty<bool>();
        set => SetProperty(value);
    }

    public bool DisplayNoComponentWarning
    {
        get => GetProperty<bool>();
        set => SetProperty(value);
    }

        
    public bool DisplayPartitionActionMenu
    {
        get => GetProperty<bool>();
        set => SetProperty(value);
    }

    public bool DisplayVirtualKeypadActionMenu
    {
        get => GetProperty<bool>();
        set => SetProperty(value);
    }

    public bool DisplayZoneActionMenu
    {
        get => GetProperty<bool>();
        set => SetProperty(value);
    }
   
    #endregion Properties

    #region Actions

    public bool IsSelectedComponentsMixedTypes()
        => IsSelectedComponentsMixedTypes(out _);
    /// <summary>
    /// The first selected component sets the reference sub-component and panel type. Any later
    /// component that differs in either one makes the result true and stops the loop. For example,
    /// two zones on panels of different types give true. A null or empty selection gives false,
    /// with firstType null. firstType always holds the first component's sub-component, even when
    /// the result is true.
    /// </summary>
    public bool IsSelectedComponentsMixedTypes(out SubComponentType? firstType)
    {
        var isMixedTypes = default(bool);
        firstType = default;

        PanelTypes? panelType = default;

        if (SelectedComponents != null && SelectedComponents.Any())
        {
            foreach (var component in SelectedComponents)
            {
                if (firstType is null)
                {
                    firstType = component.SubComponent;
                    panelType = component.PanelType;
                }
                else if (firstType!.Value != component.SubComponent)
                {
                    isMixedTypes = true;
                    break;
                }
                else if (panelType!.Value != component.PanelType)
                {
                    isMixedTypes = true;
                    break;
                }
            }
        }

        return isMixedTypes;
    }

    public void ShowActionMenu(IComponent? componentFieldModel)
    {
        // All three flags are cleared first, so at most one menu is on afterwards. A null argument
        // leaves every menu hidden.
        DisplayPartitionActionMenu = false;
        DisplayVirtualKeypadActionMenu = false;
        DisplayZoneActionMenu = false;

        if (componentFieldModel is null)
            return;

        // The type checks run in the order partition, zone, virtual keypad. Any other component
        // type shows no menu.
        if (componentFieldModel is PartitionFieldModel)
        {
            DisplayPartitionActionMenu = true; 
        }
        else if (componentFieldModel is ZoneFieldModel)
        {
            DisplayZoneActionMenu = true;
        }
        else if (componentFieldModel is VirtualKeypadFieldModel)
        {
            DisplayVirtualKeypadActionMenu = true;
        }
    }
    
    public async Task LoadData(int ownerId, CancellationToken cancellationToken)
    {
        IEnumerable<PanelComponentFieldModel>? allComponents = [];

        try
        {
            // An ownerId of 0 requests every component, with the partition, zone and virtual
            // keypad flags combined. Any other id fetches only that owner's components.
            if (ownerId == 0)
            {
                allComponents = await GetAllIntrusionComponents(PanelComponentExtraFieldType.Partition | PanelComponentExtraFieldType.Zone | PanelComponentExtraFieldType.VirtualKeypad, cancellationToken);
            }
            else
            {
                allComponents = await GetIntrusionComponents(ownerId, cancellationToken);
            }

            // A null result from the service leaves the current AllComponents untouched.
            if(allComponents is not null)
            {
                AllComponents = allComponents.ToList();
            }
        }
        catch (Exception)
        {
            // When the await throws, allComponents still holds the initial empty collection, so
            // the list is cleared. This catch also catches cancellation exceptions, so a cancelled
            // load empties the list instead of propagating the cancellation.
            AllComponents = allComponents.ToList();
        }
    }

    private Task<IEnumerable<PanelComponentFieldModel>?> GetIntrusionComponents(int gatewayId, CancellationToken cancellationToken)
       => ApplicationContext.PanelService.GetListOwnerAsync(gatewayId, cancellationToken);

   
    private Task<IEnumerable<PanelComponentFieldModel>?> GetAllIntrusionComponents(PanelComponentExtraFieldType extraFieldType, CancellationToken cancellationToken)
        => ApplicationContext.PanelService.GetPanelComponentListAsync(extraFieldType, cancellationToken);

    /// <summary>
    /// This returns the states without storing them; the caller assigns the result to
    /// AllComponentsStates to fill the per-type dictionaries.
    /// </summary>
    public Task<ComponentStateModel<IPanelComponentFieldModel, PanelComponentStateItemModel>?> GetComponentStatesAsync(IEnumerable<IPanelComponentFieldModel> components, CancellationToken cancellationToken)
        => ApplicationContext.ComponentStateService.GetComponentStatesAsync(components, cancellationToken);

    /// <summary>
    /// This sends whatever model is currently stored, so AllComponentsStates must have been
    /// assigned first.
    /// </summary>
    public Task UpdateComponentsStatesAsync(CancellationToken cancellationToken)
        => ApplicationContext.ComponentStateService.UpdateComponentStatesAsync(AllComponentsStates, cancellationToken);

    /// <summary>
    /// The call is awaited only for completion; no result is returned to the caller.
    /// </summary>
    public async Task GetActionComponentAsync(int deviceId, int actionValue, CancellationToken cancellationToken)
        => await ApplicationContext.Current.PanelService.GetActionComponentAsync(deviceId, actionValue, cancellationToken);

    public Task<IEnumerable<DataRootModel>?> GetDataRootsAsync(CancellationToken cancellationToken = default)
        => ApplicationContext.SystemService.GetDataRootsAsync(cancellationToken);


    #endregion Actions
}
