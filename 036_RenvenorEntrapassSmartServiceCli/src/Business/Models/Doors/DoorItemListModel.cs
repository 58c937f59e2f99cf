
/*
 * One row of a door list: optional ID, display name, site and connection names, an UpdateRequired
 * value and a TimezoneID, all nullable or strings.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public class DoorItemListModel : ModelBase
    {
        public int? ID { get => GetProperty<int?>(); set => SetProperty(value); }

        public string Name { get => GetProperty<string>(); set => SetProperty(value); }

        public string SiteName { get => GetProperty<string>(); set => SetProperty(value); }

        public string ConnectionName { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// UpdateRequired is int?, not bool, so callers decide which numbers mean an update is
        /// needed; null is a separate case.
        /// </summary>
        public int? UpdateRequired { get => GetProperty<int?>(); set => SetProperty(value); }

        public string TimezoneID { get => GetProperty<string>(); set => SetProperty(value); }
    }
}
