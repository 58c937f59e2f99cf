// Stands for Silverlight's System.Windows.Controls.DataPager, the control that pages a paged
// collection view; WPF has none. This one holds its page size.
namespace System.Windows.Controls
{
    public class DataPager : Control
    {
        public int PageSize { get; set; }
    }
}
