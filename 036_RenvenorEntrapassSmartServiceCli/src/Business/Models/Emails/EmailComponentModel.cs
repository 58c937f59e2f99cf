/*
 * A plain data holder carrying one component id, kept as a string.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Emails
{
    public class EmailComponentModel
    {
        public string ComponentId { get; set; }
    }
}
