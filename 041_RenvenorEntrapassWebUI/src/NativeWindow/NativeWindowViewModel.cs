/*
 * Holds everything a native window needs from its owner: title bar, footer, content, size limits,
 * position, modal and dirty flags, and the result chosen on close. Most properties are stored
 * through ViewModelBase's GetProperty and SetProperty, while CanClose, WindowResult, WindowState,
 * the positions and the start position are plain auto-properties. Every constructor runs the
 * parameterless one first, which creates the TitleBar and centers the window on screen; the
 * content constructors then copy the icon and title from their arguments or content and point a
 * WindowViewBase content back at this model. The window side reports its lifecycle through the
 * Invoke and Activate methods, which raise the matching events.
 */
using System;
using Nevron.Nov;
using Nevron.Nov.UI;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.NativeWindow;

public class NativeWindowViewModel : ViewModelBase
{
    public event EventHandler<NativeWindowClosingEventArgs> Closing;

    public event EventHandler<NativeWindowClosedEventArgs> Closed;

    public event EventHandler<EventArgs> Activated;

    public event EventHandler<EventArgs> Deactivated;

    public event EventHandler<EventArgs> Minimized;

    /// <summary>
    /// Starts true and is overwritten on every InvokeClosing with the outcome of the Closing
    /// handlers.
    /// </summary>
    public bool CanClose { get; set; } = true;

    public ENWindowResult WindowResult { get; set; }

    public TitleBarViewModel TitleBar
    {
        get => GetProperty<TitleBarViewModel>();
        // Only the constructor assigns this, so TitleBar is never replaced after construction.
        private set => SetProperty(value);
    }

    public FooterViewModel Footer
    {
        // Created on first read with this model as its owner.
        get => GetProperty(() => new FooterViewModel(this));
        set => SetProperty(value);
    }

    /// <summary>
    /// Модален прозорецът или не.
    /// </summary>
    public bool Modal
    {
        get => GetProperty<bool>();
        set => SetProperty(value);
    }

    /// <summary>
    /// Дали прозорецът е с бутони Ок и Cancel.
    /// </summary>
    public bool OkCancel
    {
        get => GetProperty<bool>();
        set => SetProperty(value);
    }

    /// <summary>
    /// Дали прозорецът показва отметка „Не показвай отново“.
    /// </summary>
    public bool DontShowAgainCheckBox
    {
        get => GetProperty<bool>();
        set => SetProperty(value);
    }
    /// <summary>
    /// Съдръжанието на прозорецът.
    /// </summary>
    public IWidget? Content
    {
        get => GetProperty<IWidget>();
        set => SetProperty(value);
    }

    /// <summary>
    /// Ширина.
    /// </summary>
    public double? Width
    {
        get => GetProperty<double?>();
        set => SetProperty(value);
    }

    public WindowState WindowState { get; set; } = WindowState.Normal;

    /// <summary>
    /// Височина.
    /// </summary>
    public double? Height
    {
        get => GetProperty<double?>();
        set => SetProperty(value);
    }

    /// <summary>
    /// Мин. ширина.
    /// </summary>
    public double? MinWidth
    {
        get => GetProperty<double?>();
        set => SetProperty(value);
    }

    /// <summary>
    /// Мин. височина.
    /// </summary>
    public double? MinHeight
    {
        get => GetProperty<double?>();
        set => SetProperty(value);
    }

    /// <summary>
    /// Макс. ширина.
    /// </summary>
    public double? MaxWidth
    {
        get => GetProperty<double?>();
        set => SetProperty(value);
    }

    /// <summary>
    /// Макс. височина.
    /// </summary>
    public double? MaxHeight
    {
        get => GetProperty<double?>();
        set => SetProperty(value);
    }


    /// <summary>
    /// Plain properties, unlike the sizes above, so setting them goes through no SetProperty call.
    /// </summary>
    public double? XPosition { get; set; }

    public double? YPosition { get; set; }

