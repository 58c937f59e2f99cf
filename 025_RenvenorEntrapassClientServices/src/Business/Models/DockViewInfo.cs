using System.Collections.Generic;
using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A saved dock view layout, sent to the server as is: its name and the windows docked in it.
    /// Empty stands for no dock view; IsFirstEdit (not sent) marks one just made, whose name is
    /// edited first.
    /// </summary>
    public class DockViewInfo : IRestResponse
    {
        public static readonly DockViewInfo Empty = new DockViewInfo();

        public string DockViewId { get; set; }

        public string PrimaryName { get; set; }

        public List<DockViewWindowInfo> Windows { get; set; } = new List<DockViewWindowInfo>();

        [XmlIgnore]
        public bool IsFirstEdit { get; set; }
    }

    /// <summary>
    /// A window docked in a dock view: the kind of screen it shows (the dock view tool bar's item
    /// names: DOOR, EVENT, MAP…).
    /// </summary>
    public class DockViewWindowInfo
    {
        public string Type { get; set; }
    }
}
