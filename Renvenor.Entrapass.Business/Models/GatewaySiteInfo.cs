using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A gateway site as the site lists show it (a row of the generic list of sites): the
    /// configuration screens list their schedules and access levels by it.
    /// </summary>
    public class GatewaySiteInfo
    {
        public GatewaySiteInfo()
        {
        }

        public GatewaySiteInfo(SmartLinkDataRow row)
        {
            Id = row.GetItemValue("PKDATA");
            Description = row.GetItemValue("DESCRIPTION");
            IsGlobal = row.GetItemValue("ISGLOBAL") == "1";
        }

        public string Id { get; set; }

        public string Description { get; private set; }

        /// <summary>
        /// A site of a global gateway (its row's ISGLOBAL is 1); its access levels are global.
        /// </summary>
        public bool IsGlobal { get; private set; }
    }
}
