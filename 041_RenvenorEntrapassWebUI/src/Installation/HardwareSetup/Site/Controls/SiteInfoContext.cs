namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Site.Controls
{
    /// <summary>
    /// This enum will help to diferentiate if calls comes from hardware setup or configuration
    /// </summary>
    public enum SiteInfoContext
    {
        /// <summary>
        /// Tells whether the site information page was opened from hardware setup or from
        /// configuration.
        /// </summary>
        HardwareSetup,

        Configuration
    }
}
