using System.Collections.Generic;
using System.Linq;
using Nevron.Nov.Dom;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI
{
    /// <summary>
    /// A container in the visual tree for testing/debugging purposes.
    /// </summary>
    public class TestableContainer
    {
        /// <summary>
        /// All widgets contained directly in this container.
        /// </summary>
        public ICollection<NElement> Widgets { get; } = new List<NElement>(0);
        
        /// <summary>
        /// All children elements with this container as container
        /// </summary>
        public ICollection<TestableContainer> Children { get; } = new List<TestableContainer>(0);
        
        /// <summary>
        /// Widgets and Children start empty; whoever builds the tree fills them after construction.
        /// </summary>
        public TestableContainer(string name, IWidget current)
        {
            Name = name;
            Current = current;
        }

        /// <summary>
        /// The name (type name of the container)
        /// </summary>
        public string Name { get; }
        
        /// <summary>
        /// The current contained element, if any.
        /// Upper containers propagate widgets from children uppwards.
        /// </summary>
        public IWidget Current { get; }

        /// <summary>
        /// The window, if any is available, for this container.
        /// </summary>
        public NWindow Window { get; set; }

        /// <summary>
        /// Finds a widget by name.
        /// </summary>
        public virtual NElement FindWidget(string name) => Widgets.FirstOrDefault(w => w.UserId == name);

        /// <summary>
        /// Finds the first container by name.
        /// </summary>
        public virtual TestableContainer Find(string name) => FindRecursive(this, name).FirstOrDefault();

        /// <summary>
        /// Finds all containers with the given name.
        /// </summary>
        public virtual IEnumerable<TestableContainer> FindAll(string name) => FindRecursive(this, name);

        private IEnumerable<TestableContainer> FindRecursive(TestableContainer container, string name)
        {
            // The whole tree is walked eagerly into a list, so Find visits every container even
            // when the first match is the root.
            var list = new List<TestableContainer>();
            FindRecursive(list, container, name);
            return list;
        }
        
        /// <summary>
        /// Depth-first, pre-order walk: a matching container is listed before any matching
        /// descendants, so Find returns the match nearest the root along the first branch.
        /// </summary>
        private void FindRecursive(ICollection<TestableContainer> list, TestableContainer container, string name)
        {
            // Matching is exact and case-sensitive; a null name matches only containers whose name
            // is null.
            if (container.Name == name)
            {
                list.Add(container);
            }

            // Children of a matching container are still searched, so nested containers with the
            // same name are all returned.
            foreach (var child in container.Children)
            {
                FindRecursive(list, child, name);
            }
        }
    }
}
