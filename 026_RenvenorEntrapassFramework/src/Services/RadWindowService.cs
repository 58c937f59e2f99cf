using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Windows;
using Indeed;
using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Framework.Services
{
    /// <summary>
    /// Opens a new modal RadWindow from the factory registered for the key. The caller gets the
    /// view model's first close result, or a Cancel when the window is closed by its frame. Without
    /// supportMultiWindows, a key whose window is still open opens no second one and gives nothing.
    /// </summary>
    public class RadWindowService<TWindow> : IRadWindowService<TWindow>
    {
        private readonly Dictionary<TWindow, Func<RadWindow>> factories = new Dictionary<TWindow, Func<RadWindow>>();
        private readonly HashSet<TWindow> openWindows = new HashSet<TWindow>();

        public void Register(TWindow key, Func<RadWindow> factory)
        {
            factories[key] = factory;
        }

        public IAsyncData<WindowResultArgs> ShowDialogWindow<TViewModel>(TWindow window, TViewModel viewModel, Window owner = null, bool supportMultiWindows = true, bool canResize = false, bool shouldHideHeaderButtons = false) where TViewModel : IChildWindowViewModelBase
        {
            if (!supportMultiWindows && openWindows.Contains(window))
            {
                return AsyncData.Empty<WindowResultArgs>();
            }

            var radWindow = factories[window]();
            radWindow.DataContext = viewModel;
            radWindow.Owner = owner;
            radWindow.ResizeMode = canResize ? ResizeMode.CanResize : ResizeMode.NoResize;
            radWindow.CanClose = !shouldHideHeaderButtons;
            var closedByFrame = Observable.FromEventPattern<WindowClosedEventArgs>(h => radWindow.Closed += h, h => radWindow.Closed -= h)
                .Select(_ => new WindowResultArgs());
            var result = viewModel.OnClose.Merge(closedByFrame)
                .Take(1)
                .Do(_ => radWindow.Close())
                .Finally(() => openWindows.Remove(window))
                .Replay(1);
            openWindows.Add(window);
            result.Connect();
            viewModel.Load();
            radWindow.ShowDialog();
            return result.AsAsyncData();
        }
    }
}
