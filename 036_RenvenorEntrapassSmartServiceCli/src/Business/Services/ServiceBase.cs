namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Base of the services: each call sends one query through CommandHandler, on the session of
    /// the given smart service, and maps the answer with the shared AutoMapper configuration.
    /// </summary>
    public abstract class ServiceBase
    {
        protected ServiceBase(ISmartService smartService)
        {
            SmartService = smartService;
            CommandHandler = new CommandHandler(smartService);
        }

        protected ISmartService SmartService { get; }

        private protected CommandHandler CommandHandler { get; }

        protected T Map<T>(object source)
        {
            return Mapping.Map.Mapper.Map<T>(source);
        }
    }
}
