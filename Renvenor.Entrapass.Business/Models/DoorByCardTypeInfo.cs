namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A door that a card type's access group opens, as the doors by card type report lists it.
    /// </summary>
    public class DoorByCardTypeInfo
    {
        public string CardTypeDescription { get; set; }

        public string CardAccessGroupDescription { get; set; }
    }
}
