/*
 * Holds the choices for a door's intrusion settings and copies every selection into
 * DoorViewModel.DoorModel. SetAsync fills five lists: keypad codes from the ASCII keypad code
 * manager, inputs for the door's module from the input manager, the schedules the DoorViewModel
 * already holds, and two access level lists, each from its own call to the access level manager.
 * Every list except the keypad codes is sorted by description, and the item that matches the
 * door's stored value is then selected through its index property. Each index setter turns a list
 * position into an id or key code on the door model. The constructor clears all five indices to -1
 * first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Managers;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.UI.Operation.Door;

namespace Renvenor.Entrapass.Web.UI.Controls.Door.Intrusion
{
    public class DoorIntrusionViewModel : ViewModelBase
    {
        /// <summary>
        /// The three managers are created once per view model from ManagerFactory and are used only
        /// by SetAsync.
        /// </summary>
        private readonly IAsciiKeypadCodeManager asciiKeypadCodeManager;
        private readonly IInputManager inputManager;
        private readonly IAccessLevelManager accessLevelManager;

        public DoorIntrusionViewModel(DoorViewModel model)
        {
            DoorViewModel = model;

            asciiKeypadCodeManager = ManagerFactory.CreateAsciiKeypadCodeManager();
            inputManager = ManagerFactory.CreateInputManager();
            accessLevelManager = ManagerFactory.CreateAccessLevelManager();

            KeypadKeys = new Dictionary<string, AsciiKeypadCode>();
            Inputs = new List<InputFieldModel>();
            Schedules = new List<ScheduleFieldModel>();
            ArmingAccessLevels = new List<AccessLevelFieldModel>();
            DisarmingAccessLevels = new List<AccessLevelFieldModel>();

            // All indices start at -1 (no selection). The three setters below that have no range
            // check therefore set IsValid to false and write -1 into the door model; the stored ids
            // are put back afterwards so that SetAsync can still select them.
            var storedScheduleId = DoorViewModel.DoorModel.FkEntryDaySchedule;
            var storedArmingLevelId = DoorViewModel.DoorModel.FkAccessLevelArmingRequest;
            var storedDisarmingLevelId = DoorViewModel.DoorModel.FkAccessLevelDisarmRequest;
            // The first two setters ignore -1 because of their range checks, and the lists are
            // still empty here anyway, so AccessKeypadKey, AccessKeypadKeyChar and FkEntryInput
            // need no saving and restoring.
            SelectedKeypadKeyIndex = -1;
            SelectedInputIndex = -1;
            SelectedScheduleIndex = -1;
            SelectedArmingRequestAccessLevelIndex = -1;
            SelectedDisarmingRequestAccessLevelIndex = -1;
            DoorViewModel.DoorModel.FkEntryDaySchedule = storedScheduleId;
            DoorViewModel.DoorModel.FkAccessLevelArmingRequest = storedArmingLevelId;
            DoorViewModel.DoorModel.FkAccessLevelDisarmRequest = storedDisarmingLevelId;
        }

        /// <summary>
        /// The index is a position in KeypadKeys as ElementAt enumerates it. A valid position
        /// stores that entry's Code as a string in AccessKeypadKey and its Character in
        /// AccessKeypadKeyChar. Any other value is kept as the property value but leaves the door
        /// model unchanged.
        /// </summary>
        public int SelectedKeypadKeyIndex
        {
            get { return GetProperty<int>("SelectedKeypadKeyIndex"); }
            set
            {
                SetProperty<int>(value);
                if (value >= 0 && value < KeypadKeys.Count)
                {
                    DoorViewModel.DoorModel.AccessKeypadKey = KeypadKeys.ElementAt(value).Value.Code.ToString();
                    DoorViewModel.DoorModel.AccessKeypadKeyChar = KeypadKeys.ElementAt(value).Value.Character;
                }
            }
        }

        /// <summary>
        /// In range, the index is replaced by the input's Id in FkEntryInput. Out of range,
        /// including -1, only the property changes and FkEntryInput keeps its value.
        /// </summary>
        public int SelectedInputIndex
        {
            get { return GetProperty<int>("SelectedInputIndex"); }
            set
            {
                SetProperty<int>(value);
                if (value >= 0 && value < Inputs.Count)
                    DoorViewModel.DoorModel.FkEntryInput = Inputs[value].Id;
            }
        }

        /// <summary>
        /// Unlike the keypad and input setters, a negative index is not ignored: it clears the
        /// validity flag and writes -1 as the schedule id. A positive index is not checked against
        /// the list's size.
        /// </summary>
        public int SelectedScheduleIndex
        {
            get { return GetProperty<int>("SelectedScheduleIndex"); }
            set
            {
                SetProperty<int>(value);

                int id;
                // For example, if the stored FkEntryDaySchedule matches no loaded schedule,
                // FirstOrDefault gives null, IndexOf gives -1, and this branch sets
                // FkEntryDaySchedule to -1 and IsValid to false.
                if (value >= 0)
                {
                    id = Schedules[value].Id;
                }
                else
                {
                    IsValid = false;
                    id = -1;
                }

                DoorViewModel.DoorModel.FkEntryDaySchedule = id;
            }
        }

        public int SelectedArmingRequestAccessLevelIndex
        {
            get { return GetProperty<int>("SelectedArmingRequestAccessLevelIndex"); }
            set
            {
                SetProperty<int>(value);
                int id;
                if (value >= 0)
                {
                    id = ArmingAccessLevels[value].Id;
                }
                else
                {
                    IsValid = false;
                    id = -1;
                }
                DoorViewModel.DoorModel.FkAccessLevelArmingRequest = id;
            }
        }

        public int SelectedDisarmingRequestAccessLevelIndex
        {
            get { return GetProperty<int>("SelectedDisarmingRequestAccessLevelIndex"); }
            set
            {
                SetProperty<int>(value);
                int id;
                if (value >= 0)
                {
                    id = DisarmingAccessLevels[value].Id;
                }
                else
                {
                    IsValid = false;
                    id = -1;
                }
                DoorViewModel.DoorModel.FkAccessLevelDisarmRequest = id;
            }
        }

        /// <summary>
        /// The door view model is shared with the parent control, so changes written through
        /// DoorModel are seen by everything else that holds it.
        /// </summary>
        public DoorViewModel DoorViewModel { get; set; }

        public IDictionary<string, AsciiKeypadCode> KeypadKeys { get; set; }

        public IList<InputFieldModel> Inputs { get; set; }

        public IList<ScheduleFieldModel> Schedules { get; set; }

        public IList<AccessLevelFieldModel> ArmingAccessLevels { get; set; }

        public IList<AccessLevelFieldModel> DisarmingAccessLevels { get; set; }

        /// <summary>
        /// Lists are filled in a set order: keypad codes, inputs, schedules, arming levels,
        /// disarming levels. Each list gets its initial selection as soon as it is filled. The
        /// lists only grow here; nothing clears them first.
        /// </summary>
        public async Task SetAsync(CancellationToken cancellationToken)
        {
            foreach (var code in asciiKeypadCodeManager.Codes)
            {
                KeypadKeys.Add(code.Key, code.Value);
                // Keys are compared by the string form of Code, the same form the keypad setter
                // stores. Count - 1 is the position of the entry just added; if several codes
                // match, the last one wins.
                if (code.Value.Code.ToString() == DoorViewModel.DoorModel.AccessKeypadKey)
                {
                    SelectedKeypadKeyIndex = KeypadKeys.Count - 1;
                }
            }
            // The blank entry is appended after the loop, so it always sits at the last position
            // and is never chosen by the match above. Dictionary.Add throws ArgumentException if
            // the manager already supplied a " " key.
            KeypadKeys.Add(" ", new AsciiKeypadCode(" ", 32));

            var inputs = await inputManager.GetInputListAsync(DoorViewModel.ModuleModel.Uuid);
            // A null input list leaves Inputs empty and SelectedInputIndex at -1, so FkEntryInput
            // keeps its stored value.
            if(inputs != null)
            {
                inputs = inputs.OrderBy(input => input.Description).ToList();
                foreach (var input in inputs)
                    Inputs.Add(input);

                var selectedInput = Inputs.FirstOrDefault(input => input.Id == DoorViewModel.DoorModel.FkEntryInput);
                // The index is taken after sorting, so it is the position in the alphabetical list
                // that the combo box shows. If nothing matches, IndexOf(null) gives -1 and the
                // input setter ignores it.
                SelectedInputIndex = Inputs.IndexOf(selectedInput);
            }

            var schedules = DoorViewModel.Schedules;
            // The schedules come from DoorViewModel and are not fetched here. If there are none,
            // the index stays -1 and FkEntryDaySchedule keeps the id that the constructor
            // restored.
            if (schedules.Any())
            {
                schedules = schedules.OrderBy(schedule => schedule.Description).ToList();
                foreach (var schedule in schedules)
                    Schedules.Add(schedule);

                var selectedSchedule = Schedules.FirstOrDefault(bc => bc.Id == DoorViewModel.DoorModel.FkEntryDaySchedule);
                SelectedScheduleIndex = Schedules.IndexOf(selectedSchedule); ;
            }

            // The arming and disarming lists each come from their own call to
            // GetAccessLevelListAsync and are sorted and matched the same way, each against its
            // own foreign key.
            var armingAccessLevels = await accessLevelManager.GetAccessLevelListAsync();
            if (armingAccessLevels.Any())
            {
                armingAccessLevels = armingAccessLevels.OrderBy(accessLevel => accessLevel.Description).ToList();
                foreach (var accessLevel in armingAccessLevels)
                    ArmingAccessLevels.Add(accessLevel);

                var selectedArmLevel = ArmingAccessLevels.FirstOrDefault(bc => bc.Id == DoorViewModel.DoorModel.FkAccessLevelArmingRequest);
                SelectedArmingRequestAccessLevelIndex = ArmingAccessLevels.IndexOf(selectedArmLevel); ;
            }

            // A stored disarming level that matches no entry goes through the setter as -1, which
            // writes -1 to FkAccessLevelDisarmRequest and clears IsValid.
            var disarmingAccessLevels = await accessLevelManager.GetAccessLevelListAsync();
            if (disarmingAccessLevels.Any())
            {
                disarmingAccessLevels = disarmingAccessLevels.OrderBy(accessLevel => accessLevel.Description).ToList();
                foreach (var accessLevel in disarmingAccessLevels)
                    DisarmingAccessLevels.Add(accessLevel);

                var selectedDisarmLevel = DisarmingAccessLevels.FirstOrDefault(bc => bc.Id == DoorViewModel.DoorModel.FkAccessLevelDisarmRequest);
                SelectedDisarmingRequestAccessLevelIndex = DisarmingAccessLevels.IndexOf(selectedDisarmLevel); ;
            }
        }
    }
}
