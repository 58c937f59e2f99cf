using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client
{
    using Business.Models.Emails;
    using Business.Services;

    /// <summary>
    /// Provides extensions methods for <see cref="IEmailNotificationService"/>.
    /// </summary>
    public static class EmailNotificationServiceExtensions
    {
        /// <summary>
        /// Gets the list of EmailComponent objects contained in Entrapass Database.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IEmailNotificationService"/> interface.</param>
        /// <returns>An object enumeration containing <see cref="EmailComponentModel"/> objects.</returns>
        public static IEnumerable<EmailComponentModel> GetList(this IEmailNotificationService service) => AsyncHelper.RunSync(() => service.GetListAsync());

        /// <summary>
        /// Adds a new <see cref="EmailComponent"/> object.
        /// </summary>
        /// <param name="componentId">The component ID of <see cref="ComponentModel"/>object, which is to be added to the <see cref="EmailComponent"/></param>
        /// <param name="service">An object implementing <see cref="IEmailNotificationService"/> interface.</param>
        public static void Add(this IEmailNotificationService service, int componentId) => AsyncHelper.RunSync(() => service.AddAsync(componentId));

        /// <summary>
        /// Removes an existing <see cref="EmailComponent"/> object.
        /// </summary>
        /// <param name="componentId">The component ID of <see cref="ComponentModel"/>object, which is needs to be removed from the <see cref="EmailComponent"/></param>
        /// <param name="service">An object implementing <see cref="IEmailNotificationService"/> interface.</param>
        public static bool Delete(this IEmailNotificationService service, int componentId) => AsyncHelper.RunSync(() => service.DeleteAsync(componentId));
    }
}
