using System.Runtime.CompilerServices;
namespace Packets
{
    internal class PacketBuffer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PacketBuffer()
        {
            // Fixed sizes: 10 scratch bytes and 32 name characters. Code filling these arrays must
            // stay within those lengths.
            this.ScratchBytes = new byte[10];
            this.NameChars = new char[32];
        }

        public byte[] ScratchBytes;
        public short Width;
        public short Height;
        public short OffsetX;
        public short OffsetY;
        public int Length;
        public int Position;
        public int Checksum;
        public int Version;
        public char[] NameChars;
    }
}
