/*
 * Mutable descriptor that groups fixed-size character buffers, numeric format fields and up to
 * four GlyphMetrics axis entries. The constructor allocates every buffer, and the Unit setter
 * copies into its buffer instead of replacing it. Unit filters characters and AxisCount clamps its
 * input; other members are plain storage.
 */
using System.Runtime.CompilerServices;
using Glyphs;
namespace Fonts
{
    internal class FontDescriptor
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FontDescriptor()
        {
            this.unit = new char[8];
            this.NameChars = new char[16];
            this.CodeChars = new char[16];
            // Four axis slots, each null until assigned.
            this.Axes = new GlyphMetrics[4];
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
                // Copies into the 8-character buffer from the constructor: a shorter value leaves
                // the trailing characters from earlier writes, and a value longer than 8 throws
                // IndexOutOfRangeException.
                for (int i = 0; i < value.Length; i++)
                {
                    this.unit[i]=value[i] > 256 ? ' ' : value[i];
                }
            }
        }
        public char[] NameChars;
        public char[] CodeChars;
        public short DataType;
        public short ElementSize;
        public float Scale;
        public float Spacing;
        public short Tier;
        private short axisCount;
        public short AxisCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.axisCount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Any value above 3 becomes 1 (5 → 1, 3 → 3); zero and negative values are stored
                // unchanged.
                this.axisCount = value > 3 ? (short)1 : value;
            }
        }

        public GlyphMetrics[] Axes;
        private string name;
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.name = value;
            }
        }
        public int Ordinal;
        public int SampleCount;
        public int LevelCount;
    }
}
