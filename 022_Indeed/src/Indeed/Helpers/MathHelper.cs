using System;

namespace Indeed.Helpers
{
    public static class MathHelper
    {
        /// <summary>
        /// One shared instance, so calls in quick succession do not repeat a seed; Random itself is
        /// not thread-safe.
        /// </summary>
        private static readonly Random random = new Random();

        /// <summary>
        /// Gets a random integer between two numbers, inclusive on the minimum and exclusive on the maximum.
        /// </summary>
        /// <param name="min">The minimum number</param>
        /// <param name="max">The maximum number, must be greater than the minimum number</param>
        /// <returns>A random number between two numbers</returns>
        public static int GetRandom(int min, int max)
        {
            // Throws ArgumentOutOfRangeException when min is greater than max; equal values return
            // min.
            return random.Next(min, max);
        }

        /// <summary>
        /// Gets a random double between 0.0 and 1.0, inclusive on the minimum (0.0) and exclusive on the maximum (1.0)
        /// </summary>
        /// <returns>A random double</returns>
        public static double GetRandomDouble()
        {
            return random.NextDouble();
        }
    }
}
