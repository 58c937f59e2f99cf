/*
 * Converts the system-wide device count DTO into DeviceCountsModel and replaces every missing
 * count with zero. Sites and connections carry only totals. Each other device kind carries a total
 * plus counts by commissioning outcome, and controllers also carry a failed count and a second set
 * of as-parent commissioning counts.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Systems
{
    using Services.Queries.Systems;

    public static class DeviceCountsModelMap
    {
        /// <summary>
        /// Because every field uses ?? 0, the model cannot tell a count the server left out from a
        /// real zero. A null DoorCount and a DoorCount of 0 both give 0.
        /// </summary>
        public static DeviceCountsModel ToModel(DeviceCountsDto dto)
        {
            DeviceCountsModel item =
                           new DeviceCountsModel
                           {
                               SiteCount = dto.ClusterCount ?? 0,
                               ConnectionCount = dto.SiteCount ?? 0,
                               ControllerCount = dto.ControllerCount ?? 0,
                               FailedControllerCount = dto.FailedControllerCount ?? 0,
                               ControllerCommissioningAsParentNotDone = dto.ControllerCommissioningAsParentNotDone ?? 0,
                               ControllerCommissioningAsParentRequested = dto.ControllerCommissioningAsParentRequested ?? 0,
                               ControllerCommissioningAsParentPassed = dto.ControllerCommissioningAsParentPassed ?? 0,
                               ControllerCommissioningAsParentFailed = dto.ControllerCommissioningAsParentFailed ?? 0,
                               ControllerCommissioningNotDone = dto.ControllerCommissioningNotDone ?? 0,
                               ControllerCommissioningRequested = dto.ControllerCommissioningRequested ?? 0,
                               ControllerCommissioningPassed = dto.ControllerCommissioningPassed ?? 0,
                               ControllerCommissioningFailed = dto.ControllerCommissioningFailed ?? 0,
                               DoorCount = dto.DoorCount ?? 0,
                               DoorCommissioningNotDone = dto.DoorCommissioningNotDone ?? 0,
                               DoorCommissioningRequested = dto.DoorCommissioningRequested ?? 0,
                               DoorCommissioningPassed = dto.DoorCommissioningPassed ?? 0,
                               DoorCommissioningFailed = dto.DoorCommissioningFailed ?? 0,
                               RelayCount = dto.RelayCount ?? 0,
                               RelayCommissioningNotDone = dto.RelayCommissioningNotDone ?? 0,
                               RelayCommissioningRequested = dto.RelayCommissioningRequested ?? 0,
                               RelayCommissioningPassed = dto.RelayCommissioningPassed ?? 0,
                               RelayCommissioningFailed = dto.RelayCommissioningFailed ?? 0,
                               InputCount = dto.InputCount ?? 0,
                               InputCommissioningNotDone = dto.InputCommissioningNotDone ?? 0,
                               InputCommissioningRequested = dto.InputCommissioningRequested ?? 0,
                               InputCommissioningPassed = dto.InputCommissioningPassed ?? 0,
                               InputCommissioningFailed = dto.InputCommissioningFailed ?? 0,
                               MatrixCount = dto.MatrixCount ?? 0,
                               MatrixCommissioningNotDone = dto.MatrixCommissioningNotDone ?? 0,
                               MatrixCommissioningRequested = dto.MatrixCommissioningRequested ?? 0,
                               MatrixCommissioningPassed = dto.MatrixCommissioningPassed ?? 0,
                               MatrixCommissioningFailed = dto.MatrixCommissioningFailed ?? 0,
                               CameraCount = dto.CameraCount ?? 0,
                               CameraCommissioningNotDone = dto.CameraCommissioningNotDone ?? 0,
                               CameraCommissioningRequested = dto.CameraCommissioningRequested ?? 0,
                               CameraCommissioningPassed = dto.CameraCommissioningPassed ?? 0,
                               CameraCommissioningFailed = dto.CameraCommissioningFailed ?? 0,
                               DscPartitionCount = dto.DscPartitionCount ?? 0,
                               DscPartitionCommissioningNotDone = dto.DscPartitionCommissioningNotDone ?? 0,
                               DscPartitionCommissioningRequested = dto.DscPartitionCommissioningRequested ?? 0,
                               DscPartitionCommissioningPassed = dto.DscPartitionCommissioningPassed ?? 0,
                               DscPartitionCommissioningFailed = dto.DscPartitionCommissioningFailed ?? 0,
                               DscZoneCount = dto.DscZoneCount ?? 0,
                               DscZoneCommissioningNotDone = dto.DscZoneCommissioningNotDone ?? 0,
                               DscZoneCommissioningRequested = dto.DscZoneCommissioningRequested ?? 0,
                               DscZoneCommissioningPassed = dto.DscZoneCommissioningPassed ?? 0,
                               DscZoneCommissioningFailed = dto.DscZoneCommissioningFailed ?? 0,
                           };
            return item;
        }
    }
}
