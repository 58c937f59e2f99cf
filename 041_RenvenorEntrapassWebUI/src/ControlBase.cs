/*
 * Child control widget that adds a parent link and a view falling back to the parent's view.
 */
using Nevron.Nov.UI;

// ReSharper disable once CheckNamespace
namespace Renvenor.Entrapass.Web.UI
{
    public abstract class ControlBase : ContentWidgetBase, IControl
    {
        private IView view;

        #region Interface
        public IView View
        {
            // Caches Parent's View on first read, or null without Parent.
            get { return view ??= Parent?.View; }
            set { view = value; }
        }

        public IControl Parent { get; set; }
        #endregion

        public static implicit operator NWidget(ControlBase view) => view.GetWidget();
    }
}
