using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Windows.Controls;
using Indeed;

namespace Renvenor.Entrapass.Framework.Services
{
    /// <summary>
    /// Opens a new ChildWindow from the factory registered for the key, with the view model as its
    /// data context, and closes it on the view model's first close result, which the caller gets.
    /// </summary>
    public class WindowService<TWindow> : IWindowService<TWindow>
    {
        private readonly Dictionary<TWindow, Func<ChildWindow>> factories = new Dictionary<TWindow, Func<ChildWindow>>();

        public void Register(TWindow window, Func<ChildWindow> factory)
        {
            factories[window] = factory;
        }

        public IAsyncData<WindowResultArgs> ShowWithCallback<TViewModel>(TWindow window, TViewModel viewModel) where TViewModel : class, IChildWindowViewModelBase
        {
            return ShowDialogWindow(window, viewModel);
        }

        public IAsyncData<WindowResultArgs> ShowDialogWindow<TViewModel>(TWindow window, TViewModel viewModel) where TViewModel : IChildWindowViewModelBase
        {
            var childWindow = factories[window]();
            childWindow.DataContext = viewModel;
            var result = viewModel.OnClose.Take(1).Do(_ => childWindow.Close()).Replay(1);
            result.Connect();
            viewModel.Load();
            childWindow.Show();
            return result.AsAsyncData();
        }
    }
}
