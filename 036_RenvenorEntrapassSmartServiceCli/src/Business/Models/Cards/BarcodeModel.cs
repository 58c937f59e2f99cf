/*
 * Barcode entry with a string value and a description, extending DataComponentModel like access
 * level items.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards
{
    public class BarcodeModel : DataComponentModel
    {
        public string Value { get => GetProperty<string>(); set => SetProperty(value); }

        public string Description { get => GetProperty<string>(); set => SetProperty(value); }
    }
}
