namespace Renvenor.Entrapass.Business.Enums
{
    /// <summary>
    /// The kind of sub-component a generic list is asked for (numbered as the web client numbers
    /// them); None: the component itself.
    /// </summary>
    public enum SubComponentType
    {
        None = 6
    }
}
