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
            this.Extra = new char[32];
        }

        public byte[] ScratchBytes;
        public short Reserved;
        public short Height;
        public short OffsetX;
        public short OffsetY;
        public int DirectoryOffset;
        public int Position;
        public int Checksum;
        public int Version;
        public char[] Extra;
    }
}
