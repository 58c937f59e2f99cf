/*
 * Keeps a stack of views for one tab, and the widget of the top view is the one on screen. A push
 * pauses the current top and puts the new view's widget where the old one sat in its parent
 * container. A pop first asks the top view whether it may be destroyed, then disposes it and
 * resumes the view beneath with a window result and data. Changing is raised before each push or
 * pop with the top view at that moment, and Changed is raised after it. The single-step pop never
 * removes the root view and closes the current tab instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nevron.Nov.Dom;
using Nevron.Nov.UI;
using Nevron.Nov.Layout;

namespace Renvenor.Entrapass.Web.UI.Navigations
{
    public class Navigation : IEnumerable<IView>
    {
        /// <summary>
        /// The top of the stack is the view on screen, and the bottom is the root view passed to
        /// the constructor.
        /// </summary>
        private readonly Stack<IView> breadCrumb;

        public event EventHandler<NavigationChangingEventArgs> Changing;

        public event EventHandler<NavigationChangedEventArgs> Changed;

        public Navigation(IView view)
        {
            breadCrumb = new Stack<IView>();
            breadCrumb.Push(view);
        }

        /// <summary>
        /// A null factory is ignored. The new view is not resumed, because DisplayView is called
        /// with resume false.
        /// </summary>
        public void PushView(Func<IView> view)
        {
            if (view == null) return;

            var newView = ViewManager.Create<IView>(view, null);
            newView.Navigation = this;

            var displayView = breadCrumb.Peek();
            displayView.Pause();

            Changing?.Invoke(this, new NavigationChangingEventArgs(displayView, NavigationAction.Push));
            breadCrumb.Push(newView);
            Changed?.Invoke(this, new NavigationChangedEventArgs(NavigationAction.Push));

            DisplayView(newView, displayView, false);
        }

        public void PushView<T>() where T : IView, new() => PushView(() => new T());

        /// <summary>
        /// The display flag is false when a multi-level pop runs, so the container is updated once
        /// at the end and not for each level. If the top view cancels in CanDestroyView, nothing is
        /// popped and no event fires.
        /// </summary>
        private void PopView(bool display, ENWindowResult windowResult = ENWindowResult.None, object data = null)
        {
            if (breadCrumb.Count <= 1)
            {
                ApplicationContext.Current.MainTab.CloseCurrentTabPageOrUndockedTab();
                return;
            }

            if (!CanDestroyView(breadCrumb.Peek())) return;
            Changing?.Invoke(this, new NavigationChangingEventArgs(breadCrumb.Peek(), NavigationAction.Pop));
            var oldView = breadCrumb.Pop();
            oldView.Dispose();
            Changed?.Invoke(this, new NavigationChangedEventArgs(NavigationAction.Pop));

            if (display && breadCrumb.Count > 0)
                DisplayView(breadCrumb.Peek(), oldView, true, windowResult, data);
        }

        public void PopView(ENWindowResult windowResult = ENWindowResult.None, object data = null) =>
            PopView(true, windowResult, data);

        /// <summary>
        /// For example, with 4 views and levels 2, two single pops run without display. Then the
        /// second view from the bottom takes the place of the original top's widget and is resumed.
        /// With levels 0, the top view swaps with itself and is resumed.
        /// </summary>
        public void PopView(int levels, bool display = true, ENWindowResult windowResult = ENWindowResult.None, object data = null)
        {
            if (levels < 0)
                throw new ArgumentException("levels Argument cannot be negative");
            // Levels may be at most Count - 1, so the root view cannot be removed here. For
            // example, Count 3 allows levels 0 to 2.
            if (levels > breadCrumb.Count - 1)
                throw new ArgumentException("levels Argument is greater than the views in the stack");

            var displayView = breadCrumb.Peek();

            for (; levels > 0; levels--)
            {
                if (breadCrumb.Count > 0)
                {
                    PopView(false, windowResult, data);
                }
                else
                {
                    return;
                }
            }

            if (display)
                DisplayView(breadCrumb.Peek(), displayView, true, windowResult, data);
        }

        public void PopView<TView>(ENWindowResult windowResult = ENWindowResult.None, object data = null)
            where TView : IView
        {
            // Stack enumeration begins at the top, so this finds the nearest TView. If the top is
            // already a TView, the loop exits at once and that view is redisplayed and resumed.
            if (breadCrumb.FirstOrDefault(x => x is TView) == null)
                throw new InvalidOperationException("View not in stack");

            var viewToDestroy = breadCrumb.Peek();

            // Only the top view is asked through CanDestroyView. The views between it and the
            // TView are popped without being asked.
            if (!CanDestroyView(viewToDestroy)) return;
            while (true)
            {
                if (breadCrumb.Count == 0)
                    throw new InvalidOperationException("How did you get here?");
                if (breadCrumb.Peek() is TView) break;
                Changing?.Invoke(this, new NavigationChangingEventArgs(breadCrumb.Peek(), NavigationAction.Pop));
                var popped = breadCrumb.Pop();
                // The top view is kept undisposed because its widget's parent is needed by
                // DisplayView to find the container. It is disposed after that swap, unless it is
                // the TView that stays on the stack.
                if (popped != viewToDestroy) popped.Dispose();
                Changed?.Invoke(this, new NavigationChangedEventArgs(NavigationAction.Pop));
            }

            DisplayView(breadCrumb.Peek(), viewToDestroy, true, windowResult, data);
            if (breadCrumb.Peek() != viewToDestroy) viewToDestroy.Dispose();
        }

        /// <summary>
        /// Pops Count - 1 levels, which leaves only the root. With a single view on the stack this
        /// pops nothing and resumes the root.
        /// </summary>
        public void PopToRoot(ENWindowResult windowResult = ENWindowResult.None, object data = null) =>
            PopView(breadCrumb.Count - 1, true, windowResult, data);

        /// <summary>
        /// Pops without displaying, then puts the root's widget in the shown place without resuming
        /// it, so PushView can swap it for the new view.
        /// </summary>
        public void PopToRootPushView(Func<IView> view, ENWindowResult windowResult = ENWindowResult.None, object data = null)
        {
            var displayView = breadCrumb.Peek();
            PopView(breadCrumb.Count - 1, false, windowResult, data);
            // If the root was already on top, its widget is already in place, so no swap is needed
            // before PushView takes its place.
            if (breadCrumb.Peek() != displayView)
                DisplayView(breadCrumb.Peek(), displayView, false);
            PushView(view);
        }

        /// <summary>
        /// Keeps the stack depth the same by popping the top and pushing a new view. The old view
        /// is disposed only after the new widget has taken its place in the old widget's container.
        /// </summary>
        public void ReplaceView(Func<IView> view)
        {
            if (!CanDestroyView(breadCrumb.Peek())) return;

            Changing?.Invoke(this, new NavigationChangingEventArgs(breadCrumb.Peek(), NavigationAction.Pop));
            var oldView = breadCrumb.Pop();
            Changed?.Invoke(this, new NavigationChangedEventArgs(NavigationAction.Pop));

            var newVew = ViewManager.Create<IView>(view, null);
            newVew.Navigation = this;
            // When the root itself is replaced, the stack is briefly empty. In that case nothing
            // is paused and the Changing event carries a null OldView.
            if (breadCrumb.Count > 0) breadCrumb.Peek().Pause();
            Changing?.Invoke(this,
                new NavigationChangingEventArgs(breadCrumb.Count > 0 ? breadCrumb.Peek() : null,
                    NavigationAction.Push));
            breadCrumb.Push(newVew);
            Changed?.Invoke(this, new NavigationChangedEventArgs(NavigationAction.Push));
            DisplayView(newVew, oldView, false);
            oldView.Dispose();
        }

        public void PopToRootPushView<T>(ENWindowResult windowResult = ENWindowResult.None, object data = null) where T : IView, new() =>
            PopToRootPushView(() => new T(), windowResult, data);

        public IView PeekView()
        {
            // Returns null instead of throwing when the stack is empty.
            if (breadCrumb.Count == 0) return null;
            return breadCrumb.Peek();
        }

        /// <summary>
        /// Finds the container through the parent of displayedView's widget. An NDockPanel has the
        /// old widget removed and the new one docked in the center. An NContentHolder has its
        /// Content swapped. An NStackPanel is cleared of all children and then given the new
        /// widget. Any other parent throws NotSupportedException. Resume applies to the current top
        /// of the stack.
        /// </summary>
        private void DisplayView(IView viewToDisplay, IView displayedView, bool resume, ENWindowResult windowResult = ENWindowResult.None, object data = null)
        {
            // Get parent
            var widget = (NWidget)((NNode)displayedView.GetWidget()).ParentNode;
            var panel = widget as NDockPanel;
            if (panel != null)
            {
                panel.Remove(displayedView.GetWidget());
                panel.Add(viewToDisplay.GetWidget(), ENDockArea.Center);
            }
            else
            {
                var contentHolder = widget as NContentHolder;
                if (contentHolder != null)
                {
                    contentHolder.Content = viewToDisplay.GetWidget();
                }
                else
                {
                    var stackPanel = widget as NStackPanel;
                    if (stackPanel != null)
                    {
                        stackPanel.RemoveAllChildren();
                        stackPanel.Add(viewToDisplay.GetWidget());
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }
                }
            }

            if (resume)
            {
                breadCrumb.Peek().Resume(windowResult, data);
            }
        }

        /// <summary>
        /// Destroy is called here only as a query: the view may set Cancel on the fresh options to
        /// veto removal. The callers pop and dispose the view themselves when this returns true.
        /// </summary>
        private bool CanDestroyView(IView view)
        {
            var options = new ViewDestroyOptions();
            view.Destroy(options);
            return !options.Cancel;
        }

        public IEnumerator<IView> GetEnumerator()
        {
            // Stack enumeration yields views from the top (on screen) down to the root.
            return breadCrumb.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Provides info about the <see ref="Navigation.Changed" /> event.
    /// </summary>
    public class NavigationChangedEventArgs : EventArgs
    {
        public NavigationChangedEventArgs(NavigationAction action)
        {
            Action = action;
        }

        /// <summary>
        /// The action that triggered the navigation stack to change.
        /// </summary>
        public NavigationAction Action { get; }
    }

    /// <summary>
    /// Provides info about the <see ref="Navigation.Changing" /> event.
    /// </summary>
    public class NavigationChangingEventArgs : EventArgs
    {

        /// <summary>
        /// OldView is the top view before the change, or null when a push follows the popping of
        /// the last view.
        /// </summary>
        public NavigationChangingEventArgs(IView oldView, NavigationAction action)
        {
            OldView = oldView;
            Action = action;
        }

        /// <summary>
        /// The view that is on top of the navigation stack before it changes.
        /// </summary>
        public IView OldView { get; }

        /// <summary>
        /// The action that triggered the navigation stack to change.
        /// </summary>
        public NavigationAction Action { get; }
    }
}
