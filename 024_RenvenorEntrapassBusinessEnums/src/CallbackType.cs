/*
 * A two-way callback setting; NoCall has value 0 and so is the default.
 */
namespace Renvenor.Entrapass.Business.Enums
{
    public enum CallbackType
    {
        NoCall,
        Call,
    }
}
