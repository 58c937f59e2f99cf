/*
 * Carries a single optional Ownerid, which is null when not set.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Elevators
{
    public class ElevatorOptions
    {
        public int? Ownerid { get; set; }
    }
}
