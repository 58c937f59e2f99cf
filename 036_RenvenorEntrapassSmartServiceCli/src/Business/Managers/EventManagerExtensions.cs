using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Events;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    /// <summary>
    /// Extensions for the <see cref="IEventManager"/> object.
    /// </summary>
    public static class EventManagerExtensions
    {
        /// <summary>
        /// Gets the list asynchronous.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <returns>The list.</returns>
        public static Task<IEnumerable<IDictionary<string, string>>> GetListAsync(this IEventManager manager) => manager.GetListAsync(CancellationToken.None);

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <returns>The list.</returns>
        public static IEnumerable<IDictionary<string, string>> GetList(this IEventManager manager) => AsyncHelper.RunSync(manager.GetListAsync);

        /// <summary>
        /// Adds the model asynchronous.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="model">The model.</param>
        /// <returns>A Task representing the asynchronous operation.</returns>
        public static Task<bool> AddAsync(this IEventManager manager, LogEventInfoModel model) => manager.AddAsync(model, CancellationToken.None);

        /// <summary>
        /// Adds the model.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="model">The model.</param>
        /// <returns>The boolean.</returns>
        public static bool Add(this IEventManager manager, LogEventInfoModel model) => AsyncHelper.RunSync(() => manager.AddAsync(model));
    }
}
