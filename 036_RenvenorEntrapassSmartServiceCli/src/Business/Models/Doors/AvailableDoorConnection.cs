/*
 * Wraps a ConnectionFieldModel with a list of AvailableDoorController entries, the middle level of
 * a site, connection, controller and door tree; all three wrapper types are marked Obsolete.
 */
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    [System.Obsolete]
    public class AvailableDoorConnection : ConnectionFieldModel
    {
        #region Public Constructors and Destructors

        /// <summary>
        /// Controllers is created before Reflection.CopyPropertiesFrom runs, so the list already
        /// exists when the copy starts; the constructor never assigns ChildCount.
        /// </summary>
        public AvailableDoorConnection(ConnectionFieldModel model)
        {
            Controllers = new List<AvailableDoorController>();

            Reflection.CopyPropertiesFrom(this, model);
        }

        #endregion

        #region Public Properties

        public int ChildCount { get; set; }

        public List<AvailableDoorController> Controllers { get; set; }

        #endregion
    }
}
