/*
 * Plain holder for two mutable integer tallies, Hits and Misses.
 */
namespace Counters
{
    internal class CounterState
    {
        public int Hits;
        public int Misses;
    }
}
