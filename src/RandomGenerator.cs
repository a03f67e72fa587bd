using System;

namespace Obsalin
{
    public class RandomGenerator
    {
        private static readonly Random Rnd = new Random();

        /// <summary>
        /// An int from min to max, both included.
        /// </summary>
        public int RandomNumber(int min, int max)
        {
            lock (Rnd) return Rnd.Next(min, max + 1);
        }
    }
}
