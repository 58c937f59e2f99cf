/*
 * Backs a form that creates or edits a tenant group. InitializeAsync either loads an existing
 * group or builds one with defaults, loads the Wiegand display formats, then copies the group's
 * names and code lengths into bound properties. Those property setters write each value back into
 * TenantGroupModel, so TenantGroupModel must exist before any of them is set. SaveAsync then adds
 * or updates that same model.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants;

namespace Renvenor.Entrapass.Web.UI.Operation.Tenant
{
    public class TenantListDetailViewModel : ViewModelBase
    {

        public TenantListDetailViewModel()
        {
        }

        public TenantGroupModel TenantGroupModel { get; private set; }

        /// <summary>
        /// Write-only property. SaveEnabled becomes true only when the operator's tenant list
        /// rights contain every bit of the value; a zero value always enables saving.
        /// </summary>
        public AccessExtendedRights RightsNeededToSave
        {
            set
            {
                SetProperty(value);
                this.SaveEnabled = this.ApplicationContext.SmartService.Operator.TenantListRight.HasFlag(value);
            }
        }

        public bool SaveEnabled
        {
            get { return GetProperty<bool>(); }
            private set { SetProperty(value); }
        }

        /// <summary>
        /// Reads come from the view model store, while writes also update TenantCodeLength. Before
        /// InitializeAsync runs, TenantGroupModel is null and setting this throws.
        /// </summary>
        public int IDLength
        {
            get
            {
                return GetProperty<int>();
            }
            private set
            {
                SetProperty(value);
                TenantGroupModel.TenantCodeLength = value;
            }
        }

        public int PINLength
        {
            get
            {
                return GetProperty<int>();
            }
            private set
            {
                SetProperty(value);
                TenantGroupModel.TenantPinLength = value;
            }
        }

        /// <summary>
        /// Clearing the selection stores an empty format. Otherwise the item's Tag is cast to
        /// string and becomes the format, and a Tag of any other type makes the cast throw.
        /// InitializeAsync does not set this property.
        /// </summary>
        public NComboBoxItem WiegandSelectedItem
        {
            get
            {
                return GetProperty<NComboBoxItem>();
            }
            set
            {
                SetProperty(value);
                if (value == null)
                {
                    TenantGroupModel.WiegandDisplayFormat = string.Empty;
                }
                else
                {
                    TenantGroupModel.WiegandDisplayFormat = (string)value.Tag;
                }
            }
        }

        public string PrimaryName
        {
            get
            {
                return GetProperty<string>();
            }
            set
            {
                SetProperty(value);
                TenantGroupModel.PrimaryName = value;
            }
        }

        public string SecondaryName
        {
            get
            {
                return GetProperty<string>();
            }
            set
            {
                SetProperty(value);
                TenantGroupModel.SecondaryName = value;
            }
        }

        public List<KtesWiegandModel> WiegandDisplayFormatList { get; set; }

        public async Task LoadWiegandFormat(CancellationToken cancellationToken)
        {
            this.WiegandDisplayFormatList = (await this.ApplicationContext.TenantService.GetKtesWiegandListAsync(cancellationToken)).ToList();
        }

        /// <summary>
        /// A null id creates a new group with 4-digit code and PIN lengths and format "0". The
        /// assignments after the format load copy the model into the bound properties, and each
        /// setter writes the same value back to the model.
        /// </summary>
        public async Task InitializeAsync(int? tenantGroupId, CancellationToken cancellationToken)
        {
            if (tenantGroupId.HasValue)
            {
                
                this.TenantGroupModel = await this.ApplicationContext.TenantService.GetGroupAsync(tenantGroupId.Value, true, cancellationToken);
            }
            else
            {
                this.TenantGroupModel = new TenantGroupModel { TenantCodeLength = 4, TenantPinLength = 4, WiegandDisplayFormat = "0" };
            }
            await this.LoadWiegandFormat(cancellationToken);
            this.PrimaryName = this.TenantGroupModel.PrimaryName;
            this.SecondaryName = this.TenantGroupModel.SecondaryName;
            this.IDLength = this.TenantGroupModel.TenantCodeLength;
            this.PINLength = this.TenantGroupModel.TenantPinLength;
        }

        /// <summary>
        /// isCreating chooses between adding a new group and updating the existing one. The bool
        /// from the tenant service is passed back unchanged.
        /// </summary>
        public async Task<bool> SaveAsync(bool isCreating, CancellationToken cancellationToken)
        {
            if (isCreating)
            {
                return await ApplicationContext.Current.TenantService.AddGroupAsync(TenantGroupModel, cancellationToken);
            }
            else
            {
                return await ApplicationContext.Current.TenantService.UpdateGroupAsync(TenantGroupModel, cancellationToken);
            }
        }
    }
}
