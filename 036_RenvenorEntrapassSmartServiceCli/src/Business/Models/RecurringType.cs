namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum RecurringType
    {
        Yearly = 0
    }
}
