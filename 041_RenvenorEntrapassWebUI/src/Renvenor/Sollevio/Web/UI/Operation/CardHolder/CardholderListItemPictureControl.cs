/*
 * Wraps a lazy-loading picture widget for one cardholder list item and binds the view model's
 * picture and loading-visibility properties onto it, one way.
 */
using System.Linq.Expressions;
using Renvenor.Entrapass.Web.UI.Controls.LazyPicture;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    public class CardholderListItemPictureControl : ControlBase
    {
        #region Fields

        /// <summary>
        /// Read only once, when the inner picture control is built, so changing tooltip behaviour
        /// means constructing a new instance.
        /// </summary>
        private readonly bool displayTooltip;
        private readonly CardholderListItemViewModel viewModel;

        #endregion

        #region Controls

        private LazyPictureControl lazyPictureControl;

        #endregion

        #region Constructor

        public CardholderListItemPictureControl(CardholderListItemViewModel viewModel, bool displayTooltip)
        {
            this.displayTooltip = displayTooltip;
            this.viewModel = viewModel;

            // Components must be created before bindings, because both bindings target
            // lazyPictureControl.
            this.InitializeComponents();
            this.InitializeBindings();
        }

        #endregion

        #region Overriden Methods

        public override NWidget GetWidget()
        {
            // The inner picture control itself is the exposed widget, with no surrounding
            // container.
            return this.lazyPictureControl;
        }

        #endregion

        #region Private Methods

        private void InitializeBindings()
        {
            // Picture values pass through DeepCloneConverter before reaching the widget, and
            // OneWay means edits never flow back to the view model.
            this.Binding(viewModel, vm => vm.CardholderPicture).On(this.lazyPictureControl, w => w.Picture)
                .Converter(new DeepCloneConverter()).OneWay();
            this.Binding(viewModel, vm => vm.CardholderPictureLoadingVisibility).On(this.lazyPictureControl,
                w => w.LoadingVisibility).OneWay();
        }

        private void InitializeComponents()
        {
            // CreateControl receives a factory rather than an instance.
            this.lazyPictureControl = this.CreateControl(() => new LazyPictureControl(this.displayTooltip));

        }

        #endregion
    }
}
