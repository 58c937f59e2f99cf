/*
 * Holds the keypad settings of a door: the reader/keypad mode and the card-and-PIN schedule. Both
 * setters write straight into DoorViewModel.DoorModel. SetAsync takes the mode from ReaderKeypad,
 * with 0 when it is null, and picks the schedule whose id equals FkKeyPadSchedule from the door's
 * own schedule list, sorted by description.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.UI.Operation.Door;

namespace Renvenor.Entrapass.Web.UI.Controls.Door.Keypad
{
    public class DoorKeypadViewModel : ViewModelBase
    {
        public DoorKeypadViewModel(DoorViewModel model)
        {
            DoorViewModel = model;
            Schedules = new List<ScheduleFieldModel>();
        }

        /// <summary>
        /// The index is stored as ReaderKeypad as it is. Only 2 turns on IsScheduleEnabled; for
        /// example, 1 disables the schedule and sets ReaderKeypad to 1.
        /// </summary>
        public int KeypadTypeSelectedIndex
        {
            get { return GetProperty<int>("KeypadTypeSelectedIndex"); }
            set
            {
                SetProperty<int>(value);

                if (value == 2)
                    IsScheduleEnabled = true;
                else
                    IsScheduleEnabled = false;

                DoorViewModel.DoorModel.ReaderKeypad = value;
            }
        }

        /// <summary>
        /// A negative index keeps -1 if FkKeyPadSchedule was -1 and otherwise sets it to 0. For
        /// example, a stored id that is not in the list gives index -1 in SetAsync and is replaced
        /// by 0.
        /// </summary>
        public int SelectedScheduleIndex
        {
            get { return GetProperty<int>("SelectedScheduleIndex"); }
            set
            {
                SetProperty<int>(value);

                if (value >= 0)
                    DoorViewModel.DoorModel.FkKeyPadSchedule = Schedules[value].Id;
                else
                    DoorViewModel.DoorModel.FkKeyPadSchedule = DoorViewModel.DoorModel.FkKeyPadSchedule.Equals(-1) ? -1 : 0;
            }
        }

        public DoorViewModel DoorViewModel { get; set; }

        public IList<ScheduleFieldModel> Schedules { get; set; }

        /// <summary>
        /// Only SetAsync sets this property, to the schedule matched at load time. Later changes to
        /// SelectedScheduleIndex do not update it.
        /// </summary>
        public ScheduleFieldModel SelectedSchedule
        {
            get { return GetProperty<ScheduleFieldModel>("SelectedSchedule"); }
            set { SetProperty<ScheduleFieldModel>(value); }
        }

        public bool IsScheduleEnabled
        {
            get { return GetProperty<bool>("IsScheduleEnabled"); }
            set { SetProperty<bool>(value); }
        }

        /// <summary>
        /// When ReaderKeypad is null, selecting 0 also writes 0 back into ReaderKeypad through the
        /// setter. With no schedules, the schedule index is never assigned and FkKeyPadSchedule is
        /// left unchanged.
        /// </summary>
        public async Task SetAsync(CancellationToken cancellationToken)
        {
            if (DoorViewModel.DoorModel.ReaderKeypad != null)
                KeypadTypeSelectedIndex = (int)DoorViewModel.DoorModel.ReaderKeypad;
            else
                KeypadTypeSelectedIndex = 0;

            var schedules = DoorViewModel.Schedules;
            if (schedules.Any())
            {
                schedules = schedules.OrderBy(schedule => schedule.Description).ToList();
                foreach (var schedule in schedules)
                    Schedules.Add(schedule);

                SelectedSchedule = Schedules.FirstOrDefault(bc => bc.Id == DoorViewModel.DoorModel.FkKeyPadSchedule);
                SelectedScheduleIndex = Schedules.IndexOf(SelectedSchedule);
            }
        }
    }
}
