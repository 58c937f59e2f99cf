/*
 * Holds the card holder editor's state around one CardModel. LoadAsync replaces a saved holder's
 * model with the server copy and loads its picture, the info labels and each site's access levels;
 * SaveAsync then adds or updates that model. The view supplies CreateCardItemFunc and
 * CreateTenantItemFunc, which CreateCardViewItems and AddTenant call to build its rows, and it
 * hears about tenant changes through OnTenantAdded and OnTenantDeleted. Access levels live in
 * Model.CardAccessLevels, keyed by the site id as a string, and are read and written through
 * GetAccessLevelId and SetAccessLevelId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants;
using Renvenor.Entrapass.Web.UI.Controls.PhotoControl;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    /// <summary>
    /// The card holder editor's state: the card holder read from the server (or a new one), its five
    /// cards as the editor's rows, its access levels per site, its tenants and its picture.
    /// </summary>
    public class CardHolderViewModel : ViewModelBase
    {
        /// <summary>
        /// Number of card rows the editor always shows; CreateCardViewItems builds exactly this
        /// many, with indexes 0 to 4.
        /// </summary>
        public const int CardCount = 5;

        public CardHolderViewModel(CardModel model, bool duplicating = false)
        {
            // A null model is replaced by a new CardModel, so the properties that read Model never
            // meet null here.
            Model = model ?? new CardModel();
            Duplicating = duplicating;
            Cards = new List<ICardItem>();
            AccessLevelItems = new List<IAccessLevelItem>();
            OldTenants = new List<TenantFieldModel>();
            CurrentTenants = new List<TenantFieldModel>();
            CardInfoLabelList = new List<CardInfoLabelModel>();
            AllCardInfoList = new List<AllCardInfoModel>();
            CardTypeList = new List<CardTypesModel>();
            PhotoViewModel = new PhotoControlViewModel();
            // Editing starts disabled when the operator's card right lacks the Modify flag;
            // callers can add restriction on top, as the main view does with ReadOnly |= readOnly.
            ReadOnly = !Operator.CardRight.HasFlag(AccessExtendedRights.Modify);
        }

        #region Nested types

        public interface ICardItem
        {
            int RefIndex { get; }

            bool IsAdded { get; }
        }

        public interface ITenantItem
        {
            int TenantId { get; }
        }

        public interface IAccessLevelItem
        {
            List<AdditionalAccessLevelItemViewModel> AdditionalAccessLevelList { get; }
        }

        public interface IDoorExceptionItem
        {
        }

        /// <summary>
        /// One additional access level row of a site: the level chosen among the ones the site offers, and when it ends.
        /// </summary>
        public class AdditionalAccessLevelItemViewModel : ViewModelBase
        {
            public AdditionalAccessLevelItemViewModel(IView view)
            {
                View = view;
            }

            public IView View { get; }

            public DateTime? EndDate
            {
                get => GetProperty<DateTime?>();
                set => SetProperty(value);
            }

            public int SelectedAccessLevelIndex
            {
                // Defaults to -1, meaning no level is chosen; SelectedAccessLevel turns any index
                // outside AccessLevels into null.
                get => GetProperty(-1);
                set => SetProperty(value);
            }

            public bool RestrictComboBox
            {
                get => GetProperty<bool>();
                set => SetProperty(value);
            }

            public IList<AccessLevelFieldModel> AccessLevels
            {
                get => GetProperty<IList<AccessLevelFieldModel>>();
                set => SetProperty(value);
            }

            public AccessLevelFieldModel SelectedAccessLevel =>
                AccessLevels != null && SelectedAccessLevelIndex >= 0 && SelectedAccessLevelIndex < AccessLevels.Count ? AccessLevels[SelectedAccessLevelIndex] : null;

            public void SelectAccessLevel(int id)
            {
                // Finds the level's position by id: with levels whose ids are 3, 7 and 9, id 7
                // selects index 1, while id 5 or a null list gives -1 and so no selected level.
                SelectedAccessLevelIndex = AccessLevels == null ? -1 : AccessLevels.ToList().FindIndex(a => a.Id == id);
            }
        }

        #endregion

        #region Properties

        public CardModel Model { get; private set; }

        public int CardId => Model.Id;

        public bool Duplicating { get; }

        public bool ReadOnly
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool IsSaltoConfigured => ApplicationContext.IsSaltoPPDVisible;

        public List<ICardItem> Cards { get; }

        public Func<int, ICardItem> CreateCardItemFunc { get; set; }

        public List<IAccessLevelItem> AccessLevelItems { get; }

        public PhotoControlViewModel PhotoViewModel { get; }

        public List<CardInfoLabelModel> CardInfoLabelList { get; private set; }

        public List<AllCardInfoModel> AllCardInfoList { get; private set; }

        public List<CardTypesModel> CardTypeList { get; private set; }

        /// <summary>
        /// The sites and, by site id, the access levels each offers.
        /// </summary>
        public List<DataRootModel> Sites { get; private set; } = new List<DataRootModel>();

        public Dictionary<int, List<AccessLevelFieldModel>> SiteAccessLevels { get; } = new Dictionary<int, List<AccessLevelFieldModel>>();

        public int CardTypeIndex
        {
            get => GetProperty(-1);
            set => SetProperty(value);
        }

        /// <summary>
        /// True once an e-mail was read by LoadAsync or stored by a successful SaveAsync; a new,
        /// unsaved holder has none.
        /// </summary>
        public bool HasSavedEmail => !string.IsNullOrEmpty(savedEmail);

        public bool CardHolderValid => (CardStates)Model.State == CardStates.Valid;

        /// <summary>
        /// A holder being duplicated or not yet stored (id 0) has no last transactions to show.
        /// </summary>
        public bool LastTransactionEnabled => !Duplicating && Model.Id != 0;

        public bool HidButtonEnabled => !ReadOnly && Model.Id != 0;

        public bool HIDVisibility => Operator.CardRight.HasFlag(AccessExtendedRights.Modify);

        public bool EnablePrint => Model.Id != 0;

        public int PinLength => 4;

        /// <summary>
        /// A null WaitForKeypad counts as false, so the supervisor level needs both the LDAP
        /// privilege flag and an explicit keypad wait.
        /// </summary>
        public bool IsSupervisorLevelEnabled => Model.LdapMapping.IsPriviledgeOperationEnabled && (Model.WaitForKeypad ?? false);

        public List<TenantFieldModel> OldTenants { get; }

        public List<TenantFieldModel> CurrentTenants { get; }

        public Func<int, string, string, ITenantItem> CreateTenantItemFunc { get; set; }

        public event Action<ITenantItem> OnTenantAdded;

        public event Action<ITenantItem> OnTenantDeleted;

        #endregion

        private string savedEmail;

        /// <summary>
        /// The view's tenant rows keyed by tenant id, kept so DeleteTenant can hand the same row
        /// object to OnTenantDeleted.
        /// </summary>
        private readonly Dictionary<int, ITenantItem> tenantItems = new Dictionary<int, ITenantItem>();

        #region Methods

        /// <summary>
        /// Reads the card holder again from the server (a saved one), its picture, and the additional information labels.
        /// </summary>
        public async Task LoadAsync(CancellationToken cancellationToken)
        {
            // Only a stored holder is read back; for id 0 the model stays as built and only the
            // labels and site levels load.
            if (Model.Id != 0)
            {
                // Model is replaced by the server copy, so anything set on the earlier model is
                // lost.
                Model = await ApplicationContext.CardholderService.GetAsync(Model.Id, cancellationToken);
                savedEmail = Model.Email;

                if (Model.PictureDefined == true)
                {
                    var picture = await ApplicationContext.CardholderService.GetPictureAsync(Model.Id, cancellationToken);
                    // A missing or empty picture leaves the photo control's image unchanged.
                    if (picture != null && picture.ImageLength != 0)
                    {
                        PhotoViewModel.ImageData = picture.ImageBuffer;
                    }
                }
            }

            CardInfoLabelList = (await ApplicationContext.CardholderService.GetInfoLabelsAsync(cancellationToken))?.ToList() ?? new List<CardInfoLabelModel>();

            Sites = (await ApplicationContext.SystemService.GetDataRootsAsync(cancellationToken))?.ToList() ?? new List<DataRootModel>();
            foreach (var site in Sites)
            {
                // One request per site, one after another. Indexer assignment overwrites an
                // earlier list, so a repeated LoadAsync does not fail on existing site ids; a null
                // reply becomes an empty list.
                SiteAccessLevels[site.Id] = (await ApplicationContext.AccessLevelService.GetListByOwnerAsync(site.Id, cancellationToken))?.ToList() ?? new List<AccessLevelFieldModel>();
            }
        }

        /// <summary>
        /// The card holder's access level on a site: the one chosen, or none (id 0).
        /// </summary>
        public int GetAccessLevelId(int siteId)
        {
            // Site ids are stored as invariant strings, so site 12 matches GatewaySiteId "12"; the
            // first match wins, and a missing entry or a non-numeric AccessLevelId gives 0.
            var level = Model.CardAccessLevels?.FirstOrDefault(a => a.GatewaySiteId == siteId.ToStringInvariant());
            return int.TryParse(level?.AccessLevelId, out var id) ? id : 0;
        }

        public void SetAccessLevelId(int siteId, int accessLevelId)
        {
            // Drops every entry for this site first, so a site never keeps more than one level;
            // the other sites' entries keep their order.
            var levels = (Model.CardAccessLevels ?? new CardAccessLevelModel[0]).Where(a => a.GatewaySiteId != siteId.ToStringInvariant()).ToList();
            // Zero means none, so the site's entry is just removed. Otherwise setting site 12 to
            // level 4 appends the pair "12", "4" at the end of the array.
            if (accessLevelId != 0)
            {
                levels.Add(new CardAccessLevelModel { GatewaySiteId = siteId.ToStringInvariant(), AccessLevelId = accessLevelId.ToStringInvariant() });
            }

            Model.CardAccessLevels = levels.ToArray();
        }

        public void CreateCardViewItems()
        {
            Cards.Clear();
            for (int i = 0; i < CardCount; i++)
            {
                // CreateCardItemFunc must be set by the view before this call; rows from an
                // earlier call were dropped by the Clear above.
                Cards.Add(CreateCardItemFunc(i));
            }
        }

        public void AddTenant(TenantFieldModel tenant)
        {
            CurrentTenants.Add(tenant);
            // CreateTenantItemFunc must be set beforehand. Adding the same id twice puts two
            // entries in CurrentTenants, while tenantItems keeps only the newer row.
            var item = CreateTenantItemFunc(tenant.Id, tenant.TenantName, tenant.FirstPhoneNumber);
            tenantItems[tenant.Id] = item;
            OnTenantAdded?.Invoke(item);
        }

        public void DeleteTenant(TenantFieldModel tenant)
        {
            // Removes every entry with that id; the event is raised only when AddTenant recorded a
            // row for it.
            CurrentTenants.RemoveAll(t => t.Id == tenant.Id);
            if (tenantItems.TryGetValue(tenant.Id, out var item))
            {
                tenantItems.Remove(tenant.Id);
                OnTenantDeleted?.Invoke(item);
            }
        }

        /// <summary>
        /// Adds the new card holder or saves the changed one; the server gives a new one its id.
        /// </summary>
        public async Task<bool> SaveAsync(CancellationToken cancellationToken)
        {
            if (Duplicating)
            {
                // A duplicate is saved as a new holder: the source id goes to SaveAsCardId, and id
                // 0 routes the call to AddAsync below.
                Model.SaveAsCardId = Model.Id;
                Model.Id = 0;
            }

            var saved = Model.Id == 0
                ? await ApplicationContext.CardholderService.AddAsync(Model, cancellationToken)
                : await ApplicationContext.CardholderService.UpdateAsync(Model, cancellationToken);
            // On failure nothing is refreshed and savedEmail keeps its earlier value.
            if (saved)
            {
                savedEmail = Model.Email;
                // These three depend on Model.Id, which the save may have changed, so bound
                // controls read them again.
                OnPropertyChanged(nameof(LastTransactionEnabled));
                OnPropertyChanged(nameof(HidButtonEnabled));
                OnPropertyChanged(nameof(EnablePrint));
            }

            return saved;
        }

        #endregion
    }
}
