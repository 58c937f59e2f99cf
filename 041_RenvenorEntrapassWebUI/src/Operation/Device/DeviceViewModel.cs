using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus;

namespace Renvenor.Entrapass.Web.UI.Operation.Device;

/// <summary>
/// View model of the devices screen: the doors, relays and inputs of the site chosen (all sites
/// for owner 0), their live states split by type, the selection and which action menu it shows.
/// The temporary timers are the context menus' own.
/// </summary>
public class DeviceViewModel : ViewModelBase
{
    private readonly ContextMenus contextMenus;

    public DeviceViewModel(ContextMenus contextMenus)
    {
        this.contextMenus = contextMenus;
        DisplayDevices = true;
    }

    #region Properties

    public OperatorModel OperatorModel => ApplicationContext.SmartService.Operator;

    public IEnumerable<IComponent> AllDevices
    {
        get => GetProperty<IEnumerable<IComponent>>();
        set
        {
            SetProperty(value);
            OnPropertyChanged(nameof(IsDoorInSystem));
            OnPropertyChanged(nameof(IsRelayInSystem));
            OnPropertyChanged(nameof(IsInputInSystem));
        }
    }

    public IEnumerable<DoorFieldModel> AllDoors => AllDevices?.OfType<DoorFieldModel>() ?? Enumerable.Empty<DoorFieldModel>();

    public bool IsDoorInSystem => AllDoors.Any();

    public bool IsRelayInSystem => AllDevices?.OfType<RelayFieldModel>().Any() == true;

    public bool IsInputInSystem => AllDevices?.OfType<InputFieldModel>().Any() == true;

    public ComponentStateModel<IComponent, ComponentStateItemModel> AllComponentsStates
    {
        get => GetProperty<ComponentStateModel<IComponent, ComponentStateItemModel>>();
        set => SetProperty(value);
    }

    /// <summary>
    /// The door states of AllComponentsStates; a door whose state has not come yet maps to null.
    /// </summary>
    public IReadOnlyDictionary<DoorFieldModel, DoorStateItemModel> AllDoorsStates => StatesOf<DoorFieldModel, DoorStateItemModel>();

    public IReadOnlyDictionary<RelayFieldModel, RelayStateItemModel> AllRelaysStates => StatesOf<RelayFieldModel, RelayStateItemModel>();

    public IReadOnlyDictionary<InputFieldModel, InputStateItemModel> AllInputsStates => StatesOf<InputFieldModel, InputStateItemModel>();

    public IEnumerable<IComponent> SelectedDevices { get; set; }

    public IEnumerable<DoorFieldModel> SelectedDoors => SelectedDevices?.OfType<DoorFieldModel>() ?? Enumerable.Empty<DoorFieldModel>();

    public IEnumerable<RelayFieldModel> SelectedRelays => SelectedDevices?.OfType<RelayFieldModel>() ?? Enumerable.Empty<RelayFieldModel>();

    public IEnumerable<InputFieldModel> SelectedInputs => SelectedDevices?.OfType<InputFieldModel>() ?? Enumerable.Empty<InputFieldModel>();

    public TimeSpan TemporaryUnlockTimer
    {
        get => contextMenus.DoorContextMenu.TemporaryUnlockTimer;
        set
        {
            contextMenus.DoorContextMenu.TemporaryUnlockTimer = value;
            OnPropertyChanged();
        }
    }

    public TimeSpan TemporaryActivateTimer
    {
        get => contextMenus.RelayContextMenu.TemporaryActivateTimer;
        set
        {
            contextMenus.RelayContextMenu.TemporaryActivateTimer = value;
            OnPropertyChanged();
        }
    }

    public TimeSpan TemporaryNoSupervisionTimer
    {
        get => contextMenus.InputContextMenu.TemporaryNoSupervisionTimer;
        set
        {
            contextMenus.InputContextMenu.TemporaryNoSupervisionTimer = value;
            OnPropertyChanged();
        }
    }

    public bool DisplayDevices
    {
        get => GetProperty<bool>();
        set
        {
            SetProperty(value);
            OnPropertyChanged(nameof(NoDeviceText));
        }
    }

    public string NoDeviceText
    {
        get => GetProperty<string>();
        set => SetProperty(value);
    }

    public bool DisplayNoDeviceWarning
    {
        get => GetProperty<bool>();
        set => SetProperty(value);
    }

    public bool DisplayNoResultWarning
    {
        get => GetProperty<bool>();
        set => SetProperty(value);
    }

    public bool DisplayNoSelectionWarning
    {
        get => GetProperty<bool>();
        set => SetProperty(value);
    }

    public bool DisplayDoorActionMenu
    {
        get => GetProperty<bool>();
        set => SetProperty(value);
    }

    public bool DisplayRelayActionMenu
    {
        get => GetProperty<bool>();
        set => SetProperty(value);
    }

