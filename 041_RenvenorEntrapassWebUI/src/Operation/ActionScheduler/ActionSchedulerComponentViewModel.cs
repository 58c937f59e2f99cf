/*
 * Builds the list of components (doors, relays or macro tasks) that a user can pick for an action
 * scheduler entry and drives the visibility flags of the list, its placeholders and its selection
 * controls. LoadAsync first resets those flags and the count text, then LoadComponentList asks the
 * shared metadata view model to load gateways and then the list matching ComponentType, and copies
 * each loaded item into ComponentList. Selected components flagged Restricted are appended at the
 * end, so they still appear in the list alongside the loaded ones. ComponentType must be set
 * before LoadAsync is called, because it chooses which list is loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Task;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.ActionScheduler
{
    public class ActionSchedulerComponentViewModel : ViewModelBase
    {
        /// <summary>
        /// Upper bound on selected components; LoadAsync writes it into the count text, and each
        /// scheduler entry has eight component id slots (ActionComponent1Id to ActionComponent8Id).
        /// </summary>
        public const int MaxComponentCount = 8;
        public const int MinComponentCount = 0;
        /// <summary>
        /// Shared source of gateways, doors, request-to-arm doors, relays and macro tasks; this
        /// view model reads its lists after asking it to load them.
        /// </summary>
        private readonly ActionSchedulerMetaDataViewModel metaDataViewModel;

        public ActionSchedulerComponentViewModel(ActionSchedulerMetaDataViewModel metaDataViewModel)
        {
            this.metaDataViewModel = metaDataViewModel;
        }

        public ICollection<ActionSchedulerComponentModel> SelectedComponentList
        {
            get
            {
                // The factory supplies an empty list when no selection has been stored, so callers
                // and LoadComponentList can enumerate it without a null check.
                return this.GetProperty(
                    () => { return new List<ActionSchedulerComponentModel>(); });
            }
            set { this.SetProperty(value); }
        }

        public ICollection<ActionSchedulerComponentModel> ComponentList
        {
            get { return this.GetProperty<List<ActionSchedulerComponentModel>>(); }
            // Only LoadComponentList replaces this list; it assigns a fresh empty list and then
            // adds entries to that instance.
            private set { this.SetProperty(value); }
        }

        public string SelectedDeviceCountText
        {
            get { return this.GetProperty<string>(); }
            set { this.SetProperty(value); }
        }

        public bool AnyVisible
        {
            get { return this.GetProperty<bool>(); }
            // Setting true shows the list box and hides the no-results message; setting false
            // hides the list box and the no-components message and shows no-results, so exactly
            // one of the list or no-results is visible afterwards. NoComponentsVisibility is left
            // untouched when true is set.
            set
            {
                this.SetProperty(value);

                if (value)
                {
                    this.NoResultsFoundVisibility = ENVisibility.Collapsed;
                    this.ListBoxVisibility = ENVisibility.Visible;
                }
                else
                {
                    this.NoComponentsVisibility = ENVisibility.Collapsed;
                    this.NoResultsFoundVisibility = ENVisibility.Visible;
                    this.ListBoxVisibility = ENVisibility.Collapsed;
                }
            }
        }

        public ENVisibility NoResultsFoundVisibility
        {
            get { return this.GetProperty<ENVisibility>(); }
            set { this.SetProperty(value); }
        }

        public ENVisibility ListBoxVisibility
        {
            get { return this.GetProperty<ENVisibility>(); }
            set { this.SetProperty(value); }
        }

        public ENVisibility NoComponentsVisibility
        {
            get { return this.GetProperty<ENVisibility>(); }
            set { this.SetProperty(value); }
        }

        public bool EnableSelectButton
        {
            get { return this.GetProperty<bool>(); }
            set { this.SetProperty(value); }
        }

        public bool EnableSelectedDeviceCountPanel
        {
            get { return this.GetProperty<bool>(); }
            set { this.SetProperty(value); }
        }
        
        public ComponentType ComponentType
        {
            get { return this.GetProperty<ComponentType>(); }
            set { this.SetProperty(value); }
        }

        /// <summary>
        /// Rebuilds ComponentList from scratch on every call; a ComponentType without a case below
        /// leaves it holding only the restricted selected entries.
        /// </summary>
        private async Task LoadComponentList(CancellationToken cancellationToken)
        {
            this.ComponentList = new List<ActionSchedulerComponentModel>();
            // Gateways are always loaded before the type-specific list, whatever ComponentType is.
            await this.metaDataViewModel.LoadGatewaysAsync(cancellationToken);

            switch (this.ComponentType)
            {
                // Door and Elevator share one branch, so both show door entries and carry the KT
                // type of each door.
                case ComponentType.Door:
                case ComponentType.Elevator:
                    await this.metaDataViewModel.LoadDoorsAsync(cancellationToken);
                    // The metadata flag chooses the source: the request-to-arm list when set,
                    // otherwise the plain door list; the same flag decides door lookups in
                    // ListItemViewModel.
                    if (this.metaDataViewModel.RequestToArmGrantedSelected)
                    {
                        foreach (var item in this.metaDataViewModel.RequestToArmList)
                        {
                            this.ComponentList.Add(new ActionSchedulerComponentModel
                            {
                                Id = item.Id,
                                Description = item.Description,
                                KTTypes = item.KtType
                            }
                                );
                        }
                    }
                    else
                    {
                        foreach (DoorFieldModel item in this.metaDataViewModel.DoorList)
                        {
                            this.ComponentList.Add(new ActionSchedulerComponentModel
                            {
                                Id = item.Id,
                                Description = item.Description,
                                KTTypes = item.KtType
                            }
                                );
                        }
                    }
                    break;

                // Relay and macro task entries carry only Id and Description; KTTypes stays at its
                // default.
                case ComponentType.Relay:
                    await this.metaDataViewModel.LoadRelaysAsync(cancellationToken);
                    foreach (RelayFieldModel item in this.metaDataViewModel.RelayList)
                    {
                        this.ComponentList.Add(new ActionSchedulerComponentModel
                        {
                            Id = item.Id,
                            Description = item.Description
                        }
                            );
                    }
                    break;

                case ComponentType.MacroMacker:
                    await this.metaDataViewModel.LoadMacroMakerAsync(cancellationToken);
                    foreach (TaskFieldModel item in this.metaDataViewModel.MacroMakerList)
                    {
                        this.ComponentList.Add(new ActionSchedulerComponentModel
                        {
                            Id = item.Id,
                            Description = item.Description
                        }
                            );
                    }
                    break;
            }

            // Selected entries marked Restricted are copied back in with their id, flag and stored
            // description, so a selection the user cannot see in the loaded lists is still shown
            // and kept.
            List<ActionSchedulerComponentModel> missingComponents =
                this.SelectedComponentList.ToList()
                .FindAll(q => q.Restricted);

            missingComponents?.ForEach(q =>
            {
                this.ComponentList.Add(new ActionSchedulerComponentModel
                {
                    Id = q.Id,
                    Restricted = q.Restricted,
                    Description = q.Description
                });
            });
        }

        public async Task LoadAsync(CancellationToken cancellationToken)
        {
            // Selection controls start disabled on every load; nothing in this method turns them
            // back on.
            this.EnableSelectButton = false;
            this.EnableSelectedDeviceCountPanel = false;
            
            this.NoComponentsVisibility = ENVisibility.Collapsed;
            this.NoResultsFoundVisibility = ENVisibility.Collapsed;
            this.ListBoxVisibility = ENVisibility.Visible;
            // Example: with MaxComponentCount 8 the resource format receives 8 as its argument.
            this.SelectedDeviceCountText =
                string.Format(SR.NumberOfSelectedComponents, MaxComponentCount);

            // The load runs after the visibility reset, so the list box is shown while entries are
            // being filled in.
            await this.LoadComponentList(cancellationToken);
        }
    }
}
