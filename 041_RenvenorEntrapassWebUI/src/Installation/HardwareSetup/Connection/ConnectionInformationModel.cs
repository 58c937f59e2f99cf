/*
 * Holds a connection information entry: a name in two languages, a field value and a site info id.
 * Each value is read and written through ViewModelBase's GetProperty and SetProperty.
 */
using System;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Connection
{
    public class ConnectionInformationModel : ViewModelBase
    {
        public String PrimaryName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public String SecondaryName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public String FieldValue
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public Int32 SiteInfoId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }
    }
}