    public bool DisplayInputActionMenu
    {
        get => GetProperty<bool>();
        set => SetProperty(value);
    }

    #endregion Properties

    #region Actions

    public bool IsSelectedDevicesMixedTypes() => IsSelectedDevicesMixedTypes(out _);

    /// <summary>
    /// The selection is mixed when its devices are not all of the first one's component type;
    /// firstType is null for an empty selection.
    /// </summary>
    public bool IsSelectedDevicesMixedTypes(out ComponentType? firstType)
    {
        firstType = SelectedDevices?.FirstOrDefault()?.Component;
        var type = firstType;
        return type != null && SelectedDevices.Any(d => d.Component != type);
    }

    /// <summary>
    /// At most one action menu is shown: the one of the component type given.
    /// </summary>
    public void ShowActionMenu(ComponentType componentType)
    {
        DisplayDoorActionMenu = componentType == ComponentType.Door;
        DisplayRelayActionMenu = componentType == ComponentType.Relay;
        DisplayInputActionMenu = componentType == ComponentType.Input;
    }

    /// <summary>
    /// The exit door paired with a door: on the same controller, its number offset by the
    /// controller type's onboard door maximum (with a maximum of 4, door 2 pairs with door 6); null
    /// when none.
    /// </summary>
    public DoorFieldModel GetExitDoor(IEnumerable<DoorFieldModel> doors, DoorFieldModel door, CancellationToken cancellationToken)
    {
        var onboardDoorMax = ApplicationContext.ControllersProperties.GetControllerProperties(door.KtType.GetValueOrDefault()).OnboardDoorMax;
        return doors.FirstOrDefault(d => d.ControllerId == door.ControllerId && d.DoorNumber == door.DoorNumber.GetValueOrDefault() + onboardDoorMax);
    }

    /// <summary>
    /// The exit door of each door, null for a door without one.
    /// </summary>
    public List<DoorFieldModel> GetExitDoors(IEnumerable<DoorFieldModel> doors, CancellationToken cancellationToken)
        => doors.Select(d => GetExitDoor(AllDoors, d, cancellationToken)).ToList();

    public Task<IEnumerable<DataRootModel>> GetDataRootsAsync(CancellationToken cancellationToken)
        => ApplicationContext.SystemService.GetDataRootsAsync(cancellationToken);

    /// <summary>
    /// The doors of the site (owner); 0 or none gives every site's.
    /// </summary>
    public async Task<IEnumerable<IComponent>> GetDoorListBySiteAsync(int? siteId, CancellationToken cancellationToken)
        => await ApplicationContext.DoorService.GetListOwnerAsync(siteId.GetValueOrDefault(), false, DoorExtraFieldType.Standard, cancellationToken);

    public async Task<IEnumerable<IComponent>> GetRelayListBySiteAsync(int? siteId, CancellationToken cancellationToken)
        => await ApplicationContext.RelayService.GetListOwnerAsync(siteId.GetValueOrDefault(), false, RelayExtraFieldType.Standard, false, cancellationToken);

    public async Task<IEnumerable<IComponent>> GetInputListBySiteAsync(int? siteId, CancellationToken cancellationToken)
        => await ApplicationContext.InputService.GetListOwnerAsync(siteId.GetValueOrDefault(), false, InputExtraFieldType.Standard, false, cancellationToken);

    /// <summary>
    /// The doors that the connection (owner) holds.
    /// </summary>
    public async Task<IEnumerable<IComponent>> GetDoorListByConnectionAsync(int? connectionId, CancellationToken cancellationToken)
        => await ApplicationContext.DoorService.GetListOwnerAsync(connectionId.GetValueOrDefault(), false, DoorExtraFieldType.Standard, cancellationToken);

    public Task<ComponentStateModel<IComponent, ComponentStateItemModel>> GetComponentStatesAsync(IEnumerable<IComponent> components, CancellationToken cancellationToken)
        => ApplicationContext.ComponentStateService.GetComponentStatesAsync(components, cancellationToken);

    /// <summary>
    /// Refreshes the states held by AllComponentsStates, in place.
    /// </summary>
    public Task UpdateComponentsStatesAsync(CancellationToken cancellationToken)
        => ApplicationContext.ComponentStateService.UpdateComponentStatesAsync(AllComponentsStates, cancellationToken);

    #endregion Actions

    private IReadOnlyDictionary<TModel, TItem> StatesOf<TModel, TItem>()
        where TModel : IComponent
        where TItem : ComponentStateItemModel
    {
        return (AllComponentsStates?.ComponentStates ?? new Dictionary<IComponent, ComponentStateItemModel>())
            .Where(p => p.Key is TModel && (p.Value == null || p.Value is TItem))
            .ToDictionary(p => (TModel)p.Key, p => (TItem)p.Value);
    }
}
