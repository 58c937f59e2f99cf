namespace Renvenor.Entrapass.Business.Enums
{
    /// <summary>
    /// How an operator's rights let a field be seen (the login answer names it): None when the
    /// answer names nothing.
    /// </summary>
    public enum VisibilityRight
    {
        None,
        ReadOnly,
        Hide
    }
}
