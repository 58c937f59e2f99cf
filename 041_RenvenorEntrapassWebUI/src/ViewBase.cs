/*
 * Base for content views that build their widget once, track unsaved changes and route default
 * actions to buttons. Change trackers for models and observable collections are kept in one
 * dictionary keyed by the tracked instance. Their IsChangedChanged events are re-raised as
 * IsDirtyChanged, and IsDirty combines an explicit flag with the trackers' state. Destroy and
 * CanDestroy use IsDirty to ask before changes are discarded. Primary and secondary buttons are
 * resolved through a delegate registered by SetActionButtons, so TriggerButton clicks whichever
 * button is current at that moment, and disposal clears every tracker.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

using Nevron.Nov.Host.Wpf;
using Nevron.Nov.UI;

using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.Wizard;
using Renvenor.Entrapass.Web.UI.Navigations;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.TrackChanges;

namespace Renvenor.Entrapass.Web.UI
{
    /// <summary>
    /// Represents the base class of a content widget, which is part of a <seealso cref="Navigation"/> item.
    /// </summary>
    public abstract class ViewBase : ContentWidgetBase, IView
    {
        #region Fields

        /// <summary>
        /// Creates a Navigation for this view only on the first read of Navigation, and only when
        /// none has been assigned through the setter.
        /// </summary>
        private readonly Lazy<Navigation> navigationLazy;
        private bool isDirty;
        private Navigation navigation;
        /// <summary>
        /// Re-evaluated on every read of PrimaryButton or SecondaryButton, so the returned button
        /// reflects current state, such as a wizard switching from Next to Finish.
        /// </summary>
        private Action setActionButtons;
        private NButton primaryButton;
        private NButton secondaryButton;
        #region windows

        /// <summary>
        /// Keyed by the tracked model or collection instance, with one tracker per key that the
        /// Start, Pause, Reset and Stop calls for that instance all share.
        /// </summary>
        private readonly Dictionary<object, TrackChangesBase> trackedObjectsAndCollections = new Dictionary<object, TrackChangesBase>();

        #endregion

        #endregion

        #region Constructors

        protected ViewBase(string analyticViewName)
        {
            GetHelpFilePath = new Main.HelpFilePath();
            Help = GetHelpFilePath.ToolTopAcessLevel;
            AnalyticsViewName = analyticViewName;
            this.navigationLazy = new Lazy<Navigation>(() => new Navigation(this));
            trackedObjectsAndCollections = new Dictionary<object, TrackChangesBase>();
        }

        #endregion

        #region Events

        public event EventHandler IsDirtyChanged;

        #endregion




        #region Properties

        public string Title
        {
            get;
            protected set;
        }

        public object Icon
        {
            get;
            protected set;
        }

        /// <summary>
        /// Gets the <see cref="Navigation"/> item, the view is part of.

        /// </summary>
        public Navigation Navigation
        {
            // An explicitly assigned navigation wins; setting it back to null falls back to the
            // lazily created one.
            get { return this.navigation ?? this.navigationLazy.Value; }
            set { this.navigation = value; }
        }

        public bool IsWindowType
        {
            get;
            set;
        }

        protected NUserPanel MainPanel
        {
            get;
            set;
        }

        protected NButton PrimaryButton
        {
            get
            {
                // Runs the registered resolver first, which may overwrite primaryButton; with no
                // resolver, the last assigned field value is returned.
                this.setActionButtons?.Invoke();
                return this.primaryButton;
            }
            set
            { this.primaryButton = value; }
        }

        protected NButton SecondaryButton
        {
            get
            {
                this.setActionButtons?.Invoke();
                return this.secondaryButton;
            }
            set
            { this.secondaryButton = value; }
        }

        public Main.HelpFilePath GetHelpFilePath
        {
            get;
            private set;
        }



        /// <summary>
        /// True when the explicit flag is set or any tracker reports a change, so setting false
        /// does not make it read false while a tracker still has changes.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                if (!this.isDirty)
                {
                    return this.trackedObjectsAndCollections.Values.Any(trackChanges => trackChanges.IsChanged);
                }

                return true;
            }

            set
            {
                this.isDirty = value;
                // Raised on every assignment, even when the value does not change.
                this.IsDirtyChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Lets a view be passed wherever an NWidget is expected by calling GetWidget; a null view
        /// throws NullReferenceException.
        /// </summary>
        public static implicit operator NWidget(ViewBase view)
        {
            return view.GetWidget();
        }

        public static void OpenHelpTopic(string topic)
        {
            // Strips all leading slashes, so "/help/topic" and "//help/topic" both open
            // "help/topic".
            Helper.OpenUrl(topic.TrimStart('/'));
        }
        public override NWidget GetWidget()
        {
            // Window-type views get the content widget directly and uncached, so GetContentWidget
            // runs on every call.
            if (this.IsWindowType)
            {
                return GetContentWidget();
            }

            // Non-window views build MainPanel once; later calls return that same panel and do not
            // call GetContentWidget again.
            if (this.MainPanel != null)
            {
                return this.MainPanel;
            }

            this.MainPanel =
                new NUserPanel()
                {
                    HorizontalPlacement = Nevron.Nov.Layout.ENHorizontalPlacement.Fit,
                    VerticalPlacement = Nevron.Nov.Layout.ENVerticalPlacement.Fit
                };

            var content = this.GetContentWidget();
            // These formula bindings keep the content sized to the panel when the panel is
            // resized.
            content.SetFx("Width", "$Parent.Width");
            content.SetFx("Height", "$Parent.Height");

            this.MainPanel.Add(content);
            return this.MainPanel;
        }


        public virtual void SendAnalytics()
        {
            ApplicationContext.Current.Analytics.SendScreenView(this.AnalyticsViewName);
        }

        public string AnalyticsViewName
        {
            get;
            set;
        }

        public virtual string Help
        {
            get;
            set;
        }

        public virtual bool CanDestroy()
        {
            // Runs Destroy against a throwaway options object, which may show a confirmation
            // dialog, and returns true unless Destroy or an override set Cancel.
            var options = new ViewDestroyOptions();
            this.Destroy(options);

            return !options.Cancel;
        }

        public virtual void Destroy(ViewDestroyOptions options)
        {
            if (this.IsDirty)
            {
                // Only a dirty view prompts: choosing Cancel sets options.Cancel to true and any
                // other result sets it to false, while a clean view leaves options untouched.
                NativeWindowViewModel result = ApplicationContext.Current.WindowManager.ShowOkCancelConfirmation(null, SR.UnsavedChanges, SR.DiscardYourChanges, true);
                options.Cancel = result.WindowResult == ENWindowResult.Cancel;
            }
        }

        /// <summary>
        /// Assigns both buttons once and does not replace a resolver registered by another
        /// overload; that resolver still runs on each button read and can overwrite them.
        /// </summary>
        protected void SetActionButtons(COkCancel okCancel)
        {
            this.primaryButton = okCancel.OkButton;
            this.secondaryButton = okCancel.CancelButton;
        }

        protected void SetActionButtons(WizardControl wizard)
        {
            // Only the primary button is resolved: Finish when it is visible, otherwise Next. The
            // secondary button keeps its previous value.
            this.setActionButtons = () =>
            {
                if (wizard.FinishButton.Visibility == ENVisibility.Visible)
                {
                    this.primaryButton = wizard.FinishButton;
                }
                else
                {
                    this.primaryButton = wizard.NextButton;
                }
            };
        }

        // Sets button actions
        protected void SetActionButtons(Func<NButton> getPrimaryButton = null, Func<NButton> getSecondaryButton = null)
        {
            // A null getter leaves that button's field as it was, so passing only getPrimaryButton
            // keeps the earlier secondary button.
            this.setActionButtons = () =>
            {
                if (getPrimaryButton != null)
                {
                    this.primaryButton = getPrimaryButton();
                }
                if (getSecondaryButton != null)
                {
                    this.secondaryButton = getSecondaryButton();
                }
            };
        }

        public virtual void TriggerButton(bool secondary = false)
        {
            // Clicks only a non-null, enabled and visible button; otherwise the call does nothing.
            void ActivateButton(NButton button)
            {
                if (button != null && button.Enabled && button.Visibility == ENVisibility.Visible)
                {
                    button.DoClick();
                }
            }

            if (secondary)
            {
                // Reading the property runs the resolver, so the click goes to the button that is
                // current at this moment.
                ActivateButton(this.SecondaryButton);
            }
            else
            {
                ActivateButton(this.PrimaryButton);
            }
        }
        #endregion
        #region Protected Methods

        protected override void DisposeManagedResources()
        {
            // Trackers are disposed after base disposal, and clearing them still raises
            // IsDirtyChanged through the IsDirty setter.
            base.DisposeManagedResources();
            ClearTrackingChanges();
        }

        /// <summary>
        /// Starts change tracking of an object based on its property setters and collections of an ObservableCollection, by tracking its CollectionChanged event, for its INotifyPropertyChanged.
        /// </summary>
        /// <typeparam name="T">Object must implement INotifyPropertyChanged interface</typeparam>
        /// <param name="coll">Collection to track</param>
        /// <returns>Tracking manager objects, where you can subscribe for IsChangedChanged, AcceptChanges and Dispose</returns>
        public TrackCollectionChanges<T> StartTrackingCollection<T>(ObservableCollection<T> coll) where T : INotifyPropertyChanged
        {
            // Starting again on the same collection instance unpauses and returns the existing
            // tracker; if that instance is tracked as an object, the cast throws
            // InvalidCastException.
            if (this.trackedObjectsAndCollections.TryGetValue(coll, out TrackChangesBase existingChangeTracking))
            {
                existingChangeTracking.Paused = false;
                return (TrackCollectionChanges<T>)existingChangeTracking;
            }

            var changeTracking = new TrackCollectionChanges<T>(coll);
            changeTracking.IsChangedChanged += this.ChangeTracking_IsChangedChanged;
            // Each new tracker is subscribed, so its changes surface as IsDirtyChanged until Stop
            // or Clear unsubscribes it.
            this.trackedObjectsAndCollections.Add(coll, changeTracking);

            return changeTracking;
        }

        public void PauseTrackingCollection<T>(ICollection<T> coll)
        {
            // Untracked collections are ignored; a paused tracker stays in the dictionary and is
            // resumed by the next StartTrackingCollection.
            if (this.trackedObjectsAndCollections.TryGetValue(coll, out TrackChangesBase existingChangeTracking))
            {
                existingChangeTracking.Paused = true;
            }
        }

        /// <summary>
        /// Accepts the changes on an ObservableCollection if the collection is already tracked for property changes.
        /// </summary>
        /// <typeparam name="T">Object must implement INotifyPropertyChanged interface</typeparam>
        /// <param name="coll">Collection on which to accept the changes</param>
        public void ResetTrackingCollection<T>(ICollection<T> coll)
        {
            if (this.trackedObjectsAndCollections.TryGetValue(coll, out TrackChangesBase existingChangeTracking))
            {
                // Untracked collections are ignored, and the explicit dirty flag is not touched
                // here.
                existingChangeTracking.AcceptChanges();
            }
        }

        /// <summary>
        /// Stops tracking of a collection.
        /// </summary>
        /// <param name="coll">Collection for which to stop change tracking.</param>
        public void StopTrackingCollection<T>(ICollection<T> coll)
        {
            if (this.trackedObjectsAndCollections.TryGetValue(coll, out TrackChangesBase existingChangeTracking))
            {
                // Unsubscribes, disposes and removes the tracker; unlike StopTrackingChanges, it
                // leaves the explicit dirty flag as it is.
                existingChangeTracking.IsChangedChanged -= this.ChangeTracking_IsChangedChanged;
                existingChangeTracking.Dispose();
                this.trackedObjectsAndCollections.Remove(coll);
            }
        }

        /// <summary>
        /// Starts change tracking of an object based on its property setters and collections of an ObservableCollection, for its INotifyPropertyChanged.
        /// </summary>
        /// <typeparam name="T">Object must implement INotifyPropertyChanged interface</typeparam>
        /// <param name="model">Object to track</param>
        /// <returns>Tracking manager objects, where you can subscribe for IsChangedChanged, AcceptChanges and Dispose</returns>
        public TrackObjectChanges StartTrackingChanges<T>(T model) where T : INotifyPropertyChanged
        {
            // Same reuse rule as for collections: starting again unpauses and returns the existing
            // tracker, and a key tracked as a collection makes the cast throw.
            if (this.trackedObjectsAndCollections.TryGetValue(model, out TrackChangesBase existingChangeTracking))
            {
                existingChangeTracking.Paused = false;
                return (TrackObjectChanges)existingChangeTracking;
            }

            var changeTracking = new TrackObjectChanges(model);
            changeTracking.IsChangedChanged += this.ChangeTracking_IsChangedChanged;
            this.trackedObjectsAndCollections.Add(model, changeTracking);

            return changeTracking;
        }

        /// <summary>
        /// Accepts the changes on an object if the object is already tracked for property changes.
        /// </summary>
        public void ResetTrackingChanges<T>(T model) where T : INotifyPropertyChanged
        {
            if (this.trackedObjectsAndCollections.TryGetValue(model, out TrackChangesBase existingChangeTracking))
            {
                existingChangeTracking.AcceptChanges();
            }
        }

        public void PauseTrackingChanges<T>(T model) where T : INotifyPropertyChanged
        {
            if (this.trackedObjectsAndCollections.TryGetValue(model, out TrackChangesBase existingChangeTracking))
            {
                existingChangeTracking.Paused = true;
            }
        }

        /// <summary>
        /// Stops tracking of an object.
        /// </summary>
        public void StopTrackingChanges<T>(T model) where T : INotifyPropertyChanged
        {
            if (this.trackedObjectsAndCollections.TryGetValue(model, out TrackChangesBase existingChangeTracking))
            {
                // The cast throws InvalidCastException if this instance was started as a
                // collection; the helper also clears the explicit dirty flag and raises
                // IsDirtyChanged.
                DisposeTrackingChanges((TrackObjectChanges)existingChangeTracking);
                this.trackedObjectsAndCollections.Remove(model);
            }
        }

        public void ClearTrackingChanges()
        {
            // Object trackers go through DisposeTrackingChanges, so each one raises IsDirtyChanged
            // as it clears the flag.
            trackedObjectsAndCollections.Values
                .Where(x => x is TrackObjectChanges)
                .ForEach(x => DisposeTrackingChanges((TrackObjectChanges)x));

            // Every remaining tracker is a collection tracker of any element type; each is
            // unsubscribed and disposed here.
            trackedObjectsAndCollections.Values
                .Where(x => !(x is TrackObjectChanges))
                .ForEach(x => { x.IsChangedChanged -= this.ChangeTracking_IsChangedChanged; x.Dispose(); });

            // The dictionary is emptied in one step after both passes, rather than by removing
            // entries while its values are iterated.
            this.trackedObjectsAndCollections.Clear();
            // Raises IsDirtyChanged once more; with no trackers left, IsDirty now reads false.
            this.IsDirty = false;
        }


        #endregion
        #region Private Methods

        private void DisposeTrackingChanges(TrackObjectChanges changeTracking)
        {
            // Disposes before unsubscribing, so any IsChangedChanged raised during disposal still
            // reaches this view.
            changeTracking.Dispose();
            changeTracking.IsChangedChanged -= this.ChangeTracking_IsChangedChanged;

            // Clears the whole explicit dirty flag set on the view, not just this tracker's part,
            // and raises IsDirtyChanged.
            this.IsDirty = false;
        }

        private void ChangeTracking_IsChangedChanged(object sender, System.EventArgs e)
        {
            // Only re-raises the event with the view as sender; IsDirty is recomputed from the
            // trackers whenever it is read.
            this.IsDirtyChanged?.Invoke(this, EventArgs.Empty);
        }



        #endregion

        #region Abstracts

        /// <summary>
        /// Builds the view's content; GetWidget calls it once for a non-window view and on every
        /// call for a window-type view.
        /// </summary>
        protected abstract NWidget GetContentWidget();
        #endregion

    }
}
