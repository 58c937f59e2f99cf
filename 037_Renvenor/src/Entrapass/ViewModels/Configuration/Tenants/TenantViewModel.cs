/*
 * Holds one tenant row together with its group. Group id, group description, TenantId and PkData
 * can be set only through the constructor. Nip, Description, Name, TenantPosition and
 * FirstPhoneNumber stay editable through the change-tracked GetValue/SetValue store.
 */
namespace Renvenor.Entrapass.ViewModels.Configuration.Tenants
{
    #region Usings

    #endregion

    public class TenantViewModel : ViewModelBase
    {
        public string TenantGroupId
        {
            get { return GetValue(() => TenantGroupId); }
            private set { SetValue(() => TenantGroupId, value); }
        }

        public string TenantGroupDescription
        {
            get { return GetValue(() => TenantGroupDescription); }
            private set { SetValue(() => TenantGroupDescription, value); }
        }

        /// <summary>
        /// An auto-property that bypasses the SetValue store, so it raises no change notification.
        /// It is assigned once in the constructor.
        /// </summary>
        public string TenantId { get; private set; }

        /// <summary>
        /// Set once from the constructor's tenantPkData argument and stored outside the SetValue
        /// store, like TenantId.
        /// </summary>
        public string PkData { get; private set; }

        public string Nip
        {
            get { return GetValue(() => Nip); }
            set { SetValue(() => Nip, value); }
        }

        public string Description
        {
            get { return GetValue(() => Description); }
            set { SetValue(() => Description, value); }
        }

        public string Name
        {
            get { return GetValue(() => Name); }
            set { SetValue(() => Name, value); }
        }

        public int TenantPosition
        {
            get { return GetValue(() => TenantPosition); }
            set { SetValue(() => TenantPosition, value); }
        }

        /// <summary>
        /// The constructor does not set this property, so it keeps whatever GetValue returns by
        /// default until it is assigned.
        /// </summary>
        public string FirstPhoneNumber
        {
            get { return GetValue(() => FirstPhoneNumber); }
            set { SetValue(() => FirstPhoneNumber, value); }
        }

        /// <summary>
        /// Copies every argument into its property. The group fields go through their private
        /// setters, and PkData and TenantId go straight into auto-properties.
        /// </summary>
        public TenantViewModel(string tenantGroupId, string tenantGroupDescription, string tenantPkData, string tenantId, string tenantNip,
            string tenantDescription, string tenantName, int tenantPosition)
        {
            TenantGroupId = tenantGroupId;
            TenantGroupDescription = tenantGroupDescription;
            PkData = tenantPkData;
            TenantId = tenantId;
            Nip = tenantNip;
            Description = tenantDescription;
            Name = tenantName;
            TenantPosition = tenantPosition;
        }
    }
}
