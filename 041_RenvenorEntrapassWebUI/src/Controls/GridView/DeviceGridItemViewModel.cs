/*
 * A view model that holds a bindable Description, which starts as an empty string rather than
 * null.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.GridView
{
    public class DeviceGridItemViewModel : ViewModelBase
    {
        public DeviceGridItemViewModel()
        {
            Description = string.Empty;
        }


        public string Description
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
