// Stands for Silverlight's System.Windows.Controls.SaveFileDialog, which the playback's timeline
// makes (and does not show yet).
namespace System.Windows.Controls
{
    public class SaveFileDialog
    {
    }
}
