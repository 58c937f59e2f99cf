using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Windows;
using Indeed.Navigation;
using Indeed.Services;
using Indeed.ViewModels;
using Renvenor.Entrapass.Business.Contexts;

namespace Renvenor.Entrapass.ViewModels
{
    /// <summary>
    /// Base of the client's view models, over Indeed's: the busy state that commands wait on, the
    /// window that owns the dialogs it opens, the child view models loaded with it, the navigation
    /// service and the shared context. Values are kept in Indeed's property store, so no field holds
    /// a WPF type.
    /// </summary>
    public class ViewModelBase : Indeed.ViewModels.ViewModelBase
    {
        private readonly List<ViewModelBase> childViewModels = new List<ViewModelBase>();

        public ViewModelBase()
        {
            Disposable = new CompositeDisposable();
            HardDisposable = new CompositeDisposable();
        }

        /// <summary>
        /// The stored value of a property, or the given one while none is stored.
        /// </summary>
        protected T GetValue<T>(System.Linq.Expressions.Expression<Func<T>> expression, T defaultValue)
        {
            return GetValue(expression, () => defaultValue);
        }

        public bool IsBusy
        {
            get { return GetValue(() => IsBusy); }
            set { SetValue(() => IsBusy, value); }
        }

        /// <summary>
        /// The window hosting the view, set by the view (DefineWindowOwnerBehavior); dialogs opened by
        /// the view model are owned by it.
        /// </summary>
        public Window Owner
        {
            get { return GetValue(() => Owner); }
            set { SetValue(() => Owner, value); }
        }

        /// <summary>
        /// The view model that registered this one as its child.
        /// </summary>
        public ViewModelBase ParentViewModel
        {
            get { return GetValue(() => ParentViewModel); }
            set { SetValue(() => ParentViewModel, value); }
        }

        /// <summary>
        /// The shared context; the one of the program unless another is set.
        /// </summary>
        public RenvenorContext RenvenorContext
        {
            get { return GetValue(() => RenvenorContext, () => RenvenorContext.Instance); }
            set { SetValue(() => RenvenorContext, value); }
        }

        public INavigationService NavigationService
        {
            get { return ServiceProvider.Instance.Resolve<INavigationService>(); }
        }

        /// <summary>
        /// True while the view model is not busy, for the commands that must wait for a request to end.
        /// </summary>
        protected IObservable<bool> CanExecuteIfIsNotBusy
        {
            get { return this.CanExecute(() => IsBusy, busy => !busy); }
        }

        /// <summary>
        /// The child is loaded with this view model and knows it as its parent.
        /// </summary>
        protected void RegisterChildViewModel(ViewModelBase child)
        {
            child.ParentViewModel = this;
            childViewModels.Add(child);
        }

        private bool pageLoaded;

        /// <summary>
        /// A page's Loaded event: OnLoaded, as a first load the first time only.
        /// </summary>
        public void LoadPage()
        {
            OnLoaded(!pageLoaded);
            pageLoaded = true;
        }

        protected override void OnLoaded(bool firstLoad)
        {
            base.OnLoaded(firstLoad);
            if (firstLoad)
            {
                FullInitializationOnLoaded();
            }
        }

        /// <summary>
        /// The first load of a screen loads its child view models too.
        /// </summary>
        protected virtual void FullInitializationOnLoaded()
        {
            foreach (var child in childViewModels)
            {
                child.OnLoaded(true);
            }
        }
    }
}
