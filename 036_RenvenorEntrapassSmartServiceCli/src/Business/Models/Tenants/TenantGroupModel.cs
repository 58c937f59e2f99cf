using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants
{
    /// <summary>
    /// Model of Tenant Group component
    /// </summary>
    public class TenantGroupModel : DataComponentModel
    {
        /// <summary>
        /// Construction
        /// </summary>
        public TenantGroupModel()
        {
        }

        #region Fields

        /// <summary>
        /// Get or set Tenant Group's Primary name
        /// </summary>
        public string PrimaryName { get { return GetProperty<string>("PrimaryName"); } set { SetProperty<string>(value, "PrimaryName"); } }

        /// <summary>
        /// Get or set Tenant Group's Secondary name
        /// </summary>
        public string SecondaryName { get { return GetProperty<string>("SecondaryName"); } set { SetProperty<string>(value, "SecondaryName"); } }

        /// <summary>
        /// Get or set Tenant Group's Tenant Code Length (Length of full Tenant Code including site code, 4, 5, or 6-digits)
        /// </summary>
        public int TenantCodeLength { get { return GetProperty<int>("TenantCodeLength"); } set { SetProperty<int>(value, "TenantCodeLength"); } }

        /// <summary>
        /// Get or set Tenant Group's Tenant PIN (4, 5, or 6-digit)
        /// </summary>
        public int TenantPinLength { get { return GetProperty<int>("TenantPinLength"); } set { SetProperty<int>(value, "TenantPinLength"); } }

        /// <summary>
        /// Get or set Tenant Group's Wiegand Display Format (Single or Double Wiegand)
        /// </summary>
        public string WiegandDisplayFormat { get { return GetProperty<string>("WiegandDisplayFormat"); } set { SetProperty<string>(value, "WiegandDisplayFormat"); } }

        /// <summary>
        /// Get or set Tenant Group's Tenant Items (List of Tenants linked with this Tenant Group)
        /// </summary>
        public List<TenantItemModel> TenantItems { get { return GetProperty<List<TenantItemModel>>("TenantItems"); } set { SetProperty<List<TenantItemModel>>(value, "TenantItems"); } }

        #endregion
    }
}
