namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// What an operator may do on one kind of page. The login answer carries no page rights, so
    /// an operator's pages grant nothing until set.
    /// </summary>
    public class PagePermissions
    {
        public bool CanNew { get; set; }

        public bool CanSave { get; set; }

        public bool CanSaveAs { get; set; }

        public bool CanDelete { get; set; }
    }
}
