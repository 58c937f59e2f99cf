/*
 * Wraps a ScheduleIntervalDTO for data binding. Each property reads or writes the DTO field
 * directly and then calls NotifyPropertyChanged with its own name, so bound controls refresh and
 * DTO always holds the edited values. The int constructor builds a blank DTO and passes it to the
 * DTO constructor, so both paths end in the same single assignment. The day and holiday flags are
 * strings, not bools, so whoever binds or sets them must convert.
 */
using Indeed;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// An interval of a schedule as the schedule window edits it: its number, its times and, as
    /// the text of a bool, the days and holiday types it applies to.
    /// </summary>
    public class ScheduleIntervalInfo : Bindable
    {
        /// <summary>
        /// A new interval runs from "00:00" to "00:00", with every day and holiday flag set to
        /// false.ToString(), which is "False". Values set through the object initializer raise no
        /// change notifications.
        /// </summary>
        public ScheduleIntervalInfo(int intervalId)
            : this(new ScheduleIntervalDTO
            {
                IntervalID = intervalId,
                StartTime = "00:00",
                EndTime = "00:00",
                Monday = false.ToString(),
                Tuesday = false.ToString(),
                Wednesday = false.ToString(),
                Thursday = false.ToString(),
                Friday = false.ToString(),
                Saturday = false.ToString(),
                Sunday = false.ToString(),
                Holiday1 = false.ToString(),
                Holiday2 = false.ToString(),
                Holiday3 = false.ToString(),
                Holiday4 = false.ToString()
            })
        {
        }

        /// <summary>
        /// The DTO is kept, not copied, so edits through this object also change the caller's DTO.
        /// dto is not checked, so a null one fails on the first property read.
        /// </summary>
        public ScheduleIntervalInfo(ScheduleIntervalDTO dto)
        {
            DTO = dto;
        }

        public ScheduleIntervalDTO DTO { get; private set; }

        public int IntervalID
        {
            get { return DTO.IntervalID; }
            // The name passed to NotifyPropertyChanged must match the property name exactly, or
            // bindings to that property will not refresh. The same rule holds for every setter
            // below.
            set { DTO.IntervalID = value; NotifyPropertyChanged("IntervalID"); }
        }

        public string StartTime
        {
            get { return DTO.StartTime; }
            set { DTO.StartTime = value; NotifyPropertyChanged("StartTime"); }
        }

        public string EndTime
        {
            get { return DTO.EndTime; }
            set { DTO.EndTime = value; NotifyPropertyChanged("EndTime"); }
        }

        public string Monday
        {
            get { return DTO.Monday; }
            set { DTO.Monday = value; NotifyPropertyChanged("Monday"); }
        }

        public string Tuesday
        {
            get { return DTO.Tuesday; }
            set { DTO.Tuesday = value; NotifyPropertyChanged("Tuesday"); }
        }

        public string Wednesday
        {
            get { return DTO.Wednesday; }
            set { DTO.Wednesday = value; NotifyPropertyChanged("Wednesday"); }
        }

        public string Thursday
        {
            get { return DTO.Thursday; }
            set { DTO.Thursday = value; NotifyPropertyChanged("Thursday"); }
        }

        public string Friday
        {
            get { return DTO.Friday; }
            set { DTO.Friday = value; NotifyPropertyChanged("Friday"); }
        }

        public string Saturday
        {
            get { return DTO.Saturday; }
            set { DTO.Saturday = value; NotifyPropertyChanged("Saturday"); }
        }

        public string Sunday
        {
            get { return DTO.Sunday; }
            set { DTO.Sunday = value; NotifyPropertyChanged("Sunday"); }
        }

        public string Holiday1
        {
            get { return DTO.Holiday1; }
            set { DTO.Holiday1 = value; NotifyPropertyChanged("Holiday1"); }
        }

        public string Holiday2
        {
            get { return DTO.Holiday2; }
            set { DTO.Holiday2 = value; NotifyPropertyChanged("Holiday2"); }
        }

        public string Holiday3
        {
            get { return DTO.Holiday3; }
            set { DTO.Holiday3 = value; NotifyPropertyChanged("Holiday3"); }
        }

        public string Holiday4
        {
            get { return DTO.Holiday4; }
            set { DTO.Holiday4 = value; NotifyPropertyChanged("Holiday4"); }
        }
    }
}
