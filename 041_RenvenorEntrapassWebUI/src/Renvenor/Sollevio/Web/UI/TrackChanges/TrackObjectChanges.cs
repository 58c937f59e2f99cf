using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Renvenor.Entrapass.Web.UI.TrackChanges
{
    /// <summary>
    /// Tracks changes in the model's property values.
    /// Clones the model to store the initial property values.
    /// The clone has to be an deep clone, ie. every object that the model references has to be fully copied (not only the references).
    /// If the model has a Model child, it has also to be tracked by a TrackObjectChanges, and attached to the parent's model PropertyChanged event.
    /// </summary>
    public class TrackObjectChanges : TrackChangesBase
    {
        /// <summary>
        /// Holds the last known changed/unchanged state per property name, so one property going
        /// back to its original value does not clear the flag while another one is still different.
        /// </summary>
        private readonly Dictionary<string, bool> propertyChangedCollection;
        public event EventHandler IsDirtyChanged;

        public TrackObjectChanges(INotifyPropertyChanged model)
        {
            Model = model ?? throw new ArgumentNullException("model");
            propertyChangedCollection = new Dictionary<string, bool>();
            // Runs before the PropertyChanged subscription, so a snapshot exists before the first
            // comparison.
            AcceptChanges();
            Model.PropertyChanged += Model_PropertyChanged;
        }

        public INotifyPropertyChanged Model { get; private set; }

        public INotifyPropertyChanged ModelCopy { get; private set; }

        public override void AcceptChanges()
        {
            IsChanged = false;
            propertyChangedCollection.Clear();
            ModelCopy = (INotifyPropertyChanged)Model.DeepClone(Model.GetType());
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Paused)
                return;

            Type type = Model.GetType();
            // GetProperty returns null for an empty or unknown property name, and the GetValue
            // call then throws.
            object newValue = type.GetProperty(e.PropertyName).GetValue(Model);
            object oldValue = type.GetProperty(e.PropertyName).GetValue(ModelCopy);
            // Object.Equals uses the value's own Equals, so reference types without an override
            // only count as equal when both sides are the same instance.
            bool changed = !Object.Equals(newValue, oldValue);

            propertyChangedCollection[e.PropertyName] = changed;

            //need to check if there's any other field changed. This is because we can have this sequence of changes: S1:true -> S1:false -> S1:true
            IsChanged = changed || propertyChangedCollection.Values.Any(x => x);
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            IsChanged = false;
            // The snapshot is kept, while the flag is reset and the model is no longer watched.
            Model.PropertyChanged -= Model_PropertyChanged;
        }
    }
}
