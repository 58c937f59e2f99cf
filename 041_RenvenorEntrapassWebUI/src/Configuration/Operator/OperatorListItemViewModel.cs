/*
 * Holds one operator's info record for an operator list entry, and keeps its picture,
 * loading-indicator visibility, widget visibility and picture control through the base class's
 * GetProperty/SetProperty store. The picture is fetched on request, and the loading indicator is
 * collapsed once that fetch ends.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;
using Renvenor.Entrapass.Web.UI.Configuration.Operator.Control;
using Renvenor.Entrapass.Web.UI.Helpers;

namespace Renvenor.Entrapass.Web.UI.Configuration.Operator
{
    public class OperatorListItemViewModel : ViewModelBase
    {
        public OperatorListItemViewModel(OperatorInfoFieldModel model)
        {
            // Model is fixed at construction and is what the picture load reads.
            Model = model;
        }

        public OperatorInfoFieldModel Model { get; }

        public NImage Picture
        {
            get => GetProperty<NImage>();
            set => SetProperty(value);
        }

        public ENVisibility OperatorPictureLoadingVisibility
        {
            get => GetProperty<ENVisibility>();
            set => SetProperty(value);
        }

        public ENVisibility WidgetVisibility
        {
            get => GetProperty<ENVisibility>();
            set => SetProperty(value);
        }
        
        public OperatorListItemPictureControl OperatorPictureControl
        {
            get => GetProperty<OperatorListItemPictureControl>();
            set => SetProperty(value);
        }

        public async Task LoadOperatorPictureAsync(CancellationToken cancellationToken)
        {
            // Cancellation is caught and ignored, so a cancelled load leaves Picture unchanged yet
            // still collapses the loading indicator; any other exception propagates and skips that
            // step.
            try
            {
                Picture = await OperatorPictureHelper.GetPictureForOperator(Model, cancellationToken);
            }
            catch (OperationCanceledException)
            {
            }

            OperatorPictureLoadingVisibility = ENVisibility.Collapsed;
        }
    }
}
