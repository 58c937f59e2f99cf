using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.Web.UI.Home
{
    /// <summary>
    /// The view model for the welocome view
    /// </summary>
    public class HomeViewModel : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HomeViewModel"/> class.
        /// </summary>
        public HomeViewModel()
        {
        }

        #region PublicProperties

        /// <summary>
        /// This property is read directly each time and raises no change notification.
        /// </summary>
        public string OperatorName => ApplicationContext.SmartService.Operator.OperatorName;

        public NImageFill OperatorPicture
        {
            get => GetProperty<NImageFill>();
            set => SetProperty(value);
        }

        public ENVisibility OperatorPictureVisibility
        {
            get => GetProperty<ENVisibility>();
            set => SetProperty(value);
        }

        #endregion

        #region Methods

        #region BackgroundTasksCallers 

        /// <summary>
        /// Loads the picture of the current operator
        /// </summary>
        /// <param name="cancellationToken">Cancellation token to cancel the operation</param>
        /// <returns>A background <see cref="Task"/> instance, which gets the picture from the service and maps the data to view</returns>
        public async Task LoadOperatorPicture(CancellationToken cancellationToken)
        {
            // The picture is fetched for the operator currently signed in to the smart service.
            var picture = await Renvenor.Entrapass.Web.UI.ApplicationContext.Current.OperatorService.GetPictureAsync(Renvenor.Entrapass.Web.UI.ApplicationContext.Current.SmartService.Operator.OperatorID, cancellationToken);
            // A null result shows the placeholder and leaves the previous picture unchanged. A
            // non-null result hides the placeholder before the new picture is set.
            if (picture != null)
            {
                OperatorPictureVisibility = ENVisibility.Collapsed;
                this.OperatorPicture = new NImageFill(NImage.FromBytes(picture.ImageBuffer));

            }
            else
            {
                OperatorPictureVisibility = ENVisibility.Visible;
            }
        }
        #endregion

        #endregion
    }
}
