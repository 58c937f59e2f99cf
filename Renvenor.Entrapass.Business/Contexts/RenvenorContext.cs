using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Framework.Interfaces;

namespace Renvenor.Entrapass.Business.Contexts
{
    /// <summary>
    /// The client's shared state for the signed-in session: the operator and the menu the screens
    /// belong to, and the server the client calls. One instance serves the whole program; Module
    /// registers it by the name "RenvenorContext", under which the view models and behaviors
    /// resolve it.
    /// </summary>
    public partial class RenvenorContext : Bindable, IContext
    {
        private static readonly RenvenorContext instance = new RenvenorContext();

        private Operator @operator = Operator.Empty;
        private SelectedMenuEnum selectedMenu = SelectedMenuEnum.None;
        private string originalEndpointAddress;
        private EndPointAddressInfo currentEndPointAddressInfo;
        private string originalSmartServiceVersion;
        private OperatorSpaces operatorSpaces = new OperatorSpaces();

        public static RenvenorContext Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Operator.Empty until an operator signs in.
        /// </summary>
        public Operator Operator
        {
            get { return @operator; }
            set { SetValue(ref @operator, value, () => Operator); }
        }

        public OperatorSpaces OperatorSpaces
        {
            get { return operatorSpaces; }
            set { SetValue(ref operatorSpaces, value, () => OperatorSpaces); }
        }

        public SelectedMenuEnum SelectedMenu
        {
            get { return selectedMenu; }
            set { SetValue(ref selectedMenu, value, () => SelectedMenu); }
        }

        /// <summary>
        /// The server address the program was configured with, as it was before any other server
        /// of the multi-site list was chosen.
        /// </summary>
        public string OriginalEndpointAddress
        {
            get { return originalEndpointAddress ?? (originalEndpointAddress = ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress)); }
            set { SetValue(ref originalEndpointAddress, value, () => OriginalEndpointAddress); }
        }

        /// <summary>
        /// The server chosen in the multi-site list; the services call it from then on.
        /// </summary>
        public EndPointAddressInfo CurrentEndPointAddressInfo
        {
            get { return currentEndPointAddressInfo; }
            set
            {
                if (value != null)
                {
                    // Read first, so that the original address is kept before it is replaced.
                    var original = OriginalEndpointAddress;
                    ServerConfig.Set(ServerConfigKeys.EndPointServiceAddress, value.OriginalString ?? original);
                }

                SetValue(ref currentEndPointAddressInfo, value, () => CurrentEndPointAddressInfo);
            }
        }

        /// <summary>
        /// The SmartService version of the original server; another server is accepted only when
        /// its version is not older.
        /// </summary>
        public string OriginalSmartServiceVersion
        {
            get { return originalSmartServiceVersion; }
            set { SetValue(ref originalSmartServiceVersion, value, () => OriginalSmartServiceVersion); }
        }
    }
}
