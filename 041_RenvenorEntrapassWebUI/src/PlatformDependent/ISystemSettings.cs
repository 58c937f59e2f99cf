namespace Renvenor.Entrapass.Web.UI.PlatformDependent
{
    /// <summary>
    /// Cross platform interface for wrapping native methods responsible to access system settings
    /// </summary>
    public interface ISystemSettings
    {
        /// <summary>
        /// Queries Idle time configuration information.
        /// </summary>
        /// <returns>An object containing information about Active Desktop Policies for current user.</returns>
        IdleTimeInfo GetIdleTimeInfo();
        
        /// <summary>
        /// Get configured number of lines for single wheel scroll action .
        /// </summary>
        /// <remarks>Number is associated with control panel - mouse settings.
        /// We use this setting for scroll list of some UI component. such as Nevron list view .
        /// </remarks>
        int GetWheelScrollLines();
    }
}
