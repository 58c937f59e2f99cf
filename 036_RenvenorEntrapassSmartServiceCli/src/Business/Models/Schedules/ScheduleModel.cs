/*
 * Holds a schedule: its gateway site, names, two optional flags, its state and a list of
 * ScheduleIntervalModel entries. Every value passes through the base class accessors.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules
{
    /// <summary>
    /// The Schedule members, filled by name from the ScheduleDto.
    /// </summary>
    public class ScheduleModel : ModelBase
    {
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public int GatewaySiteId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string PrimaryName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string SecondaryName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// AllValid and Extended are nullable, so an unset null stays distinct from false.
        /// </summary>
        public bool? AllValid
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? Extended
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The setter replaces the whole list; adding or removing intervals on the held list never
        /// calls it.
        /// </summary>
        public List<ScheduleIntervalModel> Intervals
        {
            get => GetProperty<List<ScheduleIntervalModel>>();
            set => SetProperty(value);
        }

        public DataComponentState State
        {
            get => GetProperty<DataComponentState>();
            set => SetProperty(value);
        }
    }
}
