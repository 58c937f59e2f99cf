/*
 * Wraps a SiteFieldModel as the root of the tree: it holds AvailableDoorConnection entries, which
 * hold controllers, which in turn hold doors.
 */
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    [System.Obsolete]
    public class AvailableDoorSite : SiteFieldModel
    {
        #region Public Constructors and Destructors

        /// <summary>
        /// Connections is created before Reflection.CopyPropertiesFrom runs, so the list already
        /// exists when the copy starts; the constructor never assigns ChildCount.
        /// </summary>
        public AvailableDoorSite(SiteFieldModel model)
        {
            Connections = new List<AvailableDoorConnection>();

            Reflection.CopyPropertiesFrom(this, model);
        }

        #endregion

        #region Public Properties

        public int ChildCount { get; set; }

        public List<AvailableDoorConnection> Connections { get; set; }

        #endregion
    }
}
