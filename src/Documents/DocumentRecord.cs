/*
 * Mutable record with fixed-size character buffers (16-character key, 32-character text), numeric
 * header fields, a byte payload and a title whose setter normalizes what it receives.
 */
using System.Runtime.CompilerServices;
namespace Documents
{
    internal class DocumentRecord
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DocumentRecord()
        {
            this.KeyChars = new char[16];
            this.TextBuffer = new char[32];
        }

        public char[] KeyChars;
        public int Revision;
        public short Category;
        public short Flags;
        public int DataOffset;
        public int BlockCount;
        public int ByteLength;
        public int Index;
        public char[] TextBuffer;
        private string title;

        public string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.title;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Trims surrounding whitespace, then removes every occurrence of the string
                // returned by Licensing.ModuleLoader.DecryptString(10774); a null value throws at
                // Trim.
                this.title = value.Trim().Replace(Licensing.ModuleLoader.DecryptString(10774), "");
            }
        }

        public byte[] Payload;
    }
}
