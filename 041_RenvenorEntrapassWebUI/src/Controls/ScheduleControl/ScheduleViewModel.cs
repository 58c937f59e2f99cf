/*
 * Holds the state behind the schedule picker: the owner or door whose schedules are listed, the
 * chosen schedule and its extended flag, and the table body and header that get styled. List calls
 * go straight to the schedule and door services. Single schedules fetched through GetAsync are
 * cached per ID for this instance's lifetime. FilterNoExtendedSchedule fetches each schedule in
 * turn to drop the extended ones.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;

namespace Renvenor.Entrapass.Web.UI.Controls.ScheduleControl
{
    public class ScheduleViewModel : ViewModelBase
    {
        /// <summary>
        /// Cache keyed by schedule ID, filled only by GetAsync and never cleared.
        /// </summary>
        private Dictionary<int, ScheduleModel> loadedScheduleList = null;

        public ScheduleViewModel()
        {
            this.loadedScheduleList = new Dictionary<int, ScheduleModel>();
        }

        public DoorFieldModel DoorFieldModel
        {
            get => GetProperty<DoorFieldModel>();
            set
            {
                SetProperty<DoorFieldModel>(value);
                // Setting a door marks this as a door schedule, and setting null clears the mark.
                // IsDoorSchedule has a private setter, so this is the only place it changes.
                IsDoorSchedule = value != null;
            }
        }

        public ScheduleModel ScheduleModel
        {
            get => GetProperty<ScheduleModel>();
            set => SetProperty<ScheduleModel>(value);
        }

        public List<ScheduleModel> ScheduleModelList
        {
            get => GetProperty<List<ScheduleModel>>();
            set => SetProperty<List<ScheduleModel>>(value);
        }

        public bool IsDoorSchedule
        {
            get => GetProperty<bool>();
            private set => SetProperty<bool>(value);
        }

        public int OwnerId
        {
            get => this.GetProperty<int>();
            set => this.SetProperty<int>(value);
        }

        public int? PreviousSelectedScheduleId
        {
            get => GetProperty<int?>();
            set => SetProperty<int?>(value);
        }

        public int ScheduleId
        {
            get => this.GetProperty<int>();
            set => this.SetProperty<int>(value);
        }

        public bool AllowExtended
        {
            get => this.GetProperty<bool>();
            set => this.SetProperty<bool>(value);
        }

        public bool? IsExtend
        {
            get => this.GetProperty<bool?>();
            set => this.SetProperty<bool?>(value);
        }

        /// <summary>
        /// Set from outside, for example by EncoderTableControl's second constructor.
        /// TableCellTheme and TableHeaderTheme need it to be set first.
        /// </summary>
        public CTableBody TableBody
        {
            get => this.GetProperty<CTableBody>();
            set => this.SetProperty<CTableBody>(value);
        }

        public CTableHeader TableHeader
        {
            get => this.GetProperty<CTableHeader>();
            set => this.SetProperty<CTableHeader>(value);
        }

        public Task<IEnumerable<ScheduleFieldModel>> GetListOwnerAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            // Asks for the owner's list with false and the Standard extra field type fixed; only
            // OwnerId varies.
            return ApplicationContext.Current.ScheduleService.GetListOwnerAsync(this.OwnerId, false, ScheduleExtraFieldType.Standard, cancellationToken);
        }

        public Task<IEnumerable<ScheduleFieldModel>> GetListNoExtendedByOwnerAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            return ApplicationContext.Current.ScheduleService.GetListNoExtendedByOwnerAsync(this.OwnerId, cancellationToken);
        }

        public Task<(DoorModel door, IEnumerable<ScheduleFieldModel> schedules)> GetDoorScheduleListAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            // Returns the door together with its schedules as a tuple, based on the current
            // DoorFieldModel.
            return ApplicationContext.Current.DoorService.GetScheduleListAsync(DoorFieldModel, cancellationToken);
        }

        public async Task GetAsync(int scheduleId, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A cache hit skips the service call. On a miss the result is added under its ID, so a
            // later call for the same ID reuses it.
            if (this.loadedScheduleList.ContainsKey(scheduleId))
            {
                this.ScheduleModel = this.loadedScheduleList[scheduleId];
            }
            else
            {
                this.ScheduleModel =  await this.ApplicationContext.ScheduleService.GetAsync(scheduleId, cancellationToken);
                this.loadedScheduleList.Add(scheduleId, this.ScheduleModel);
            }
            // Copies the loaded schedule's Extended flag into IsExtend on both the cached and the
            // fetched path, so bindings on IsExtend update.
            this.IsExtend = this.ScheduleModel.Extended;
        }

        public void TableCellTheme(int startCellNumber, int endCellNumber, string userClass)
        {
            // Both bounds are inclusive: 2 and 4 style cells 2, 3 and 4 in every body row.
            for (int cell = startCellNumber; cell <= endCellNumber; cell++)
            {
                for (int row=0;row < this.TableBody.Count;row++)
                {
                    this.TableBody.Rows[row].Cells[cell].UserClass = userClass;
                }
            }
        }

        public void TableHeaderTheme(int startCellNumber, int endCellNumber, string userClass)
        {
            // Same inclusive range as TableCellTheme, applied to each header row.
            for (int row = 0; row < this.TableHeader.Count; row++)
            {
                for (int cell = startCellNumber; cell <= endCellNumber; cell++)
                {
                    this.TableHeader.Rows[row].Cells[cell].UserClass = userClass;
                }
            }
        }

        public async Task<ScheduleModel> GetScheduleByIdAsync(int scheduleId, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Always calls the service and never reads or fills the GetAsync cache.
            return await this.ApplicationContext.ScheduleService.GetAsync(scheduleId, cancellationToken);
        }

        /// <summary>
        /// Makes one service call per schedule, one after another, so the time taken grows with the
        /// list length.
        /// </summary>
        public async Task<IEnumerable<ScheduleFieldModel>> FilterNoExtendedSchedule(IEnumerable<ScheduleFieldModel> schedules, CancellationToken cancellationToken)
        {
            
            foreach (var schedule in schedules)
            {
                ScheduleModel scheduleModel = await this.GetScheduleByIdAsync(schedule.Id, cancellationToken);
                if (scheduleModel.Extended == true)
                {
                    // Reassigning schedules does not affect the running foreach, which keeps
                    // walking the original sequence. Each pass adds another lazy filter that drops
                    // one extended ID.
                    schedules = schedules.Where(sch => sch.Id != schedule.Id);
                }
                
            }
            // The result is a deferred chain of Where filters, run again each time the caller
            // enumerates it.
            return schedules;
        }

    }
}
