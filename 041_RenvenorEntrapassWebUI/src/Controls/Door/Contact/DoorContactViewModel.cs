/*
 * Backs the door contact screen: the contact input, a shunt schedule and the pre-alarm option.
 * SetAsync loads the controller's inputs and copies the door's schedules, then picks the entries
 * that match the door's current foreign keys. Each selection is tracked both as an item and as an
 * index. The index setters write the chosen Id, or 0 for none, into the door model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.UI.Operation.Door;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Controls.Door.Contact
{
    public class DoorContactViewModel : ViewModelBase
    {
        public DoorContactViewModel(DoorViewModel model)
        {
            DoorViewModel = model;
            Inputs = new List<InputFieldModel>();
            Schedules = new List<ScheduleFieldModel>();
            // Goes through the setter, so IsPreAlarmDelayEnabled also starts equal to AlarmOnDotl.
            IsPreAlarmChecked = model.DoorModel.AlarmOnDotl;
        }

        public DoorViewModel DoorViewModel { get; set; }

        public bool IsPreAlarmChecked
        {
            get => GetProperty<bool>();
            set
            {
                SetProperty(value);
                // Keeps the delay setting enabled exactly while pre-alarm is checked.
                IsPreAlarmDelayEnabled = value;
            }
        }

        public bool IsPreAlarmDelayEnabled
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public IList<InputFieldModel> Inputs { get; set; }

        public InputFieldModel SelectedInput
        {
            get => GetProperty<InputFieldModel>();
            set => SetProperty(value);
        }

        public int SelectedInputIndex
        {
            // The default of -1 means no input is chosen.
            get => GetProperty<int>(-1);
            set
            {
                SetProperty(value);

                // The index must lie within Inputs. For example, with input ids 5 and 9, index 1
                // sets FkDataDoorContact to 9; any negative index stores 0.
                if (value >=0 )
                    DoorViewModel.DoorModel.FkDataDoorContact = Inputs[value].Id;
                else
                    DoorViewModel.DoorModel.FkDataDoorContact = 0;
            }
        }

        public List<ScheduleFieldModel> Schedules { get; set; }

        public ScheduleFieldModel SelectedShuntSchedule
        {
            get => GetProperty<ScheduleFieldModel>();
            set => SetProperty(value);
        }

        public int SelectedShuntScheduleIndex
        {
            get => GetProperty<int>(-1);
            set
            {
                SetProperty(value);

                if (value >= 0)
                    DoorViewModel.DoorModel.FkDoorContactSchedule = Schedules[value].Id;
                else
                    DoorViewModel.DoorModel.FkDoorContactSchedule = 0;
            }
        }

        public async Task SetAsync(CancellationToken cancellationToken)
        {
            // Inputs
            var inputs = await ApplicationContext.InputService.GetListOwnerAsync(DoorViewModel.DoorFieldModel.ControllerId, false, InputExtraFieldType.All, false, cancellationToken: cancellationToken);

            if (inputs.Any())
            {
                foreach (var input in inputs)
                {
                    Inputs.Add(input);
                }

                // A key of -1 skips the lookup and leaves the key untouched. If the key matches no
                // input, SelectedInput is null, IndexOf returns -1 and the setter rewrites
                // FkDataDoorContact to 0; for example, key 7 with inputs 5 and 9 ends as 0.
                if (DoorViewModel.DoorModel.FkDataDoorContact != -1)
                {
                    SelectedInput = Inputs.FirstOrDefault(bc => bc.Id == DoorViewModel.DoorModel.FkDataDoorContact);
                    SelectedInputIndex = Inputs.IndexOf(SelectedInput);
                }
            }

            // Schedules
            var schedules = DoorViewModel.Schedules;

            if (schedules.Any())
            {
                foreach (var schedule in schedules)
                {
                    Schedules.Add(schedule);
                }

                // Replaces the list with a new sorted one, so the index lookup below must run
                // after this to point into the sorted order.
                Schedules = Schedules.OrderBy(schedule => schedule.Description).ToList();

                if (DoorViewModel.DoorModel.FkDoorContactSchedule != -1)
                {
                    // A null FkDoorContactSchedule passes the -1 check and is looked up as 0
                    // through GetValueOrDefault(). No match gives index -1, so the setter stores
                    // 0.
                    SelectedShuntSchedule = Schedules.Find(bc => bc.Id == DoorViewModel.DoorModel.FkDoorContactSchedule.GetValueOrDefault());

                    SelectedShuntScheduleIndex = SelectedShuntSchedule != null
                        ? Schedules.IndexOf(SelectedShuntSchedule)
                        : -1;
                }
            }
        }
    }
}
