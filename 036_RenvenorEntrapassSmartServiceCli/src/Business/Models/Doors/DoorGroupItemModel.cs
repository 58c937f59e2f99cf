namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    /// <summary>
    /// One door of a door group: the door's id, as text.
    /// </summary>
    public class DoorGroupItemModel
    {
        public string Item { get; set; }
    }
}
