/*
 * Defines a screen-level content widget with a title, icon, help text and a navigation. It tracks
 * unsaved changes through IsDirty, an IsDirtyChanged event and change tracking on
 * INotifyPropertyChanged models. It also sends analytics under its view name and takes part in
 * navigation by reporting whether it can be destroyed, triggering its primary or secondary button,
 * and destroying itself with options.
 */
using Nevron.Nov.UI;
using System;
using System.ComponentModel;
using System.Threading;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Navigations;
using Renvenor.Entrapass.Web.UI.TrackChanges;

namespace Renvenor.Entrapass.Web.UI
{
    public interface IView : IContentWidget
    {
        event EventHandler IsDirtyChanged;

        string Title { get; }
        object Icon { get; }
        string Help { get; }
        bool IsDirty { get; set; }
        string AnalyticsViewName { get; set; }
        Navigation Navigation { get; set; }
        /// <summary>
        /// The new keyword redeclares IsBusy from IContentWidget; one public IsBusy property on an
        /// implementing class satisfies both.
        /// </summary>
        new bool IsBusy { get; set; }

        /// <summary>
        /// Returns the tracker object for the model; ResetTrackingChanges takes the same model.
        /// </summary>
        TrackObjectChanges StartTrackingChanges<T>(T model) where T : INotifyPropertyChanged;
        void ResetTrackingChanges<T>(T model) where T : INotifyPropertyChanged;
        void AddExternalCancellationToken(CancellationToken cancellationToken);
        void SendAnalytics();

        #region Primary Navigation Methods

        /// <summary>
        /// Return true if this view can be destroyed
        /// </summary>
        bool CanDestroy();

        /// <summary>
        /// Triggers primary or secondary button action
        /// </summary>
        void TriggerButton(bool secondary = false);

        /// <summary>
        /// Destroy this view
        /// </summary>
        void Destroy(ViewDestroyOptions options);
        #endregion
    }
}
