// Stand-in for the Nevron Open Vision library (Nevron.Nov.Windows): the WinForms control that hosts a
// root widget. Plain: it holds the widget and keeps its size in step with the control; nothing is drawn.
using System;
using Nevron.Nov.UI;

namespace Nevron.Nov.Windows
{
    public class NNovWidgetHost<T> : System.Windows.Forms.Control where T : NWidget
    {
        T widget;

        public NNovWidgetHost()
        {
        }

        public NNovWidgetHost(T widget)
        {
            Widget = widget;
        }

        public T Widget
        {
            get => widget;
            set
            {
                widget = value;
                SyncSize();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SyncSize();
        }

        void SyncSize()
        {
            if (widget == null) return;
            widget.Width = Width;
            widget.Height = Height;
        }
    }
}
