/*
 * A two-way setting whose first member, DontStayOnLine, has value 0 and so is the default.
 */
namespace Renvenor.Entrapass.Business.Enums
{
    public enum AfterReceptionStayOnLineType
    {
        DontStayOnLine,
        StayOnLine,
    }
}
