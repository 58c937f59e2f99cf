/*
 * Creates, positions and closes WPF windows of type CNativeWindow for NativeWindowViewModel
 * instances, keeping each open window in the NativeWindowList inherited from WindowManagerBase.
 * Show builds the window on the application dispatcher, applies the model's size limits and
 * position, registers it once and then opens it as a dialog or a modeless window. MoveToCenter
 * looks a registered window up by the model's Tag, centres it over the selected window and writes
 * the new position back into the model. Close closes the window and keeps it listed unless the
 * model allows closing.
 */
using System.Collections.Generic;
using System.Linq;
using Nevron.Nov.UI;
using Renvenor.Sollevio.Resources;
using Renvenor.Sollevio.Server.ResourceIdentification;
using Renvenor.Sollevio.Web.UI.Infra;
using Renvenor.Sollevio.Web.UI.NativeWindow;
using Renvenor.Sollevio.Web.UI.PlatformDependent;
using Window = System.Windows.Window;
using Application = System.Windows.Application;
using System.Windows;
using System.Windows.Forms;
using Screen = System.Windows.Forms.Screen;

namespace Renvenor.Sollevio.Web.UI.Wpf.PlatformDependent
{
    public class WindowManager : WindowManagerBase
    {
        public override void MoveToCenter(NativeWindowViewModel model)
        {
            // The window is found by comparing Tag values, unlike Close and Show, which compare
            // the model reference itself.
            CNativeWindow window = (CNativeWindow) (NativeWindowList.Where(w => w.WindowModel.Tag == model.Tag).FirstOrDefault());

            Window selectedWindow = (Window) GetSelectedWindow();
            // A minimized window is restored to Normal before its position is changed.
            if (window.WindowState == System.Windows.WindowState.Minimized)
            {
                window.WindowState = System.Windows.WindowState.Normal;
            }
            // When there is no selected window, the first window of the application serves as the
            // reference.
            selectedWindow = selectedWindow ?? System.Windows.Window.GetWindow(System.Windows.Application.Current.Windows[0]);
            // Top and Left of a maximized WPF window keep its restored position, so the origin
            // comes from the working area of the screen under the mouse pointer. Example: area Top
            // 0, ActualHeight 1040 and window Height 400 give Top = 0 + 520 - 200 = 320.
            if (selectedWindow.WindowState == System.Windows.WindowState.Maximized)
            {
                var rect = Screen.GetWorkingArea(new System.Drawing.Point(Control.MousePosition.X, Control.MousePosition.Y));
                window.Top = rect.Top + (selectedWindow.ActualHeight / 2) - (window.Height / 2);
                window.Left = rect.Left + (selectedWindow.ActualWidth / 2) - (window.Width / 2);
            }
            else
            { 
                // Example: selected Top 100 and Height 600 with window Height 200 give 100 + 300 -
                // 100 = 300.
                window.Top = selectedWindow.Top + (selectedWindow.Height / 2) - (window.Height / 2);
                window.Left = selectedWindow.Left + (selectedWindow.Width / 2) - (window.Width / 2);
            }
            // Storing the result in the model keeps it in step with the window, so a later Show
            // uses this position.
            window.WindowModel.XPosition = window.Left;
            window.WindowModel.YPosition = window.Top;
            window.Focus();
        }

        public override void Close(NativeWindowViewModel windowModel)
        {
            IWindow window = NativeWindowList.FirstOrDefault(w => w.WindowModel == windowModel);
            if (window != null)
            {
                window.Close();
                // When CanClose is false, the window stays in NativeWindowList after Close is
                // called.
                if (windowModel.CanClose)
                {
                    NativeWindowList.Remove(window);
                }
                window = null;
            }
        }

        public override void Show(NativeWindowViewModel model)
        {
            // The content learns its model and gets Showing before any window exists, even if the
            // window is later not shown.
            if (model.Content as WindowViewBase != null)
            {
                ((WindowViewBase) model.Content).NativeWindowViewModel = model;
                ((WindowViewBase) model.Content).Showing();
            }

            // Invoke runs synchronously, so for a modal model the caller waits until the dialog
            // closes.
            Application.Current.Dispatcher.Invoke(() =>
            {
                var width = model.Width ?? 0;
                var height = model.Height ?? 0;
                var maximized = false;
                // A missing or zero size turns on maximizing; Width 800 with Height null gives
                // height 0 and so maximized is true.
                if (height == 0 || width == 0)
                {
                    maximized = true;
                }
                var window = new CNativeWindow(model,width,height,maximized) {Title = model.TitleBar.Title };
                if (model.MaxHeight != null)
                {
                    window.MaxHeight = model.MaxHeight.Value;
                }
                if (model.MaxWidth != null)
                {
                    window.MaxWidth = model.MaxWidth.Value;
                }
                if (model.MinHeight != null)
                {
                    window.MinHeight = model.MinHeight.Value;
                }
                if (model.MinWidth != null)
                {
                    window.MinWidth = model.MinWidth.Value;
                }
                if (model.XPosition != null)
                {
                    window.Left = model.XPosition.Value;
                }
                if (model.YPosition != null)
                {
                    window.Top = model.YPosition.Value;
                }

                var parentWindow = (Window) GetSelectedWindow();
                parentWindow = parentWindow ?? System.Windows.Window.GetWindow(Application.Current.Windows[0]);
                // Only modal windows get an owner.
                if (window != parentWindow && model.Modal)
                {
                    window.Owner = parentWindow;
                }

                // If the model is already registered, the new window is dropped without being
                // shown.
                if (!NativeWindowList.Any(w => w.WindowModel == model))
                {
                    window.Tag = model;
                    NativeWindowList.Add(window);
                }
                else
                {
                    return;
                }

                if (model.Modal)
                {
                    window.ShowDialog();
                }
                else
                {
                    if(model.WindowStartPosition == ENWindowStartPosition.CenterScreen)
                    {
                        // Counts as off-screen when the window's left or top lies outside the
                        // working area of every screen; only the top-left corner is tested.
                        bool allScreensOutside = Screen.AllScreens.All(s => s.WorkingArea.Left > window.Left || s.WorkingArea.Top > window.Top || s.WorkingArea.Right <= window.Left || s.WorkingArea.Bottom <= window.Top);
                        // The fallback position is written to the model as well as to the window.
                        if (allScreensOutside)
                        {
                            Screen singleScreen = Screen.PrimaryScreen;
                            model.XPosition = (singleScreen.WorkingArea.Left + singleScreen.WorkingArea.Width) / 2 - window.Width / 2;
                            model.YPosition = (singleScreen.WorkingArea.Top + singleScreen.WorkingArea.Height) / 2 - window.Height / 2;
                            window.Left = model.XPosition.Value;
                            window.Top = model.YPosition.Value;
                        }
                    }
                    // The centred values are copied to Left and Top above, so this call places
                    // the window at them.
                    window.Show();
                }
            });
        }
    }
}
