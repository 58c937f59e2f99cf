namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    /// <summary>
    /// A door of the controller whose exit reader is another door's reader (the main door).
    /// </summary>
    public class DoorExitReaderInfoModel : ModelBase
    {
        public int? DoorId { get; set; }

        public int? MainDoorNumber { get; set; }

        public string MainDoorDescription { get; set; }
    }
}
