/*
 * Direction holds integer constants 0 to 3 for Down, Left, Up and Right, used as the triangle
 * direction values.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{
    /// <summary>
    /// The triangle directions of CTriangleBox.TriangleDirection.
    /// </summary>
    public static class CTriangle
    {
        public static class Direction
        {
            public const int Down = 0;
            public const int Left = 1;
            public const int Up = 2;
            public const int Right = 3;
        }
    }
}
