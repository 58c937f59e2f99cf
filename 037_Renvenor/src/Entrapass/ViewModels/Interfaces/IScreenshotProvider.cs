using System.Windows.Media.Imaging;

namespace Renvenor.Entrapass.ViewModels.Interfaces
{
    /// <summary>
    ///     The screenshot provider interface
    /// </summary>
    public interface IScreenshotProvider
    {
        /// <summary>
        /// Takes a screenshoot of the current UI Element
        /// </summary>
        /// <returns>The generated screenshoot</returns>
        WriteableBitmap TakeScreenshot();
    }
}
