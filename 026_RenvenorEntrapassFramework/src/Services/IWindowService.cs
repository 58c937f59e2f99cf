/*
 * Registers ChildWindow factories under TWindow keys and shows a registered window for a child
 * view model through either show method.
 */
using Indeed;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Renvenor.Entrapass.Framework.Services
{
 public interface IWindowService<in TWindow>
 {
   void Register(TWindow window, Func<ChildWindow> factory);

   /// <summary>
   /// Unlike ShowDialogWindow, this method requires the view model to be a reference type.
   /// </summary>
   IAsyncData<WindowResultArgs> ShowWithCallback<TViewModel>(TWindow window, TViewModel viewModel) where TViewModel : class, IChildWindowViewModelBase;
   IAsyncData<WindowResultArgs> ShowDialogWindow<TViewModel>(TWindow window, TViewModel viewModel) where TViewModel : IChildWindowViewModelBase;
 }
}
