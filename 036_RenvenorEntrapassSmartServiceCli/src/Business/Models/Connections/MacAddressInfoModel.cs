/*
 * Holds a connection's identifier and description in ModelBase-backed properties, and derives
 * whether the connection exists from that identifier.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Connections
{
    public class MacAddressInfoModel : ModelBase, IConnectionModel
    {
        /// <summary>
        /// Gets or sets the connection Id
        /// </summary>
        public int ConnectionId
        {
            get
            {
                return GetProperty<int>();
            }
            set
            {
                SetProperty(value);
                // Exists is computed from ConnectionId and has no setter, so its change notice
                // must be raised here, or listeners would not learn that it changed.
                OnPropertyChanged(nameof(Exists));
            }
        }


        /// <summary>
        /// Get or sets the description of the model
        /// </summary>
        public string Description
        {
            get
            {
                return GetProperty<string>();
            }
            set
            {
                SetProperty(value);
            }
        }

        /// <summary>
        /// Exist
        /// </summary>
        public bool Exists
        {
            get
            {
                // Only positive identifiers count. For example, ConnectionId 0 or -1 gives false,
                // and 7 gives true.
                return ConnectionId > 0;
            }
        }

        ///<inheritdoc />
        public int Id
        {
            get
            {
                return GetProperty<int>();
            }
            set
            {
                SetProperty(value);
            }
        }

        ///<inheritdoc />
        public ComponentType Component
        {
            get
            {
                // Always Connection; this value is not stored in the model.
                return ComponentType.Connection;
            }
        }
    }
}
