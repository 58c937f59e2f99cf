/*
 * Backs the door intrusion settings by loading keypad codes, inputs, schedules and access levels,
 * then turning each list selection into a field on the shared door model. SetAsync fills the lists
 * and assigns each selection index. Each index setter writes the chosen item's Id into
 * DoorViewModel.DoorModel, so the lists must be filled before their indexes are assigned.
 * KeypadKeys has no initial value and must be set before SelectedKeypadKeyIndex receives a
 * non-negative value. After SetAsync, the arming and disarming access level properties refer to
 * the same list instance.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.Door.Intrusion;

using Operation.Door;
using SmartService.Client.Business.Models.Inputs;
using SmartService.Client.Business.Models.Schedules;
using SmartService.Client.Business.Models.AccessLevels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Helpers;
using SmartService.Client.Business.Models;

/// <summary>
/// Represents the view model for the door intrusion.
/// </summary>
public class DoorIntrusionViewModel(DoorViewModel model) : ViewModelBase
{
    // Properties
    public IDictionary<string, AsciiKeypadCode> KeypadKeys { get; set; }
    public IList<InputFieldModel> Inputs { get; set; } = [];
    public IList<ScheduleFieldModel> Schedules { get; set; } = [];
    public IList<AccessLevelFieldModel> ArmingAccessLevels { get; set; } = [];
    public IList<AccessLevelFieldModel> DisarmingAccessLevels { get; set; } = [];
    public DoorViewModel DoorViewModel { get; set; } = model;
    public string? SelectedKey
    {
        get => GetProperty<string>();
        set => SetProperty(value);
    }
    public InputFieldModel? SelectedInput 
    {
        get => GetProperty<InputFieldModel?>();
        set => SetProperty(value);
    }
    public ScheduleFieldModel? SelectedSchedule
    {
        get => GetProperty<ScheduleFieldModel?>();
        set => SetProperty(value);
    }
    public AccessLevelFieldModel? SelectedArmingRequestAccessLevel 
    {
        get => GetProperty<AccessLevelFieldModel?>();
        set => SetProperty(value);
    }
    public AccessLevelFieldModel? SelectedDisarmingRequestAccessLevel 
    {
        get => GetProperty<AccessLevelFieldModel?>();
        set => SetProperty(value);
    }
    /// <summary>
    /// The index is a position in the enumeration order of KeypadKeys. A negative value leaves
    /// KeypadCodeArmRequest unchanged, whereas the other index setters reset their field to 0.
    /// </summary>
    public int SelectedKeypadKeyIndex
    {
        get => GetProperty<int>();
        set 
        {
            SetProperty(value);
            if (value >= 0)
                DoorViewModel.DoorModel.KeypadCodeArmRequest = (int)KeypadKeys.ElementAt(value).Value;
        }
    }
    public int SelectedInputIndex
    {
        get => GetProperty<int>();
        set
        {
            SetProperty(value);
            // A negative index, such as -1 from IndexOf when nothing matched, clears the arm
            // request input to 0.
            if (value >= 0)
                DoorViewModel.DoorModel.FkArmRequestInput = Inputs[value].Id;
            else
                DoorViewModel.DoorModel.FkArmRequestInput = 0;
        }
    }
    public int SelectedScheduleIndex
    {
        get => GetProperty<int>();
        set
        {
            SetProperty(value);
            if (value >= 0) 
                DoorViewModel.DoorModel.FkArmRequestSchedule = Schedules[value].Id;
            else
                DoorViewModel.DoorModel.FkArmRequestSchedule = 0;
        }
    }
    public int SelectedArmingRequestAccessLevelIndex
    {
        get => GetProperty<int>();
        set
        {
            SetProperty(value);
            if (value >= 0)
                DoorViewModel.DoorModel.FkAccessLevelArmRequest = ArmingAccessLevels[value].Id;
            else
                DoorViewModel.DoorModel.FkAccessLevelArmRequest = 0;
        }
    }
    public int SelectedDisarmingRequestAccessLevelIndex
    {
        get => GetProperty<int>();
        set
        {
            SetProperty(value);
            // FkAccessLevelPostPone holds text, so the Id is stored as a string and "none" is the
            // string "0" rather than the number 0.
            if (value >= 0)
                DoorViewModel.DoorModel.FkAccessLevelPostPone = DisarmingAccessLevels[value].Id.ToString();
            else
                DoorViewModel.DoorModel.FkAccessLevelPostPone = "0";
        }
    }

    public async Task SetAsync(CancellationToken cancellationToken)
    {
        KeypadKeys = EnumHelper.ToDictionary<AsciiKeypadCode>(); // Store all keycode's numeric value as dictionary
        // A null KeypadCodeArmRequest is searched as -1. If no keypad code has that value, the
        // index is -1 and the model's code is left as it was.
        SelectedKeypadKeyIndex = GetKeypadCodeIndex(KeypadKeys, DoorViewModel.DoorModel.KeypadCodeArmRequest ?? -1);

        var inputs = await ApplicationContext.InputService.GetListOwnerAsync(DoorViewModel.DoorFieldModel.ControllerId, false, InputExtraFieldType.All, false, cancellationToken);
        if (inputs.Any())
        {
            // Items are appended to the existing Inputs list, not replacing it, so calling
            // SetAsync twice would hold each input twice.
            foreach (var item in inputs)
                Inputs.Add(item);

            SelectedInput = Inputs.FirstOrDefault(bc => bc.Id == DoorViewModel.DoorModel.FkArmRequestInput);
            // If no input matched, SelectedInput is null and IndexOf returns -1, which the setter
            // turns into FkArmRequestInput = 0.
            SelectedInputIndex = Inputs.IndexOf(SelectedInput);
        }

        var schedules = DoorViewModel.Schedules;
        // Sorting by Description fixes the order that the schedule index refers to, so the index
        // must come from this sorted list.
        Schedules = schedules.OrderBy(x => x.Description).ToList();

        if (Schedules.Any())
        {
            // GetValueOrDefault(-1) makes a null schedule key compare against -1 instead of 0.
            SelectedSchedule = Schedules.FirstOrDefault(bc => bc.Id == DoorViewModel.DoorModel.FkArmRequestSchedule.GetValueOrDefault(-1));
            SelectedScheduleIndex = Schedules.IndexOf(SelectedSchedule);
        }

        // The access level owner is the site when its id is positive, otherwise the connection.
        // For example, SiteId null with ConnectionId 7 queries owner 7.
        var id = DoorViewModel.DoorFieldModel.SiteId.GetValueOrDefault();
        if (id <= 0)
            id = DoorViewModel.DoorFieldModel.ConnectionId.GetValueOrDefault();

        ArmingAccessLevels = (await ApplicationContext.AccessLevelService.GetListByOwnerAsync(id, cancellationToken)).ToList();
        if (ArmingAccessLevels.Any())
        {
            SelectedArmingRequestAccessLevel = ArmingAccessLevels.FirstOrDefault(bc => bc.Id == DoorViewModel.DoorModel.FkAccessLevelArmRequest.GetValueOrDefault(-1));
            SelectedArmingRequestAccessLevelIndex = ArmingAccessLevels.IndexOf(SelectedArmingRequestAccessLevel);
        }

        // The disarming list shares the arming list. Its current choice is found by comparing each
        // Id's text with FkAccessLevelPostPone, so "12" matches Id 12.
        DisarmingAccessLevels = ArmingAccessLevels;
        if (DisarmingAccessLevels.Any())
        {
            SelectedDisarmingRequestAccessLevel = DisarmingAccessLevels.FirstOrDefault(bc => bc.Id.ToString() == DoorViewModel.DoorModel.FkAccessLevelPostPone);
            SelectedDisarmingRequestAccessLevelIndex = DisarmingAccessLevels.IndexOf(SelectedDisarmingRequestAccessLevel);
        }

    }

    /// <summary>
    /// Walks the dictionary in enumeration order and returns the position of the first entry whose
    /// enum numeric value equals key, or -1 if there is none. For example, if the third entry's
    /// value equals key, the result is 2.
    /// </summary>
    public static int GetKeypadCodeIndex(IDictionary<string, AsciiKeypadCode> dictionary, int key)
    {
        for (var keyCode = 0; keyCode < dictionary.Count; keyCode++)
        {
            if ((int)dictionary.Skip(keyCode).First().Value == key)
                return keyCode;
        }

        return -1;
    }
} // Class DoorIntrusionViewModel
