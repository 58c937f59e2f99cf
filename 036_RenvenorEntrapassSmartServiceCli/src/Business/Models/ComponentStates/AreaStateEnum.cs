namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    /// <summary>state of the area
    /// </summary>
    public enum AreaStateEnum
    {
        /// <summary>Area is not open
        /// </summary>
        Close = 0,
        /// <summary>Area is open
        /// </summary>
        Open = 1,
        /// <summary>the area is open and reached it's maximum of occupancy
        /// </summary>
        Full = 2,
    }
}
