using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Events;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Events;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    /// <summary>
    /// Implements the <see cref="IEventManager"/> interface using the Entrapass SDK.
    /// </summary>
    /// <seealso cref="IEventManager" />
    public class EventManager : IEventManager
    {
        /// <summary>
        /// Passed on each service call rather than bound to the event service, which may be a
        /// shared instance.
        /// </summary>
        private readonly ISmartService smartService;

        /// <summary>
        /// The one-argument constructor fills this with the shared current instance; tests can pass
        /// their own.
        /// </summary>
        private readonly IEventService eventService;

        private readonly CommandHandler commandHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventManager"/> class.
        /// </summary>
        /// <param name="smartService">The smart service.</param>
        public EventManager(ISmartService smartService) : this(smartService, EventService.Current)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventManager"/> class.
        /// </summary>
        /// <param name="smartService">The smart service.</param>
        /// <param name="eventService">The event service.</param>
        public EventManager(ISmartService smartService, IEventService eventService)
        {
            // Fields are set before the handler so it sees the same session the service calls use.
            this.smartService = smartService;
            this.eventService = eventService;
            // Listing goes through the default get wrapper and adding through the default add
            // wrapper, so the two may treat errors and results differently.
            this.commandHandler = new CommandHandler(this.smartService);
        }

        /// <inheritdoc />
        public Task<IEnumerable<IDictionary<string, string>>> GetListAsync(CancellationToken cancellationToken) =>
            this.commandHandler.GetDefaultGetCommandHandler(ct => this.eventService.GetListAsync(this.smartService, ct)).ExecuteAsync(cancellationToken);

        /// <summary>
        /// Adds the model asynchronous.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>A Task&lt;System.Boolean&gt; representing the asynchronous operation.</returns>
        public Task<bool> AddAsync(LogEventInfoModel model, CancellationToken cancellationToken) =>
            this.commandHandler.GetDefaultAddCommandHandler(ct => this.eventService.AddAsync(this.smartService, model, ct)).ExecuteAsync(cancellationToken);
    }
}
