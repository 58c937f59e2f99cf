using Nevron.Nov.Dom;
using Renvenor.Entrapass.Web.NOV;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    /// <summary>
    /// Selection of table rows and cells, kept as the "Selected" user class so the theme's
    /// selected styles apply to them.
    /// </summary>
    public static class CTableSelectionExtensions
    {
        const string SelectedUserClass = "Selected";

        public static bool GetIsSelected(this NElement element)
        {
            return element.HasUserClass(SelectedUserClass);
        }

        public static void SetIsSelected(this NElement element, bool isSelected)
        {
            if (isSelected)
            {
                element.AddUserClass(SelectedUserClass);
            }
            else
            {
                element.RemoveUserClass(SelectedUserClass);
            }
        }
    }
}
