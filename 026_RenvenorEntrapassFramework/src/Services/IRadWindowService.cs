/*
 * Registers RadWindow factories under TWindow keys, then shows a registered window as a dialog for
 * a child window view model.
 */
using Indeed;
using System;
using System.Windows;
using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Framework.Services
{
 public interface IRadWindowService<in TWindow>
 {
  void Register(TWindow key, Func<RadWindow> factory);
  /// <summary>
  /// By default owner is null, supportMultiWindows is true, and canResize and
  /// shouldHideHeaderButtons are false.
  /// </summary>
  IAsyncData<WindowResultArgs> ShowDialogWindow<TViewModel>(TWindow window, TViewModel viewModel, Window owner = null, bool supportMultiWindows = true, bool canResize = false, bool shouldHideHeaderButtons = false) where TViewModel : IChildWindowViewModelBase;
 }
}
