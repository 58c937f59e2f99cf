/*
 * Makes the list's first item the single selection, and does nothing when the list or its items
 * are null or empty.
 */
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.NOV
{
    public static class NListBoxExtensions
    {
        public static void SelectFirstItem(this NListBox list)
        {
            if (list?.Items?.Count > 0)
            {
                var firstItem = list.Items[0];
                list.Selection.SingleSelect(firstItem);
            }
        }
    }
}
