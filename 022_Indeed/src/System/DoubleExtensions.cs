/*
 * Converts angles between degrees and radians; for example, 180.0.ToRadian() gives Math.PI and
 * Math.PI.ToDegree() gives 180.
 */
namespace System
{
    public static class DoubleExtensions
    {
        public static double ToRadian(this double degree)
        {
            return degree*Math.PI/180.0;
        }

        public static double ToDegree(this double radian)
        {
            return radian*180.0/Math.PI;
        }
    }
}
