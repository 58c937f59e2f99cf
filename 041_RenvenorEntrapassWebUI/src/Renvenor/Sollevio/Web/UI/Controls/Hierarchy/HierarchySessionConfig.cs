/*
 * Holds the settings and callbacks for a hierarchy control: delegates that load items, with or
 * without an argument, and delegates that map each item to a reference, image, description and
 * type. It also carries the title, filters, empty-list text and button flags. Handlers subscribe
 * to this object's events, and the control raises them through the matching Invoke method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls.Hierarchy
{
    public class HierarchySessionConfig : ViewModelBase
    {
        public event EventHandler<HierarchyControlArgs> AddClick;
        public event EventHandler<HierarchyControlArgs> EditClick;
        public event EventHandler<HierarchyControlArgs> DeleteClick;
        public event EventHandler<HierarchyControlArgs> DoubleClick;
        public event EventHandler<HierarchyControlArgs> CloneClick;
        public event EventHandler<HierarchyControlArgs> SelectionChanged;

        public string Title { get; set; }
        /// <summary>
        /// Both loaders return Task&lt;IEnumerable&gt;, so items stay untyped and each per-item
        /// delegate below takes the item as object.
        /// </summary>
        public Func<Task<IEnumerable>> ServiceCall { get; set; }
        public Func<object, Task<IEnumerable>> ServiceCallWithParam { get; set; }
        public Func<object, object> ItemRef { get; set; }
        public Func<object, NImageBox> ItemImage { get; set; }
        public Func<object, string> ItemDescription { get; set; }
        public Func<object, Type> ItemType { get; set; }
        public IEnumerable<HierarchyFilter> Filters { get; set; }
        public string NoItemText { get; set; }

        /// <summary>
        /// The four Enabled flags are read and written through the base class's GetProperty and
        /// SetProperty, with true passed to GetProperty, whereas the Has...Button flags below are
        /// plain auto-properties that raise nothing when set.
        /// </summary>
        public bool AddEnabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool DeleteEnabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool EditEnabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool CloneEnabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool HasAddButton { get; set; }
        public bool HasEditButton { get; set; }
        public bool HasDeleteButton { get; set; }
        public bool HasCloneButton { get; set; }

        /// <summary>
        /// Each Invoke method forwards sender and args unchanged, and the null-conditional call
        /// makes raising an event with no subscribers a no-op.
        /// </summary>
        public void InvokeEditClicked(object sender, HierarchyControlArgs args) => EditClick?.Invoke(sender, args);
        public void InvokeDeleteClicked(object sender, HierarchyControlArgs args) => DeleteClick?.Invoke(sender, args);
        public void InvokeAddClicked(object sender, HierarchyControlArgs args) => AddClick?.Invoke(sender, args);
        public void InvokeCloneClicked(object sender, HierarchyControlArgs args) => CloneClick?.Invoke(sender, args);
        public void InvokeDoubleClicked(object sender, HierarchyControlArgs args) => DoubleClick?.Invoke(sender, args);
        public void InvokeSelectionChanged(object sender, HierarchyControlArgs args) => SelectionChanged?.Invoke(sender, args);
    }
}
