namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class CardInfoLabelsDto
    {
    }
}
