/*
 * Backs one panel component row in the list held by IntrusionsViewModel. It narrows the given
 * operations to those whose Type and SubType match the component, and rebuilds that option list
 * whenever CanDisplayFullStatus changes. It enables its commands only while the parent's selected
 * components share a single SubType. The pin and monitor commands toggle flags on the component
 * and mirror the change into the operator space collections and the parent's monitored ID list.
 * The action command defers to the parent.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Subjects;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Renvenor.Entrapass.Business.Commands.EmailNotification;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.Views.Controls;

namespace Renvenor.Entrapass.ViewModels.Operation.Intrusions
{
	public class IntrusionViewModel : ViewModelBase
	{
		private readonly IntrusionsViewModel _parentViewModel;

		/// <summary>
		/// PinCommand and MonitorCommand read PanelComponentInfo, so it must be assigned before
		/// either runs when this constructor is used.
		/// </summary>
		public IntrusionViewModel(IntrusionsViewModel intrusion)
		{
			_parentViewModel = intrusion;
		}

		public IntrusionViewModel(IntrusionsViewModel intrusion, LightComponentOfPanelComponentInfo panelComponentInfo, OperationInfoInfo[] availableCommands)
		{
			_parentViewModel = intrusion;
			PanelComponentInfo = panelComponentInfo;

			// The query is lazy, so each RefreshCommands call enumerates the array again; for a
			// component with Type 2 and SubType 5 only operations with Type 2 and SubType 5
			// survive.
			var commands =
				availableCommands.Where(
					item => PanelComponentInfo.Type == item.Type && PanelComponentInfo.SubType == item.SubType);
			
			AvailableOptions = new ObservableCollection<OperationInfoInfo>(commands);

			// A false value drops operations whose ActionValue is -1; each change assigns a new
			// collection rather than editing the old one.
			this.ObserveProperty(() => CanDisplayFullStatus)
				.Subscribe(b => RefreshCommands(b, commands));

			this._parentViewModel
				.ObserveProperty(() => _parentViewModel.SelectedPanelComponents)
				.Subscribe(s =>
				{
					if (s != null)
					{
						// Selected subtypes 3, 3, 4 give two distinct values and disable commands;
						// 3, 3 gives one and enables them; an empty selection gives zero and
						// disables them. A null selection leaves the flag unchanged.
						var result = s.Select(x => x.SubType).Distinct().ToList();
						AreCommandsEnabled = result != null && result.Count() == 1;
					}
						
				});
		}

		private void RefreshCommands(bool includeFullStatus, IEnumerable<OperationInfoInfo> availableCommands)
		{
			if (includeFullStatus)
			{
				AvailableOptions = new ObservableCollection<OperationInfoInfo>(availableCommands);
			}
			else
			{
				AvailableOptions = new ObservableCollection<OperationInfoInfo>(availableCommands.Where(info => info.ActionValue != -1));
			}
		}

		public bool AreCommandsEnabled
		{
			// Starts as true until the parent's selection first updates it.
			get { return GetValue(() => AreCommandsEnabled, () => true); }
			set { SetValue(() => AreCommandsEnabled, value); }
		}

		public LightComponentOfPanelComponentInfo PanelComponentInfo
		{
			get { return GetValue<LightComponentOfPanelComponentInfo>(() => PanelComponentInfo); }

			set { SetValue(() => PanelComponentInfo, value); }
		}

		public bool CanDisplayFullStatus
		{
			get { return GetValue<bool>(() => CanDisplayFullStatus); }
			set { SetValue(() => CanDisplayFullStatus, value); }
		}

		public ObservableCollection<OperationInfoInfo> AvailableOptions
		{
			get { return GetValue<ObservableCollection<OperationInfoInfo>>(() => AvailableOptions); }
			set { SetValue(() => AvailableOptions, value); }
		}

		public ICommand PinCommand
		{
			get
			{
				return CommandProvider.Get("PinCommand", () =>
				{
					//I can't bind to a readonly collection so I have to do this bit of code here :(

					var isPinned = PanelComponentInfo.IsPinned;


					// The flag is flipped first, but list membership below is decided by ID
					// presence in PinnedItems, not by this new value.
					PanelComponentInfo.IsPinned = (isPinned == false);

					// Adds the component when no pinned item has its ID, otherwise removes the
					// first item with that ID, then the parent rebuilds its displayed list.
					if (RenvenorContext.OperatorSpaces.PanelComponents.PinnedItems.Where(door => door.ID == PanelComponentInfo.ID).Empty())
					{
						RenvenorContext.OperatorSpaces.PanelComponents.PinnedItems.Add(PanelComponentInfo);
					}
					else
					{
						RenvenorContext.OperatorSpaces.PanelComponents.PinnedItems.Remove(
								 RenvenorContext.OperatorSpaces.PanelComponents.PinnedItems.FirstOrDefault(
									 component => component.ID == PanelComponentInfo.ID));
					}

					_parentViewModel.RefreshDisplayedList();
				});
			}
		}

		public ICommand MonitorCommand
		{
			get
			{
				return CommandProvider.Get("MonitorCommand", () =>
				{
					//I can't bind to a readonly collection so I have to do this bit of code here :(
					if (_parentViewModel.MonitoredPanelComponents.Contains(PanelComponentInfo.ID))
					{
						if (PanelComponentInfo.IsMonitored)
						{
							PanelComponentInfo.IsMonitored = false;
						}

						_parentViewModel.MonitoredPanelComponents.Remove(PanelComponentInfo.ID);

						RenvenorContext.OperatorSpaces.PanelComponents.MonitoredItems.Remove(
								RenvenorContext.OperatorSpaces.PanelComponents.MonitoredItems.FirstOrDefault(
									component => component.ID == PanelComponentInfo.ID));

						// Deletion is only requested when the parent's cached notifications
						// include this component; on success the parent drops it from its list,
						// and errors go through AttachErrorHandling.
						if (_parentViewModel.EmailNotificationsFromCache.Any(en=>en.ComponentID == PanelComponentInfo.ID))
							new DeleteEmailNotificationByComponentIdCommand(PanelComponentInfo.ID, RenvenorContext)
							.Execute()
							.AttachErrorHandling(this, true, "MonitorCommand")
							.Subscribe(
							_ => _parentViewModel.RemoveElementFromEmailNotifications(PanelComponentInfo.ID),
							err => { }
							);
					}
					else
					{
						if (!PanelComponentInfo.IsMonitored)
							PanelComponentInfo.IsMonitored = true;

						// The ID goes into the parent's list and the component into the operator
						// space's MonitoredItems, matching the removal branch above.
						_parentViewModel.MonitoredPanelComponents.Add(PanelComponentInfo.ID);

						RenvenorContext.OperatorSpaces.PanelComponents.MonitoredItems.Add(PanelComponentInfo);
					}
				});
			}
		}

		public ICommand ExecuteItemIntrusionActionCommand
		{
			get
			{
				return CommandProvider.Get<OperationInfoInfo>("ExecuteItemIntrusionActionCommand", operation =>
				{
					// Execution of the chosen operation happens in the parent's command.
					_parentViewModel.ExecuteIntrusionActionCommand.Execute(operation);
				});
			}
		}
	}
}
