/*
 * Child window modes, numbered from 1; default 0 names none.
 */
namespace Renvenor.Entrapass.ViewModels.Enums
{
    public enum ChildWindowMode
    {
        Add = 1,
        Edit = 2, 
        Clone = 3,
        ReadOnly = 4
    }
}
