/*
 * Shows one operator's picture in a list item by wrapping a LazyPictureControl. The picture and
 * its loading indicator come one-way from the item's view model. The picture passes through
 * DeepCloneConverter on its way to the control.
 */
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls.LazyPicture;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Configuration.Operator.Control
{
    public class OperatorListItemPictureControl : ControlBase
    {
        private readonly bool displayTooltip;
        private readonly OperatorListItemViewModel viewModel;

        private LazyPictureControl lazyPictureControl;

        /// <summary>
        /// Fields are assigned before InitializeComponents because the factory lambda reads
        /// displayTooltip. Components are created before bindings attach to them.
        /// </summary>
        public OperatorListItemPictureControl(OperatorListItemViewModel viewModel, bool displayTooltip)
        {
            this.displayTooltip = displayTooltip;
            this.viewModel = viewModel;

            this.InitializeComponents();
            this.InitializeBindings();
        }

        public override NWidget GetWidget()
        {
            return (NWidget)this.lazyPictureControl;
        }

        private void InitializeBindings()
        {
            this.Binding(this.viewModel, vm => vm.Picture)
              .On(this.lazyPictureControl, w => w.Picture)
              .Converter(new DeepCloneConverter())
              .OneWay();

            this.Binding(this.viewModel, vm => vm.OperatorPictureLoadingVisibility)
              .On(this.lazyPictureControl, w => w.LoadingVisibility)
              .OneWay();
        }

        private void InitializeComponents()
        {
            // displayTooltip is passed as the first constructor argument; the second is always
            // false here.
            this.lazyPictureControl = this.CreateControl(() => new LazyPictureControl(this.displayTooltip, false));
        }
    }
}
