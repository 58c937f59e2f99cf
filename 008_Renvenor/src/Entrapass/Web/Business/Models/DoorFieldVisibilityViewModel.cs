/*
 * Bundles the three per-section visibility models for one door, building each from the same
 * DoorModel when constructed.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;

namespace Renvenor.Entrapass.Web.Business.Models
{
    public class DoorFieldVisibilityViewModel
    {
        /// <summary>
        /// The three models are independent and each does its own KtType check, so a door with no
        /// KtType yields sections with every flag true.
        /// </summary>
        public DoorFieldVisibilityViewModel(DoorModel doorModel)
        {
            InformationFieldVisibilityViewModel = new DoorInformationFieldVisibilityViewModel(doorModel);
            ContactFieldVisibilityViewModel = new DoorContactFieldVisibilityViewModel(doorModel);
            RexFieldVisibilityViewModel = new DoorRexFieldVisibilityViewModel(doorModel);
        }

        public DoorInformationFieldVisibilityViewModel InformationFieldVisibilityViewModel { get; set; }
        public DoorContactFieldVisibilityViewModel ContactFieldVisibilityViewModel { get; set; }
        public DoorRexFieldVisibilityViewModel RexFieldVisibilityViewModel { get; set; }
    }
}
