namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards
{
    /// <summary>
    /// One page of the card holder list: the filter, where the page starts, its size and order.
    /// </summary>
    public class CardOptions
    {
        public string Filter { get; set; }

        public string Contains { get; set; }

        public int? NumberOfCards { get; set; }

        public int? ListIndex { get; set; }

        public int? ListStartValue { get; set; }

        public string FieldNameOrderBy { get; set; }

        public string ListFieldFilter { get; set; }
    }
}
