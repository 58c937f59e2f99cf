/*
 * Backs the KTES controller configuration screen. Each property either passes straight through to
 * the shared KtesModel, or keeps a selected list index and writes the matching item's id, key or
 * name into that model. The constructor wires the card-holder link control to CardNumber and
 * CardHolderId and sets the model's Wiegand flag from it. Initialize fills the enum lists, loads
 * readers, relays, inputs and schedules from the services in turn, and only after all loads finish
 * turns each stored model value back into an index. Nothing here is written to the services; all
 * changes stay on KtesModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.Collections.Generic;
using Renvenor.Entrapass.Web.UI.Controls.LinkCardHolder;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.KtesConfiguration
{
    public class KtesConfigurationViewModel : ViewModelBase
    {
        #region Constructors

        public KtesConfigurationViewModel(KtesControllerViewModel model, CancellationToken cancellationToken)
        {
            this.KtesControllerViewModel = model;
            // CardNumber and CardHolderId are the two values the link control reads and writes;
            // UseCardHolder is passed as useCardHolder, and the setter stores it on the model's
            // postal-lock selection; no Wiegand display format is given, so the card number takes
            // the format 0 mask.
            this.LinkCardHolderViewModel = new LinkCardHolderViewModel<KtesConfigurationViewModel, string, int?>(this,
                m => m.CardNumber,
                m => m.CardHolderId,
                wiegandDisplayFormat: null, useCardHolder: UseCardHolder);

            // Must run after LinkCardHolderViewModel is assigned, because WiegandInterfaceEnabled
            // dereferences it. The flag is true when the link control starts with a card holder or
            // a non-empty card number.
            this.KtesControllerViewModel.KtesModel.WiegandInterfaceEnabled = this.WiegandInterfaceEnabled;
        }

        #endregion

        #region Properties

        public KtesControllerViewModel KtesControllerViewModel { get; set; }

        public LinkCardHolderViewModel<KtesConfigurationViewModel, string, int?> LinkCardHolderViewModel { get; set; }

        #region Custom

        public bool DisplayCustomReaderComboBox
        {
            get => GetProperty<bool>(nameof(DisplayCustomReaderComboBox));
            set => SetProperty(value, nameof(DisplayCustomReaderComboBox));
        }

        #endregion

        #region Auth Settings

        /// <summary>
        /// Writes through to FKCardPostalLockActive and switches the postal-lock selection with it.
        /// Any id above 0 picks CardHolder. Null, 0 or a negative id falls back to Card, since a
        /// null int? never compares greater than 0.
        /// </summary>
        public int? CardHolderId
        {
            get { return KtesControllerViewModel.KtesModel.FKCardPostalLockActive; }
            set
            {
                KtesControllerViewModel.KtesModel.FKCardPostalLockActive = value;
                if (value > 0)
                {
                    UseCardHolder = true;
                    return;
                }

                UseCardHolder = false;
            }
        }

        public bool UseCardHolder
        {
            get { return KtesControllerViewModel.KtesModel.PostalLockSelection == PostalLockSelections.CardHolder; }
            set
            {
                if (value)
                {
                    KtesControllerViewModel.KtesModel.PostalLockSelection = PostalLockSelections.CardHolder;
                    return;
                }

                KtesControllerViewModel.KtesModel.PostalLockSelection = PostalLockSelections.Card;
            }
        }

        /// <summary>
        /// Evaluated on every read from the current state of the link control rather than stored.
        /// </summary>
        public bool WiegandInterfaceEnabled => LinkCardHolderViewModel.CardHolder != null || !string.IsNullOrEmpty(LinkCardHolderViewModel.CardNumber);

        #endregion

        public string CardNumber
        {
            get { return KtesControllerViewModel.KtesModel.CardNumberPostalLockActive; }
            set { KtesControllerViewModel.KtesModel.CardNumberPostalLockActive = value; }
        }

        public IOrderedDictionary<InputResistorTypes, string> EndOfLineResistors { get; private set; }

        public int SelectedEndOfLineResistorIndex
        {
            get => GetProperty<int>(nameof(SelectedEndOfLineResistorIndex));
            set
            {
                SetProperty(value, nameof(SelectedEndOfLineResistorIndex));
                // GetItem receives the position, so the index counts entries of EndOfLineResistors
                // in their own order; Initialize seeds it from the model's ResistorType.
                KtesControllerViewModel.KtesModel.ResistorType = EndOfLineResistors.GetItem(value).Key;
            }
        }

        public IOrderedDictionary<KTESWiegandOutputFormat, string> Readers { get; private set; }

        public int SelectedReaderIndex
        {
            get => GetProperty<int>(nameof(SelectedReaderIndex));
            set
            {
                SetProperty(value, nameof(SelectedReaderIndex));
                // Readers is the dictionary after SortValues, so the index is a position in that
                // order, not the enum value; for example, index 0 stores whichever format comes
                // first there. Picking the custom format is what shows the custom-reader combo
                // box.
                KtesControllerViewModel.KtesModel.WiegandOutputFormat = (int)Readers.ElementAt(value).Key;
                if (Readers.ElementAt(value).Key == KTESWiegandOutputFormat.KTES_WIEGAND_OUTPUT_FORMAT_CUSTOM)
                    this.DisplayCustomReaderComboBox = true;
                else
                    this.DisplayCustomReaderComboBox = false;
            }
        }

        public IList<ReaderDriverModel> CustomReaders { get; private set; }

        public int SelectedCustomReaderIndex
        {
            get => GetProperty<int>(nameof(SelectedCustomReaderIndex));
            set
            {
                SetProperty(value, nameof(SelectedCustomReaderIndex));
                // -1 means no custom reader and clears ReaderDriverName to null; any other value
                // indexes CustomReaders, which is ordered by driver name.
                KtesControllerViewModel.KtesModel.ReaderDriverName = value > -1 ? CustomReaders[value].ReaderDriverName : null;
            }
        }

        public IList<RelayFieldModel> Relays { get; private set; }

        public int SelectedHeaterRelayKitIndex
        {
            get => GetProperty<int>(nameof(SelectedHeaterRelayKitIndex));
            set
            {
                SetProperty(value, nameof(SelectedHeaterRelayKitIndex));
                // With no selection, the postal-lock relay, input and schedule become null, but
                // the heater-kit relay id falls back to 0 here.
                if (value > -1)
                    KtesControllerViewModel.KtesModel.FKRelayHeaterKitActive = Relays[value].Id;
                else
                    KtesControllerViewModel.KtesModel.FKRelayHeaterKitActive = 0;
            }
        }

        public int SelectedPostalLockRelayIndex
        {
            get => GetProperty<int>(nameof(SelectedPostalLockRelayIndex));
            set
            {
                SetProperty(value, nameof(SelectedPostalLockRelayIndex));
                KtesControllerViewModel.KtesModel.FKRelayPostalLock = value > -1 ? Relays[value].Id : (int?)null;
            }
        }

        public IList<InputFieldModel> PostalLockInputs { get; private set; }

        public int SelectedPostalLockInputIndex
        {
            get => GetProperty<int>(nameof(SelectedPostalLockInputIndex));
            set
            {
                SetProperty(value, nameof(SelectedPostalLockInputIndex));
                KtesControllerViewModel.KtesModel.FKPostalLockContact = value > -1 ? PostalLockInputs[value].Id : (int?)null;
            }
        }

        public IList<ScheduleFieldModel> PostalLockSchedules { get; private set; }
        public int SelectedPostalLockScheduleIndex
        {
            get => GetProperty<int>(nameof(SelectedPostalLockScheduleIndex));
            set
            {
                SetProperty(value, nameof(SelectedPostalLockScheduleIndex));
                KtesControllerViewModel.KtesModel.FKPostalLockSchedule = value > -1 ? PostalLockSchedules[value].Id : (int?)null;
            }
        }

        #endregion

        #region Methods

        public async Task Initialize(CancellationToken cancellationToken)
        {
            KtesModel controller = KtesControllerViewModel.KtesModel;

            LoadEnums();
            // LoadEnums has to come first because this setter looks up its key in
            // EndOfLineResistors. A null ResistorType becomes the enum's default value before its
            // index is found.
            SelectedEndOfLineResistorIndex = EndOfLineResistors.IndexOf(controller.ResistorType.GetValueOrDefault());

            await LoadReferences(cancellationToken)
                .ContinueWith(task =>
                {
                    // Rethrows any failure from the loads, so the index mapping is skipped and the
                    // error reaches the caller through the awaited continuation.
                    task.GetAwaiter().GetResult();

                    // Each lookup below maps a stored id to a list position. FirstOrDefault yields
                    // null when no loaded item matches, IndexOf then gives -1, and ?? -1 covers a
                    // list that never loaded. The setter writes that -1 back, so a stored
                    // FKRelayPostalLock of 7 with no relay 7 loaded becomes null in the model.
                    InputFieldModel inputFieldModel =
                        PostalLockInputs?.FirstOrDefault(i => i.Id == controller.FKPostalLockContact);
                    SelectedPostalLockInputIndex =  PostalLockInputs?.IndexOf(inputFieldModel) ?? -1;

                    ScheduleFieldModel scheduleFieldModel =
                        PostalLockSchedules?.FirstOrDefault(i => i.Id == controller.FKPostalLockSchedule);
                    SelectedPostalLockScheduleIndex = PostalLockSchedules?.IndexOf(scheduleFieldModel) ?? -1;

                    RelayFieldModel relayFieldModel = Relays?.FirstOrDefault(i => i.Id == controller.FKRelayHeaterKitActive);
                    SelectedHeaterRelayKitIndex = Relays?.IndexOf(relayFieldModel) ?? -1;

                    relayFieldModel = Relays?.FirstOrDefault(i => i.Id == controller.FKRelayPostalLock);
                    SelectedPostalLockRelayIndex = Relays?.IndexOf(relayFieldModel) ?? -1;

                    // A stored null format selects the 34-bit (HID Prox) format, so the setter below writes that
                    // format into the model.
                    KTESWiegandOutputFormat readerFormat = (KTESWiegandOutputFormat?)controller.WiegandOutputFormat ?? KTESWiegandOutputFormat.KTES_WIEGAND_OUTPUT_FORMAT_34_BITS;
                    SelectedReaderIndex = Readers?.IndexOf(readerFormat) ?? -1;

                    ReaderDriverModel customReader =
                        CustomReaders?.FirstOrDefault(r => r.ReaderDriverName == controller.ReaderDriverName);
                    SelectedCustomReaderIndex = CustomReaders?.IndexOf(customReader) ?? -1;
                });
        }

        /// <summary>
        /// The four loads run one after another, not in parallel. Each fills its own list, and an
        /// exception in one stops the loads after it.
        /// </summary>
        private async Task LoadReferences(CancellationToken cancellationToken)
        {
            await LoadReaders(cancellationToken);

            await LoadRelays(cancellationToken);
            await LoadPostalLockInputs(cancellationToken);
            await LoadPostalLockSchedules(cancellationToken);
        }

        private async Task LoadReaders(CancellationToken cancellationToken)
        {
            // KtType.Value requires the controller field model to carry a KtType. Drivers are
            // sorted by name, so SelectedCustomReaderIndex positions follow that order.
            var readers = await ApplicationContext.ControllerService.GetReaderDriversAsync(KtesControllerViewModel.ControllerFieldModel.KtType.Value, cancellationToken);
            CustomReaders = readers.OrderBy(reader => reader.ReaderDriverName).ToList();
        }

        private void LoadEnums()
        {
            EndOfLineResistors = EnumHelper.ToOrderedDictionary<InputResistorTypes>();

            var ktesReaders = EnumHelper.ToOrderedDictionary<KTESWiegandOutputFormat>();
            ktesReaders.SortValues();
            Readers = ktesReaders;

        }

        private async Task LoadRelays(CancellationToken cancellationToken)
        {
            // Relays and inputs are requested by the KTES model's Id, while schedules below use
            // the controller's ConnectionId.
            Relays = (await ApplicationContext.RelayService.GetListOwnerAsync(KtesControllerViewModel.KtesModel.Id,
                    false, RelayExtraFieldType.None, true, cancellationToken))
                .ToList();
        }

        private async Task LoadPostalLockInputs(CancellationToken cancellationToken)
        {
            PostalLockInputs = (await ApplicationContext.InputService.GetListOwnerAsync(KtesControllerViewModel.KtesModel.Id,
                    false, InputExtraFieldType.None, true, cancellationToken))
                .ToList();
        }

        private async Task LoadPostalLockSchedules(CancellationToken cancellationToken)
        {
            var schedules = await ApplicationContext.ScheduleService.GetListOwnerAsync(
                KtesControllerViewModel.ControllerFieldModel.ConnectionId,
                false, ScheduleExtraFieldType.Standard, cancellationToken);
            // Schedules are ordered by Description, so SelectedPostalLockScheduleIndex counts
            // positions in that order.
            PostalLockSchedules = schedules.OrderBy(q => q.Description).ToList();
        }

        #endregion
    }
}
