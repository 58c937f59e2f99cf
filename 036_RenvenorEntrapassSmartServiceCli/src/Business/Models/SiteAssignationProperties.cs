/*
 * Defines site assignment levels, in which the last three names alias the first three values.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum SiteAssignationProperties
    {
        Both = 0,
        OnlyConnection = 1,
        OnlySite = 2,
        ReadWrite = 3,
        /// <summary>
        /// Aliases share numbers: Administrator equals Both (0), Manager equals OnlyConnection (1)
        /// and Standard equals OnlySite (2). Comparisons cannot tell them apart, and ToString may
        /// return either name.
        /// </summary>
        Administrator = Both,
        Manager = OnlyConnection,
        Standard = OnlySite
    }
}
