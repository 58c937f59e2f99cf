/*
 * Wraps a ControllerFieldModel with the list of DoorFieldModel entries under it, the lowest level
 * of the tree whose connections hold these controllers.
 */
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    [System.Obsolete]
    public class AvailableDoorController : ControllerFieldModel
    {
        #region Public Constructors and Destructors

        /// <summary>
        /// Doors is created before Reflection.CopyPropertiesFrom runs, so the list already exists
        /// when the copy starts; the constructor never assigns ChildCount.
        /// </summary>
        public AvailableDoorController(ControllerFieldModel model)
        {
            Doors = new List<DoorFieldModel>();

            Reflection.CopyPropertiesFrom(this, model);
        }

        #endregion

        #region Public Properties

        public int ChildCount { get; set; }

        public List<DoorFieldModel> Doors { get; set; }

        #endregion
    }
}
