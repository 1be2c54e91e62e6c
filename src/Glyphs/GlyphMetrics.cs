/*
 * Mutable metrics entry with three fixed-size character buffers (8-character name and unit,
 * 16-character outline) and numeric layout fields. The Name and Unit setters copy into the buffers
 * allocated by the constructor and apply the same character filter, so those buffers must exist
 * and keep their size.
 */
using System.Runtime.CompilerServices;
namespace Glyphs
{
    internal class GlyphMetrics
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GlyphMetrics()
        {
            this.name = new char[8];
            this.unit = new char[8];
            this.Outline = new char[16];
        }

        private char[] name;
        public char[] Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Overwrites in place: a value longer than 8 throws IndexOutOfRangeException, and
                // a shorter one leaves the remaining characters from earlier writes.
                for (int i = 0; i < value.Length; i++)
                {
                    this.name[i]=value[i] > 256 ? ' ' : value[i];
                }
            }
        }
        private char[] unit;
        public char[] Unit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.unit;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Same copy-and-filter rule as Name: characters above 256 become spaces.
                for (int i = 0; i < value.Length; i++)
                {
                    this.unit[i]=value[i] > 256 ? ' ' : value[i];
                }
            }
        }
        public char[] Outline;
        public float Origin;
        public float Increment;
        public int Count;
        public int Baseline;
        public int Stride;
        public short Format;
        public short Flags;
    }
}
