namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A report definition of the server (a row of its Reports list), offered by the report wizards.
    /// </summary>
    public class ReportInfo
    {
        public string ID { get; set; }

        public string Description { get; set; }
    }
}