    public object? Tag
    {
        get => GetProperty<object?>();
        set => SetProperty(value);
    }

    public ENWindowStartPosition? WindowStartPosition { get; set; }

    public bool IsDirty
    {
        get => GetProperty<bool>();
        set => SetProperty(value);
    }

    [ExcludeFromCodeCoverage]
    [DebuggerStepThrough]
    public NativeWindowViewModel()
    {
        TitleBar = new TitleBarViewModel();
        WindowStartPosition = ENWindowStartPosition.CenterScreen;
    }

    [ExcludeFromCodeCoverage]
    [DebuggerStepThrough]
    protected NativeWindowViewModel(object icon, string title) : this()
    {
        // Wraps the icon with NWidget.FromObject so any icon value becomes a widget the header can
        // place.
        TitleBar.Icon = NWidget.FromObject(icon);
        TitleBar.Title = title;
    }

    [ExcludeFromCodeCoverage]
    [DebuggerStepThrough]
    public NativeWindowViewModel(object icon, string title, IWidget content) : this(icon, title)
    {
        Content = content;

        // Gives a WindowViewBase content a back-reference to its window model; other IWidget
        // content gets no link.
        if (content is WindowViewBase wv)
        {
            wv.NativeWindowViewModel = this;
        }
    }

    [ExcludeFromCodeCoverage]
    [DebuggerStepThrough]
    public NativeWindowViewModel(IView content) : this()
    {
        Content = content;
        TitleBar.Icon = NWidget.FromObject(content.Icon);
        TitleBar.Title = content.Title;

        if (content is WindowViewBase wv)
        {
            wv.NativeWindowViewModel = this;
        }
    }

    [ExcludeFromCodeCoverage]
    [DebuggerStepThrough]
    public NativeWindowViewModel(Func<IView> content) : this()
    {
        // The back-reference is set inside the callback passed to ViewManager.Create rather than
        // after it returns, and the icon and title are read from the created view.
        var cp = ViewManager.Create(content, v =>
        {
            if (v is WindowViewBase wv)
            {
                wv.NativeWindowViewModel = this;
            }
        });

        Content = cp;
        TitleBar.Icon = NWidget.FromObject(cp.Icon);
        TitleBar.Title = cp.Title;
    }

    [ExcludeFromCodeCoverage]
    [DebuggerStepThrough]
    public void Close()
    {
        // Closing is delegated to the application's window manager, which is given this model to
        // identify the window.
        ApplicationContext.WindowManager.Close(this);
    }

    [ExcludeFromCodeCoverage]
    [DebuggerStepThrough]
    public void InvokeClosing(CancelEventArgs e)
    {
        // Handlers set Cancel on this fresh args object; its final value is copied back. For
        // example, one handler setting Cancel true makes e.Cancel true and CanClose false, while
        // no handler leaves both at a cancel of false and CanClose true.
        var args = new NativeWindowClosingEventArgs(this);

        Closing?.Invoke(this, args);

        e.Cancel = args.Cancel;
        CanClose = !e.Cancel;
    }

    [ExcludeFromCodeCoverage]
    [DebuggerStepThrough]
    public void InvokeClosed()
    {
        Closed?.Invoke(this, new NativeWindowClosedEventArgs(this));
    }

    [ExcludeFromCodeCoverage]
    [DebuggerStepThrough]
    public void ActivateWindow()
    {
        // Activated, Deactivated and Minimized are raised with a null sender, unlike Closing and
        // Closed, which pass this model.
        Activated?.Invoke(null, EventArgs.Empty);
    }

    [ExcludeFromCodeCoverage]
    [DebuggerStepThrough]
    public void DeactivateWindow()
    {
        Deactivated?.Invoke(null, EventArgs.Empty);
    }

    [ExcludeFromCodeCoverage]
    [DebuggerStepThrough]
    public void MinimizedWindow()
    {
        Minimized?.Invoke(null, EventArgs.Empty);
    }

}
