using System.Collections.Generic;
using Renvenor;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    /// <summary>
    /// Component state model.
    /// </summary>
    public class ComponentStateModel<TModel, TItem>
    where TModel : IComponent
        where TItem : ComponentStateItemModel
    {
        /// <summary>
        /// The component states
        /// </summary>
        private Dictionary<TModel, TItem> componentStates = new Dictionary<TModel, TItem>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentStateModel{TModel, TItem}"/> class.
        /// </summary>
        public ComponentStateModel(IEnumerable<TModel> components)
        {
            // A null sequence gives an empty map instead of failing.
            if (components != null)
            {
                foreach (TModel component in components)
                {
                    // Each component starts with a null state until one is received; Add throws if
                    // a component appears twice.
                    this.componentStates.Add(component, null);
                }
            }
        }

        /// <summary>
        /// Gets or sets the status identifier.
        /// </summary>
        /// <value>
        /// The status identifier.
        /// </value>
        public int? StatusId { get; internal set; }

        /// <summary>
        /// Gets the component states.
        /// </summary>
        /// <value>
        /// The component states.
        /// </value>
        public IReadOnlyDictionary<TModel, TItem> ComponentStates => this.componentStates;

        /// <summary>
        /// Gets the component states internal.
        /// </summary>
        /// <value>
        /// The component states internal.
        /// </value>
        internal IDictionary<TModel, TItem> ComponentStatesInternal => this.componentStates;
    }
}
