/*
 * Names the page moves a pagination control can request, plus Default.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.Pagination
{
    public enum PaginationDirection
    {
        Default,
        FirstPage,
        Forward,
        Backward,
        LastPage
    }
}
