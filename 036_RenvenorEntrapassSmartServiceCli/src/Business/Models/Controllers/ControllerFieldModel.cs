/*
 * Holds a controller's editable fields: its id, site, gateway and connection links, descriptions,
 * commissioning state and optional type settings. Each value is read and written through the
 * GetProperty and SetProperty helpers inherited from ModelBase, not through backing fields. The
 * component kind is the only value that is not stored. It always returns Controller and has no
 * setter.
 */
using System;
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers {
    public class ControllerFieldModel : ModelBase, IControllerModel, IComponent {
        public int Id {
            get { return GetProperty<int>(); }
            set { SetProperty(value); }
        }
        public ComponentType Component {
            get { return ComponentType.Controller; }
        }
        public string Description {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }
        /// <summary>
        /// Nullable, so a controller may have no site. The same applies to KtType,
        /// SynchronizationType and Externaltype below.
        /// </summary>
        public Nullable<int> SiteId {
            get { return GetProperty<Nullable<int>>(); }
            set { SetProperty(value); }
        }
        public int GatewayId {
            get { return GetProperty<int>(); }
            set { SetProperty(value); }
        }
        public int ConnectionId {
            get { return GetProperty<int>(); }
            set { SetProperty(value); }
        }
        public string Description1 {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }
        public string Description2 {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }
        public CommissioningStates CommissioningStateAsParent {
            get { return GetProperty<CommissioningStates>(); }
            set { SetProperty(value); }
        }
        public Nullable<KTTypes> KtType {
            get { return GetProperty<Nullable<KTTypes>>(); }
            set { SetProperty(value); }
        }
        /// <summary>
        /// Takes an AntiPassbackTypes value, or null when none is set.
        /// </summary>
        public Nullable<AntiPassbackTypes> SynchronizationType {
            get { return GetProperty<Nullable<AntiPassbackTypes>>(); }
            set { SetProperty(value); }
        }
        public Nullable<int> Externaltype {
            get { return GetProperty<Nullable<int>>(); }
            set { SetProperty(value); }
        }
    }
}
