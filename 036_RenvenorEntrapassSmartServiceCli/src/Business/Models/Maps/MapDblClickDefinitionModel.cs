
/*
 * Holds the three values of a map double-click definition (an object number, a name and a code),
 * each stored through DataComponentModel under the key given by its own property name.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Maps
{
    public class MapDblClickDefinitionModel : DataComponentModel
    {
        public int DblClickObject
        {
            get => GetProperty<int>(nameof(DblClickObject));

            set => SetProperty(value, nameof(DblClickObject));
        }

        public string DblClickName
        {
            get => GetProperty<string>(nameof(DblClickName));

            set => SetProperty(value, nameof(DblClickName));
        }

        public int DblClickCode
        {
            get => GetProperty<int>(nameof(DblClickCode));

            set => SetProperty(value, nameof(DblClickCode));
        }
    }
}
