/*
 * Event data carrying a single selected list box item to event handlers.
 */
using Nevron.Nov.UI;
using System;

namespace Renvenor.Entrapass.Web.UI.Configuration.AccessLevel
{
    public class SelectionChangedEventArgs : EventArgs
    {
        public NListBoxItem SelectedItem { get; set; }
    }
}
