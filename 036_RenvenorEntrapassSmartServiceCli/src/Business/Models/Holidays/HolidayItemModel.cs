
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Holidays
{
    /// <summary>
    /// Defines a holiday item model.
    /// </summary>
    public class HolidayItemModel : DataComponentModel
    {
        /// <summary>
        /// Gets or sets the gateway connection Id.
        /// </summary>
        public int? GatewayConnectionId { get; set; }

        /// <summary>
        /// Gets or sets the holiday range.
        /// </summary>
        public HolidayRangeType? HolidayRange { get; set; }
    }
}
