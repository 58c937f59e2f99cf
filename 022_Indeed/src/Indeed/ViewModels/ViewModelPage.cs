using Indeed.Models;
using Indeed.Navigation;
using System;
using System.ComponentModel;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Navigation;
using System.Collections.Generic;
using Indeed.Services;
using System.Diagnostics;

namespace Indeed.ViewModels
{
    /// <summary>
    /// Base class for all client side viewmodels that are in sporadic interaction with servers
    /// and can change views (e.g. independent viewmodels, ie full-page hosted views)
    /// </summary>
    public class ViewModelPage : ViewModelBase, IDisposable
    {
        public const string CallInProgress = "CallInProgress";

        #region Members

        bool isBusy;
        ViewModelPage parentViewModel;
        int numberCalls;
        INavigationContext navigationContext;

        #endregion Members

        #region Properties

        /// <summary>
        /// True while services are being called
        /// </summary>
        public bool IsBusy
        {
            get { return isBusy; }
            set { SetValue(ref isBusy, value, () => IsBusy); }
        }

        /// <summary>
        /// True when running in design tool
        /// </summary>
        public bool IsInDesignTool
        {
            get { return DesignerProperties.GetIsInDesignMode(new System.Windows.DependencyObject()); }
        }

        /// <summary>
        /// Link to registered parent viewmodel - allows for cascading from page- and content-viewmodels to underlying ones
        /// </summary>
        public ViewModelPage ParentViewModel
        {
            get { return parentViewModel; }
            internal set { SetValue(ref parentViewModel, value, () => ParentViewModel); }
        }


        /// <summary>
        /// True if this viewmodel has not yet been loaded, false otherwise
        /// </summary>
        protected bool IsFirstRun
        {
            get { return GetValue(() => IsFirstRun, () => true); }
            set { SetValue(() => IsFirstRun, value); }
        }

        /// <summary>
        /// Quick access to the navigation provider
        /// </summary>
        public INavigationService NavigationService { get { return ServiceProvider.Instance.Resolve<INavigationService>(); } }

        /// <summary>
        /// Navigation context for this viewmodel
        /// </summary>
        protected internal INavigationContext NavigationContext
        {
            get { return navigationContext; }
            set { navigationContext = value; }
        }

        #endregion Properties

        #region (De)constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public ViewModelPage()
        {
            // Commands and disposables are only created at run time, never in the design tool.
            if (!IsInDesignTool)
            {
                HardDisposable = new CompositeDisposable();
                Disposable = new CompositeDisposable();
                CreateCommands();
            }
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~ViewModelPage()
        {
            Debug.WriteLine("Destroying " + this.GetType().Name);
        }

        #endregion (De)constructor

        #region Methods

        /// <summary>
        /// Initializes this page; NB! This must only be called once, by the navigation provider, to ensure viewmodel & view are disposed when unloaded
        /// </summary>
        internal void InternalInitialize()
        {
            // Disposes this page on the next navigation away, once only because of Take(1), and
            // off the UI thread. A Back navigation asks for a hard dispose. Calling this twice
            // would dispose the page twice.
            NavigationService
                .AsNavigating()
                .Take(1)
                .ObserveOn(ThreadPoolScheduler.Instance)
                .Subscribe(a => Dispose(a.NavigationMode == NavigationMode.Back));

            // Items added to Disposable before this point, for example by CreateCommands, are
            // carried into the new composite.
            var disposables = Disposable;
            Disposable = new CompositeDisposable();
            Disposable.AddRange(disposables);      // Protection against disposing inlined IDisposables

            // Every message on this channel moves the call count. The subscription is released
            // with Disposable, so counting stops once the page is disposed.
            Messenger.Instance
                .Register<bool>(CallInProgress)
                .Subscribe(RegisterCall)
                .DisposeWith(Disposable);

            // Runs last, so overrides see the dispose-on-navigate hook and busy tracking already
            // in place.
            OnLoaded(IsFirstRun);
        }

        /// <summary>
        /// Called when this page has run LoadContent; performs any post-content creation operations
        /// </summary>
        /// <param name="firstLoad">True if this is the first time this page is loaded</param>
        protected internal override void OnLoaded(bool firstLoad)
        {
            // Overrides must call this base, or IsFirstRun stays true on every later load.
            IsFirstRun = false;
        }

        /// <summary>
        /// Creates commands used by this viewmodel
        /// </summary>
        protected virtual void CreateCommands()
        {

        }

        /// <summary>
        /// Registers viewmodels (used by pages and content viewmodels) to send swap and loading events to
        /// </summary>
        /// <param name="children">Viewmodels to register</param>
        protected void RegisterChildViewModels(params ViewModelPage[] children)
        {
            foreach (var child in children)
                child.ParentViewModel = this;
        }

        /// <summary>
        /// Call in progress or stopped
        /// </summary>
        void RegisterCall(bool busy)
        {
            if (busy)
                numberCalls++;
            else
                numberCalls--;

            // An unmatched false, such as a call ending after Dispose reset the count, must not
            // leave the count negative. For example, true, false, false gives 0, not -1.
            if (numberCalls < 0)
                numberCalls = 0;

            // Stays busy until every started call has ended. Two trues then one false gives 1, so
            // still busy.
            IsBusy = numberCalls > 0;
        }

        protected override void Dispose(bool hardDispose)
        {
            base.Dispose(hardDispose);
            // Calls still running at dispose time must not leave the page busy.
            IsBusy = false;
            numberCalls = 0;
        }

        #endregion Methods
    }
}
