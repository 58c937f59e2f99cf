/*
 * Plain holder for one day's display labels in three lengths plus a WPF background brush, with no
 * logic.
 */
using System.Windows.Media;

namespace Renvenor.Entrapass.Views.Configuration.AccessLevel.UserControl
{
    public class AccessLevelDay
    {
        public string TinyName { get; set; }
        public string ShortName { get; set; }
        public string LongName { get; set; }
        public Brush Background { get; set; }
    }
}
