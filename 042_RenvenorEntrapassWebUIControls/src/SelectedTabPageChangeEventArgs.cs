/*
 * Carries the old and new selection values of a tab selection change; CTab passes index values,
 * with -1 as the old value after a removal.
 */
using System;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public class SelectedTabPageChangeEventArgs : EventArgs
    {
        public object OldValue { get; }

        public object NewValue { get; }

        public SelectedTabPageChangeEventArgs(object oldIndex, object newIndex)
        {
            OldValue = oldIndex;
            NewValue = newIndex;
        }
    }
}
