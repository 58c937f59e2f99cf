/*
 * Holds system-wide totals for sites, connections, controllers, doors and other record kinds as
 * nullable integers kept through inherited GetProperty and SetProperty calls. There is no
 * commissioning breakdown, and no value is derived from another.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Systems
{
    public class SystemCountsModel : ModelBase
    {
        #region Properties
        /// <summary>
        /// SiteCount, ConnectionCount, ControllerCount and DoorCount share names with
        /// DeviceCountsModel, but the two classes are unrelated types and nothing copies values
        /// between them.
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

		public int? DoorCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		/// <summary>
		/// CardCount and the totals after it cover record kinds with no device counterpart. Like
		/// the rest, they are int? and are plain stored values.
		/// </summary>
		public int? CardCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? PanelCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? OperatorCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? ReportCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? AccessLevelCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? ScheduleCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? GoPassCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		public int? ActionSchedulerCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }
        #endregion
	}
}
