using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Events
{
    /// <summary>
    /// Defines an event component.
    /// </summary>
    public class EventComponent
    {
        /// <summary>
        /// Gets or sets the component type.
        /// </summary>
        public ComponentType Type { get; set; }

        /// <summary>
        /// Gets or sets the Id of the component.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the component description.
        /// </summary>
        public string Description { get; set; }
    }
}
