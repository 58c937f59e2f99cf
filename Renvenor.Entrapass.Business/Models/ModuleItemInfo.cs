namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A module of a controller as its advanced settings list it: the usage of its two I/O smart
    /// terminals, as the server numbers them (as text).
    /// </summary>
    public class ModuleItemInfo
    {
        public string ModuleTerminal1Usage { get; set; }

        public string ModuleTerminal2Usage { get; set; }
    }
}
