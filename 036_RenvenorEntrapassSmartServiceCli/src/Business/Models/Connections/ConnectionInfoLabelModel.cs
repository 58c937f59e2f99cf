
/*
 * Links a connection info record, by ConnectionInfoId, to a primary and a secondary name, all
 * stored through the ModelBase property helpers.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Connections
{
    public class ConnectionInfoLabelModel : ModelBase
    {
        public int ConnectionInfoId 
        {
            get { return GetProperty<int>(); }
            set { SetProperty(value);}
        }

        public string PrimaryName
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value);}
        }

        public string SecondaryName
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value);}
        }
    }
}
