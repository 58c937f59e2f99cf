using Renvenor.Entrapass.SmartService.Client;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Service for the video views shown on screen; its screens reach the video server through
    /// <see cref="VideoService"/>.
    /// </summary>
    public class DisplayVideoViewService
    {
        private readonly ISmartServiceContext context;

        public DisplayVideoViewService(ISmartServiceContext context)
        {
            this.context = context;
        }
    }
}
