using Nevron.Nov.UI;
using Nevron.Nov.Graphics;

namespace Renvenor.Entrapass.Web.UI
{
    public class ContentPanelWidget : ContentWidgetBase
    {
        private NWidget widget;
        private NUserPanel containerWidget;

        /// <summary>
        /// Hosts the given widget alone in a user panel so it can be exposed through GetWidget.
        /// </summary>
        public ContentPanelWidget(NWidget nPanelWidget)
        {
            this.widget = nPanelWidget;
            containerWidget = new NUserPanel();
            // Apply the widget into the containerWidget
            containerWidget.Add(widget);

            // Ensure the panel size adapts to its content
            containerWidget.SetFx(NBoxElement.PreferredHeightProperty, "$FirstChild.DesiredHeight");
            // The container's preferred size follows its first child, so the passed widget must
            // stay the only or first child.
            containerWidget.SetFx(NBoxElement.PreferredWidthProperty, "$FirstChild.DesiredWidth");

            // Bind the widget's width and height to its parent's width and height
            widget.SetFx(NBoxElement.WidthProperty, "$Parent.Width");
            // The child fills the container while the container is sized from the child's desired
            // size, so the desired size, not the bound size, drives layout.
            widget.SetFx(NBoxElement.HeightProperty, "$Parent.Height");
            // Pinned to the origin so the child covers the container exactly.
            widget.X = 0;
            widget.Y = 0;
          }

        public override NWidget GetWidget()
        {
            return containerWidget;
        }
    }
}
