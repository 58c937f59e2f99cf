/*
 * Keeps one tab slot in step with a stack of navigated views and shows the top view's title, icon
 * and dirty flag as bindable properties. Assigning View detaches the previous stack's navigation
 * and dirty events and attaches the new stack's. When the top view has no title or icon,
 * MenuItem's title and light image are used instead. Pushes subscribe the new top view's dirty
 * changes and pops drop the leaving view's, so IsDirty follows whichever view is on top. Clear
 * disposes every view in the stack before emptying the slot.
 */
using System;
using Renvenor.Entrapass.Web.UI.Navigations;

namespace Renvenor.Entrapass.Web.UI.Tabs
{
    public class MainTabPageItemViewModel : ViewModelBase
    {
        #region Properties
        public IView View
        {
            get => GetProperty<IView>();
            set
            {
                // Handlers come off the outgoing view first, so a view that is no longer shown
                // cannot update this tab's title or dirty flag.
                if (View is IView view)
                {
                    view.Navigation.Changing -= Navigation_Changing;
                    view.Navigation.Changed -= Navigation_Changed;
                    view.IsDirtyChanged -= View_IsDirtyChanged;
                }

                SetProperty(value);

                // The MenuItem fallback is read only at this moment, so MenuItem has to be
                // assigned before View to take effect.
                Title = value?.Title ?? MenuItem?.Title;
                Icon = value?.Icon ?? MenuItem?.ImageLight;

                if (value != null)
                {
                    value.Navigation.Changing += Navigation_Changing;
                    value.Navigation.Changed += Navigation_Changed;
                    value.IsDirtyChanged += View_IsDirtyChanged;
                    // Assigning null leaves IsDirty at its last value; only a real view refreshes
                    // it.
                    IsDirty = value.IsDirty;
                }

                IsVisible = value != null;
            }
        }

        public IView CurrentView => View?.Navigation.PeekView();

        public string Title
        {
            get
            {
                // A positive CopyNumber is appended to the stored title, so "Doors" with copy 2
                // reads "Doors (2)", while null or 0 leaves it plain.
                var title = GetProperty<string>();
                if (CopyNumber is int number && number > 0)
                {
                    title += $" ({number})";
                }

                return title;
            }
            private set { SetProperty(value); }
        }

        public object Icon
        {
            get => GetProperty<object>();
            set { SetProperty(value); }
        }

        public bool IsVisible
        {
            get => GetProperty<bool>();
            private set { SetProperty(value); }
        }

        public MenuItem MenuItem
        {
            get => GetProperty<MenuItem>();
            set { SetProperty(value); }
        }

        public bool IsDirty
        {
            get => GetProperty<bool>();
            private set { SetProperty(value); }
        }
        
        public int? CopyNumber
        {
            get => GetProperty<int?>();
            set
            {
                SetProperty(value);
                // Title is computed from CopyNumber, so bindings to Title must be told to re-read
                // it.
                OnPropertyChanged(nameof(Title));
            }
        }
        #endregion

        #region Event Handlers
        void Navigation_Changing(object sender, NavigationChangingEventArgs e)
        {
            // A view being popped stops reporting dirty changes before it leaves the stack.
            if (e.Action == NavigationAction.Pop)
            {
                e.OldView.IsDirtyChanged -= View_IsDirtyChanged;
            }
        }

        void Navigation_Changed(object sender, NavigationChangedEventArgs e)
        {
            // The top of the stack after the change drives every property. If the stack is empty,
            // nothing is updated.
            var view = View.Navigation.PeekView();
            if (view == null)
            {
                return;
            }

            Title = view.Title ?? MenuItem?.Title;
            Icon = view.Icon ?? MenuItem?.ImageLight;
            IsDirty = view.IsDirty;

            // Only a push subscribes the new top view. After a pop, the view that surfaces is
            // still subscribed from its own push.
            if (e.Action == NavigationAction.Push)
            {
                view.IsDirtyChanged += View_IsDirtyChanged;
            }
        }

        void View_IsDirtyChanged(object sender, EventArgs e)
        {
            // The top view is read instead of the sender, so only the visible view decides the
            // dirty flag.
            IsDirty = View.Navigation.PeekView().IsDirty;
        }
        #endregion

        #region Public Methods
        public void Clear()
        {
            if (View != null)
            {
                // Every view in the stack is detached and disposed, not only the top one.
                foreach (var navView in View.Navigation)
                {
                    navView.IsDirtyChanged -= View_IsDirtyChanged;
                    navView.Dispose();
                }
            }

            View = null;
            CopyNumber = null;
            MenuItem = null;
            CopyNumber = null;
        }
        #endregion
    }
}
