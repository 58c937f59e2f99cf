namespace Renvenor.Entrapass.Web.UI
{
    /// <summary>
    /// Handed to <see cref="IView.Destroy"/>; a view that must stay open sets Cancel.
    /// </summary>
    public class ViewDestroyOptions
    {
        public bool Cancel { get; set; }
    }
}
