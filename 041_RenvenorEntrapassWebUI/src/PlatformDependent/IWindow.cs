namespace Renvenor.Entrapass.Web.UI.PlatformDependent
{
    using NativeWindow;

    /// <summary>
    /// Wraps a native window for shared code.
    /// </summary>
    public interface IWindow
    {
        /// <summary>
        /// This is the native window's view model.
        /// </summary>
        NativeWindowViewModel WindowModel { get; set; }

        bool IsActive { get; }

        bool IsClosed { get; }

        /// <summary>
        /// Width and height are the window's current size in device-independent units.
        /// </summary>
        double WindowWidth { get; }

        double WindowHeight { get; }

        /// <remarks>
        /// This method focuses the given window and moves the window to the right order forward. 
        /// </remarks>
        void Activate();

        /// <summary>
        /// Once the window is closed, IsClosed reports true.
        /// </summary>
        void Close();
    }
}
