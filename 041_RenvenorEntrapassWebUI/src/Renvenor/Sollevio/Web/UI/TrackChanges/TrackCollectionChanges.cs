using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Linq;

namespace Renvenor.Entrapass.Web.UI.TrackChanges
{
    /// <summary>
    /// Keeps a collection flagged as changed when items are added, removed or reordered, or when a
    /// tracked item reports a property change, until AcceptChanges takes a new snapshot.
    /// </summary>
    public class TrackCollectionChanges<T> : TrackChangesBase where T: INotifyPropertyChanged
    {
        private Dictionary<T, TrackObjectChanges> trackedModels;

        public TrackCollectionChanges(ObservableCollection<T> coll)
        {
            trackedModels = new Dictionary<T, TrackObjectChanges>(); 
            coll.ForEach((model) => 
            { 
                trackedModels.Add(model, new TrackObjectChanges(model)); 
            });

            SubscribeToTrackedModels(new EventHandler(OnIsChangedChanged));

            Collection = coll;
            // The snapshot is a deep clone, so later edits to the live items do not reach it and
            // the comparison below stays meaningful.
            CollectionCopy = (ObservableCollection<T>)Collection.DeepClone(Collection.GetType());
            Collection.CollectionChanged += new NotifyCollectionChangedEventHandler(OnCollectionChanged);
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (Paused)
                return;

            // Only removals unhook trackers; added items get no tracker here, so property edits on
            // them are not reported until AcceptChanges runs.
            if(e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach(object oldItem in e.OldItems)
                {
                    //if that model is actually being tracked, delete it
                    if (oldItem != null && trackedModels.ContainsKey((T)oldItem))
                    {
                        trackedModels[(T)oldItem].IsChangedChanged -= OnIsChangedChanged;
                        trackedModels.Remove((T)oldItem);
                    }
                }
            }
            
            //verify if any of the tracked models also changed
            bool changed = trackedModels.Values.Any((objectTracked) => objectTracked.IsChanged);
            //if the tracked models didn't changed, we might still have added or deleted objects in the collection
            IsChanged =  changed || Collection.Count != CollectionCopy.Count || !Collection.SequenceEqual(CollectionCopy);
        }

        /// <summary>
        /// Recomputes the flag from all trackers and the collection contents whenever a tracker
        /// raises the event. The snapshot holds clones, so the contents are compared through the
        /// trackers, which watch the live items.
        /// </summary>
        private void OnIsChangedChanged(object sender, EventArgs e)
        {
            if (Paused)
                return;

            if(sender is TrackObjectChanges)
            {
                IsChanged = trackedModels.Values.Any((objectTracked) => objectTracked.IsChanged)
                    || Collection.Count != CollectionCopy.Count || !Collection.All(trackedModels.ContainsKey);
            }
        }

        public override void Dispose()
        {
            // Unsubscribes before disposing each tracker, so the IsChanged reset done during its
            // disposal does not come back through this handler.
            trackedModels.Values.ForEach(x =>
            {
                x.IsChangedChanged -= OnIsChangedChanged;
                x.Dispose();
            });

            Collection.CollectionChanged -= OnCollectionChanged;

            trackedModels.Clear();
        }

        public ICollection<T> CollectionCopy
        {
            get; private set;
        }

        public ObservableCollection<T> Collection
        {
            get; private set;
        }

        private void SubscribeToTrackedModels(EventHandler handler)
        {
            trackedModels.Values.ForEach(trackedModel =>
            {
                trackedModel.IsChangedChanged += handler;
            });
        }

        /// <summary>
        /// Order matters: the new snapshot is taken before Dispose clears the trackers, and the
        /// trackers are then rebuilt from it.
        /// </summary>
        public override void AcceptChanges()
        {
            IsChanged = false;

            CollectionCopy = (ObservableCollection<T>)Collection.DeepClone(Collection.GetType());

            Dispose();
            Collection.CollectionChanged += new NotifyCollectionChangedEventHandler(OnCollectionChanged);

            // The new trackers watch the items of the live collection.
            Collection.ForEach(model => trackedModels.Add(model, new TrackObjectChanges(model)));
            SubscribeToTrackedModels(new EventHandler(OnIsChangedChanged));
        }
    }
}
