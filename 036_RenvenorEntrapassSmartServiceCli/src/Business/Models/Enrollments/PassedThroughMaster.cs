/*
 * Enumerates two roles, Master at 0, which is the default, and Slave at 1.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments
{
    public enum PassedThroughMaster
    {
        Master,
        Slave
    }
}
