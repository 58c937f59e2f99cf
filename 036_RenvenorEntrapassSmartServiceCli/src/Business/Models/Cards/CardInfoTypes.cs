namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards
{
    /// <summary>
    /// What a card holder's additional information field holds: free text, a date, or one of the values already given.
    /// </summary>
    public enum CardInfoTypes
    {
        Text,
        Date,
        Choice
    }
}
