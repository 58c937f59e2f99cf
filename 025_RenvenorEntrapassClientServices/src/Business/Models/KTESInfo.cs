namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A KTES unit as the client works with it.
    /// </summary>
    public class KTESInfo
    {
        public string ID { get; set; }
    }
}
