namespace Renvenor.Entrapass.ViewModels
{
    /// <summary>
    /// A search asked for by a list screen (its filter changed); the screen reads the filter itself.
    /// </summary>
    public class SearchArgs
    {
    }
}
