/*
 * Exposes the data-collection setting, starting from the stored configuration value. Applying it
 * writes the same value to the configuration and to the analytics service.
 */
using System.Linq.Expressions;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Main.Options.Analytic
{
    public class OptionsAnalyticViewModel : ViewModelBase
    {
        public OptionsAnalyticViewModel()
        {
            // An unset (null) AllowTracking value is shown as false.
            this.AllowDataCollection = ApplicationContext.Current.AppConfig.AllowTracking ?? false;
        }

        public bool AllowDataCollection
        {
            get => this.GetProperty<bool>( nameof(this.AllowDataCollection) );
            set => this.SetProperty( value, nameof(this.AllowDataCollection) );
        }

        public void SetDataCollectionSetting()
        {
            ApplicationContext.Current.AppConfig.AllowTracking = AllowDataCollection;
            // Both places are updated together so the stored setting and live tracking agree.
            ApplicationContext.Current.Analytics.AllowTracking = AllowDataCollection;
        }
    }
}
