/*
 * Holds per-type device tallies for a system as nullable integers stored through the inherited
 * GetProperty and SetProperty calls. After the site, connection and controller totals, each device
 * type repeats one pattern: a total plus four commissioning tallies for not done, requested,
 * passed and failed. Because every property is int?, a missing count can be held as null, apart
 * from a real zero. No property here is derived from another, so totals and state tallies are set
 * independently.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Systems
{
    public class DeviceCountsModel : ModelBase
    {
        #region Properties
        /// <summary>
        /// Site and connection totals have no commissioning breakdown. Controllers get two: one for
        /// their role as parent and one of their own.
        /// </summary>
        public int? SiteCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? ConnectionCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? ControllerCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		/// <summary>
		/// FailedControllerCount is a separate tally and is not computed from the controller
		/// commissioning counts below, so a null here says nothing about them.
		/// </summary>
		public int? FailedControllerCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		/// <summary>
		/// The AsParent group tracks controller commissioning in the parent role, apart from the
		/// plain ControllerCommissioning group that follows. The two groups use the same four
		/// states and are never merged or compared here.
		/// </summary>
		public int? ControllerCommissioningAsParentNotDone
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? ControllerCommissioningAsParentRequested
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? ControllerCommissioningAsParentPassed
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? ControllerCommissioningAsParentFailed
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		/// <summary>
		/// These are the same four states for the controller itself. For example, Passed = 3 and
		/// Failed = 1 are stored as given, with no check that 3 + 1 plus the other states matches
		/// ControllerCount.
		/// </summary>
		public int? ControllerCommissioningNotDone
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? ControllerCommissioningRequested
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? ControllerCommissioningPassed
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? ControllerCommissioningFailed
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		/// <summary>
		/// From doors on, each type keeps the same five members in the same order: Count, then
		/// NotDone, Requested, Passed and Failed.
		/// </summary>
		public int? DoorCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? DoorCommissioningNotDone
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? DoorCommissioningRequested
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? DoorCommissioningPassed
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? DoorCommissioningFailed
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		/// <summary>
		/// A relay's total and its four states are independent values. A partial fill such as
		/// RelayCount = 4 with only RelayCommissioningPassed = 4 leaves the other three unassigned,
		/// and nothing here fills them in.
		/// </summary>
		public int? RelayCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? RelayCommissioningNotDone
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? RelayCommissioningRequested
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? RelayCommissioningPassed
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? RelayCommissioningFailed
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		/// <summary>
		/// Input tallies repeat the same five-member layout as doors and relays.
		/// </summary>
		public int? InputCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? InputCommissioningNotDone
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? InputCommissioningRequested
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? InputCommissioningPassed
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? InputCommissioningFailed
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		/// <summary>
		/// Matrix tallies repeat the layout, and no group sums its states into its Count.
		/// </summary>
		public int? MatrixCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? MatrixCommissioningNotDone
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? MatrixCommissioningRequested
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? MatrixCommissioningPassed
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? MatrixCommissioningFailed
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		/// <summary>
		/// Camera tallies use the same five-member layout.
		/// </summary>
		public int? CameraCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? CameraCommissioningNotDone
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? CameraCommissioningRequested
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? CameraCommissioningPassed
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? CameraCommissioningFailed
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		/// <summary>
		/// The DscPartition and DscZone groups close the list with the same layout, partition first
		/// and zone after.
		/// </summary>
		public int? DscPartitionCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? DscPartitionCommissioningNotDone
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? DscPartitionCommissioningRequested
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? DscPartitionCommissioningPassed
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? DscPartitionCommissioningFailed
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? DscZoneCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? DscZoneCommissioningNotDone
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? DscZoneCommissioningRequested
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? DscZoneCommissioningPassed
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? DscZoneCommissioningFailed
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }
        #endregion
	}
}
