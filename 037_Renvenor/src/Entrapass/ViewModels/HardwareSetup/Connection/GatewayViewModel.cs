/*
 * Exposes a gateway's info to the connection views and decides whether add, edit, save-as and
 * delete are allowed. Each check combines the operator's device site page permission with whether
 * the gateway is corporate; add and save-as are also refused while the site hardware setup menu is
 * enabled.
 */
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.ViewModels.HardwareSetup.Connection
{
    /// <summary>
    /// Manages Gateway(s)
    /// </summary>
    public class GatewayViewModel : ConnectionsSource
    {
    
		#region GatewayInfo
		/// <summary>
		/// GatewayInfo
		/// </summary>
		public GatewayInfo GatewayInfo
		{
			// Read from the base class's value store, giving null until a value is set.
			get { return GetValue<GatewayInfo>(() => GatewayInfo, null); }
			set { SetValue<GatewayInfo>(() => GatewayInfo, value); }
		}
		#endregion

        public override bool IsCorporate
        {
            // GatewayInfo must be assigned before this is read; a null value raises
            // NullReferenceException.
            get { return GatewayInfo.IsCorporate; }
        }

        protected override bool GetCanAdd()
        {
            // For example, with CanNew true and a corporate gateway, enabling the site menu still
            // makes this false.
            return RenvenorContext.Operator.DeviceSitePagePermissions.CanNew && IsCorporate && !RenvenorContext.Operator.IsMenuHardwareSetupSiteEnabled;
        }

        protected override bool GetCanEdit()
        {
            return RenvenorContext.Operator.DeviceSitePagePermissions.CanSave && IsCorporate;
        }

        protected override bool GetCanSaveAs()
        {
            return RenvenorContext.Operator.DeviceSitePagePermissions.CanSaveAs && IsCorporate && !RenvenorContext.Operator.IsMenuHardwareSetupSiteEnabled;
        }

        protected override bool GetCanDelete()
        {
            return RenvenorContext.Operator.DeviceSitePagePermissions.CanDelete && IsCorporate;
        }
    }
}
