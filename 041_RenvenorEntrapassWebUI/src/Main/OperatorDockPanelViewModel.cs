using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Main
{
    /// <summary>
    /// The signed-in operator as the operator bar and the home page show it: name, picture, account
    /// and the company logo.
    /// </summary>
    public class OperatorDockPanelViewModel : ViewModelBase
    {
        public string OperatorName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string AccountName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public NImageFill OperatorPicture
        {
            get => GetProperty<NImageFill>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The placeholder shows until a picture is loaded.
        /// </summary>
        public ENVisibility OperatorPictureSymbolLabelVisibility
        {
            get => GetProperty(ENVisibility.Visible);
            set => SetProperty(value);
        }

        public NImage CompanyLogo
        {
            get => GetProperty<NImage>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Reads the operator's name from the session, then the operator's picture and the
        /// system's logo from the server.
        /// </summary>
        public async Task LoadAsync(CancellationToken cancellationToken)
        {
            OperatorName = ApplicationContext.SmartService.Operator.OperatorName;

            var picture = await ApplicationContext.OperatorService.GetPictureAsync(ApplicationContext.SmartService.Operator.OperatorID, cancellationToken);
            if (picture?.ImageBuffer != null)
            {
                OperatorPicture = new NImageFill(NImage.FromBytes(picture.ImageBuffer));
                OperatorPictureSymbolLabelVisibility = ENVisibility.Collapsed;
            }

            var logo = await ApplicationContext.SystemService.GetLogoAsync(cancellationToken);
            if (logo?.ImageBuffer != null)
            {
                CompanyLogo = NImage.FromBytes(logo.ImageBuffer);
            }
        }
    }
}
