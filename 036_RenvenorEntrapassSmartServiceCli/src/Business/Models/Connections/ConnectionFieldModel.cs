
/*
 * Holds one connection's id, component type, description and optional extra fields. Every value is
 * read and written through the ModelBase GetProperty and SetProperty helpers rather than through
 * backing fields. Several property names, such as Description1, Description2, Cluster and
 * EnableMac, match the strings that ToStringArray produces.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Connections
{
    public class ConnectionFieldModel : ModelBase, IConnectionModel, IComponent
    {
        public int Id
        {
            get { return GetProperty<int>(); }
            set { SetProperty(value);}
        }
        public ComponentType Component
        {
            get { return GetProperty<ComponentType>(); }
            set { SetProperty(value);}
        }
        public string Description
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value);}
        }

        /// <summary>
        /// SiteId and GatewayId are plain ints, while Cluster below is a string, even though
        /// ToStringArray maps the SiteId flag to the name "Cluster".
        /// </summary>
        public int SiteId
        {
            get { return GetProperty<int>(); }
            set { SetProperty(value);}
        }

        public int GatewayId
        {
            get { return GetProperty<int>(); }
            set { SetProperty(value);}
        }

        public string Description1
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value);}
        }

        public string Description2
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value);}
        }

        public CommissioningStates CommissioningStateAsParent
        {
            get { return GetProperty<CommissioningStates>(); }
            set { SetProperty(value);}
        }

        public string Cluster
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value);}
        }

        public string GsiType
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value);}
        }

        /// <summary>
        /// The property shares its name with its enum type, and C# resolves ConnectionType? in the
        /// getter to the type. Like EnableMac and Externaltype, it is nullable, so it can hold no
        /// value at all.
        /// </summary>
        public ConnectionType? ConnectionType
        {
            get { return GetProperty<ConnectionType?>(); }
            set { SetProperty(value);}
        }

        public bool? EnableMac
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value);}
        }

        public int? Externaltype
        {
            get { return GetProperty<int?>(); }
            set { SetProperty(value);}
        }
    }
}
