/*
 * Pairs a presented data item with its parent object.
 */
namespace Indeed.Controls
{
    public class AsyncDataPresenterData
    {
        public object Data { get; set; }
        public object Parent { get; set; }
    }
}
