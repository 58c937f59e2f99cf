namespace Renvenor.Entrapass.Web.UI.Operation.Maps
{
    /// <summary>
    /// What a double click on a map item does (the map object's DoubleClick): 0 nothing and 2 its full
    /// status, as the map builder's menu sets them; the others open a map, video view or camera, or a
    /// door's or elevator's last accesses. Any other value is a double-click definition of the server.
    /// </summary>
    public static class MapItemModel
    {
        public enum DoubleClickAction
        {
            NoAction = 0,
            Display = 1,
            ShowFullStatus = 2,
            VideoView = 3,
            Camera = 4,
            DoorLastAccess = 5,
            ElevatorLastAccess = 6
        }
    }
}
