using System.Runtime.CompilerServices;
namespace Packets
{
    internal class PacketBuffer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PacketBuffer()
        {
            // Fixed sizes: 10 signature bytes and 32 extra characters. Code filling these arrays
            // must stay within those lengths.
            this.Signature = new byte[10];
            this.Extra = new char[32];
        }

        public byte[] Signature;
        public short Reserved;
        public short MaxEntries;
        public short EntryCount;
        public short BlockSize;
        public int DirectoryOffset;
        public int DataOffset;
        public int FileLength;
        public int Version;
        public char[] Extra;
    }
}
