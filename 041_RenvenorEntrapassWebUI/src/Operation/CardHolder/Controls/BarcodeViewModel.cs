/*
 * Holds the state of the barcode dialog: the chosen mode, the selected predefined barcode or the
 * typed custom text, which input is enabled and whether saving is allowed. Property setters keep
 * these consistent, so changing the mode, the combo index or the custom text recomputes CanSave
 * and the enabled flags. PredefinedBarcodes starts with one blank entry, and SetAsync appends the
 * barcodes fetched from the cardholder service and, in edit mode, selects the current one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder.Controls
{
    public class BarcodeViewModel : ViewModelBase
    {
        private const string CustomBarcodeId = "1";
        private int cardId;

        public BarcodeViewModel(CardHolderViewModel cardHolderViewModel, bool isAddMode)
        {
            this.IsAddMode = isAddMode;
            // Index 0 is a blank placeholder, so loaded barcodes start at index 1 and a combo
            // index of 0 means no real barcode is chosen.
            this.PredefinedBarcodes = new List<BarcodeModel>
            {
                new BarcodeModel(),
            };
            if (cardHolderViewModel.Model != null)
            {
                // A null specific value becomes "-1", which differs from the custom id, so the
                // dialog opens in predefined mode.
                this.BarcodeId = cardHolderViewModel.Model.UseSpecificBarcodeValue ?? "-1";
                this.BarcodeDescription = cardHolderViewModel.Model.BarcodeValue;
            }

            this.cardId = cardHolderViewModel.CardId;
            this.SelectedPredefinedBarcode = new BarcodeModel();
            this.IsPredefinedBarcodeComboBoxEnabled = true;
            // Runs after BarcodeId is set, so with a non-custom id the setter also clears CanSave;
            // -1 skips the list lookup.
            this.PredefinedBarcodeSelectedIndex = -1;
        }

        public bool IsAddMode
        {
            get => this.GetProperty<bool>();
            set => this.SetProperty(value);
        }

        public string BarcodeId
        {
            get => this.GetProperty<string>();
            set => this.SetProperty(value);
        }

        public string BarcodeDescription
        {
            get => this.GetProperty<string>();
            set => this.SetProperty(value);
        }

        public string CustomBarcodeDescription
        {
            get => this.GetProperty<string>();
            set
            {
                this.SetProperty(value);
                // Only in custom mode does the text decide CanSave: empty or null text disables
                // Save.
                if (this.BarcodeId == CustomBarcodeId)
                {
                    this.CanSave = !string.IsNullOrEmpty(value);
                }
            }
        }

        public int BarcodeTypeSelectedIndex
        {
            get => this.GetProperty<int>();
            set
            {
                this.SetProperty(value);
                // BarcodeId changes first in both branches. In predefined mode this makes the
                // CustomBarcodeDescription clear leave CanSave alone, and in custom mode it makes
                // the PredefinedBarcodeSelectedIndex reset skip its predefined CanSave rule, so
                // the last line of each branch decides CanSave.
                if (value == 0)
                {
                    this.BarcodeId = "0";
                    this.IsPredefinedBarcodeComboBoxEnabled = true;
                    this.IsCustomBarcodeTextBoxEnabled = false;
                    this.CustomBarcodeDescription = string.Empty;
                    this.CanSave = this.PredefinedBarcodeSelectedIndex > -1;
                }
                else
                {
                    this.BarcodeId = CustomBarcodeId;
                    this.IsPredefinedBarcodeComboBoxEnabled = false;
                    this.IsCustomBarcodeTextBoxEnabled = true;
                    this.PredefinedBarcodeSelectedIndex = -1;
                    this.CanSave = !string.IsNullOrEmpty(this.CustomBarcodeDescription);
                }
            }
        }

        public int PredefinedBarcodeSelectedIndex
        {
            get => this.GetProperty<int>();
            set
            {
                this.SetProperty(value);

                // Negative values leave SelectedPredefinedBarcode as it was; a value at or beyond
                // the list count fails in the indexer.
                if (value >= 0)
                {
                    this.SelectedPredefinedBarcode = this.PredefinedBarcodes[value];
                }

                // In predefined mode Save needs a real barcode: index 2 enables it, while 0 (the
                // blank entry) or -1 disables it.
                if (this.BarcodeId != CustomBarcodeId)
                {
                    if (value > 0)
                    {
                        this.CanSave = true;
                    }
                    else
                    {
                        this.CanSave = false;
                    }
                }
            }
        }

        public bool IsPredefinedBarcodeComboBoxEnabled
        {
            get => this.GetProperty<bool>();
            private set => this.SetProperty(value);
        }

        public bool IsCustomBarcodeTextBoxEnabled
        {
            get => this.GetProperty<bool>();
            set => this.SetProperty(value);
        }

        public bool CanSave
        {
            get => this.GetProperty<bool>();
            set => this.SetProperty(value);
        }

        public IList<BarcodeModel> PredefinedBarcodes { get; set; }

        public BarcodeModel SelectedPredefinedBarcode
        {
            get => this.GetProperty<BarcodeModel>();
            set => this.SetProperty(value);
        }

        public async Task SetAsync(string barcodeId, string barcodeDescription, CancellationToken cancellationToken)
        {
            // Entries whose Value is "1", the custom id, are dropped, so the custom choice exists
            // only as the second radio button.
            var barcodes = await this.ApplicationContext.CardholderService.GetBarcodeListAsync(cancellationToken);
            foreach (var barcode in barcodes)
            {
                if (barcode.Value.Equals("1"))
                {
                    continue;
                }

                this.PredefinedBarcodes.Add(barcode);
            }

            // In edit mode the entry whose Value equals barcodeId becomes the selection, and its
            // index feeds the combo binding; with no match the selection is null and the index is
            // -1.
            if (!this.IsAddMode)
            {
                this.SelectedPredefinedBarcode = this.PredefinedBarcodes.FirstOrDefault(bc => bc.Value == barcodeId);
                this.PredefinedBarcodeSelectedIndex = this.PredefinedBarcodes.IndexOf(this.SelectedPredefinedBarcode);
            }

            // A custom id keeps the saved text for the text box. Otherwise a non-null selection
            // overwrites BarcodeId and BarcodeDescription with its values; in add mode that
            // selection is still the blank model from the constructor unless it was changed since.
            if (barcodeId == CustomBarcodeId)
            {
                this.CustomBarcodeDescription = barcodeDescription;
            }
            else if (this.SelectedPredefinedBarcode != null)
            {
                this.BarcodeId = this.SelectedPredefinedBarcode.Value;
                this.BarcodeDescription = this.SelectedPredefinedBarcode.Description;
            }
        }
    }
}
