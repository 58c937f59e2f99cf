using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.PlatformDependent;

namespace Renvenor.Entrapass.Web.UI
{
    /// <summary>
    /// Wraps a widget in order to access useful methods in the visual tree.
    /// </summary>
    public class TestableContainerHost
    {
        /// <summary>
        /// This field is shadowed by the widget parameter of Dip2Px, which uses its own argument
        /// instead.
        /// </summary>
        private readonly IWidget widget;
        /// <summary>
        /// Replaced wholesale on each Refresh, so references taken from an earlier tree keep
        /// describing the old state.
        /// </summary>
        private TestableContainer container;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="widget">The root widget from which manipulation should start.</param>
        public TestableContainerHost(IWidget widget)
        {
            // Only the root is kept; the container tree is not built until Refresh is called, so
            // Container is null before that.
            this.widget = widget;
        }

        /// <summary>
        /// Gets the current container, available after <see cref="Refresh" /> has been called at least once.
        /// </summary>
        public TestableContainer Container => container;

        /// <summary>
        /// Gets A DispatcherBase object. Used for simulating input.
        /// </summary>
        public DispatcherBase Dispatcher => ApplicationContext.Current.Dispatcher;

        /// <summary>
        /// Simulates a click on a button.
        /// </summary>
        /// <param name="buttonBase">The button.</param>
        public void DoClick(NButtonBase buttonBase) =>
            Dispatcher.Invoke(() => buttonBase.DoClick());

        /// <summary>
        /// Refresh the <see cref="Container"/>.
        /// </summary>
        public void Refresh() => container = widget.GetTestableContainer();
        
        /// <summary>
        /// Helper to convert a value from a device to machine-independent value.
        /// For positions: Your X$3 will depend on DPI. 100% or 150% DPI.
        /// For sizes and coordinates (like font size,...): not needed.
        /// </summary>
        /// <param name="widget">Any widget that is currently active.</param>
        /// <param name="dip">The device independant pixel value.</param>
        /// <returns></returns>
        public double Dip2Px(NWidget widget, double dip) => dip * widget.OwnerDesktop.DIP2PX;
    }
}
