/*
 * Reads and writes a block-based binary file made of a 34-byte header, a directory of 72-byte
 * slots starting at offset 66, and a data area that starts on a block boundary after the
 * directory. The class holds the open stream, the header and two arrays indexed by entry number
 * minus one. Entry numbers passed between methods are 1-based, and 0 means not found or refused.
 * OpenVerified loads the header, then the directory, then the numeric descriptors, in that order.
 * NewFile starts a fresh header, and SaveAndClose writes it back and closes the stream. Category 1
 * entries hold typed numeric arrays, category 2 entries hold tables and category 3 entries hold
 * length-prefixed text or bytes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
namespace DataFile.Io    {
	class DataFile2
	{
		/// <summary>
		/// Unit of space in the data area: every DataOffset computed here is Header.DataOffset plus
		/// whole blocks, and each BlockCount counts these units.
		/// </summary>
		private static int BlockSize=1024;
        /// <summary>
        /// Distance between directory slots. ReadEntries reads 40 bytes from the start of each slot
        /// and WriteEntry writes the first 36 of them.
        /// </summary>
        private static int EntrySize = 72;
        /// <summary>
        /// Capacity of both in-memory arrays and the value stored in a new header. ReadHeader
        /// rejects a file whose EntryCount exceeds the array length.
        /// </summary>
        private static int MaxEntries=2048;
        /// <summary>
        /// Null while no file is open. OpenFile and CreateFile do nothing when it is set, so
        /// CloseFile must run before another file can be opened.
        /// </summary>
        private FileStream fileStream;
        public Packets.PacketBuffer Header;
        /// <summary>
        /// Slot i holds entry number i+1. Slots at or past Header.EntryCount stay null.
        /// </summary>
        public Documents.DocumentRecord[] Entries;
        /// <summary>
        /// Runs parallel to Entries. ReadVariables fills a slot only for live category 1 entries,
        /// and CreateVariable fills the slot it creates; other slots can stay null.
        /// </summary>
        public Fonts.FontDescriptor[] Variables;

		/// <summary>
		/// Only allocates the header object and the two arrays; no file is touched until one is
		/// opened or created.
		/// </summary>
		public DataFile2()
		{
			Header = new Packets.PacketBuffer();
			Entries = new Documents.DocumentRecord[MaxEntries];
			Variables = new Fonts.FontDescriptor[MaxEntries];
		}

		/// <summary>
		/// Opens an existing file for reading and writing with the position at 0, which ReadHeader
		/// relies on.
		/// </summary>
		internal void OpenFile(string path)
		{
			if (fileStream!=null )
			    return;
			fileStream= new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
		}

		/// <summary>
		/// FileMode.Create empties an existing file of the same path.
		/// </summary>
		internal void CreateFile(string path)
		{
			if (fileStream != null)
				return;
			fileStream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
		}

		/// <summary>
		/// Resetting the field lets OpenFile or CreateFile work again afterwards.
		/// </summary>
		internal void CloseFile()
		{ 
			if (fileStream == null)
			    return;
			fileStream.Close();
			fileStream = null;
		}

		/// <summary>
		/// Loads a file only when the password equals the decrypted string. On a mismatch a message
		/// box is shown and no stream is opened.
		/// </summary>
		internal void OpenVerified(string path, string password)
		{ if (password == Licensing.ModuleLoader.DecryptString(9820))
		{ OpenFile(path);
		 // Must come first: ReadEntries needs EntryCount and DirectoryOffset from the header.
		 ReadHeader();
		  ReadEntries();
		   // Must come after ReadEntries, because it picks entries by Revision and Category and
		   // seeks to their DataOffset.
		   ReadVariables();
		} else	MessageBox.Show(Licensing.ModuleLoader.DecryptString(9852)); }

		/// <summary>
		/// Only the in-memory header is set here. It reaches the disk through WriteHeader, normally
		/// via SaveAndClose.
		/// </summary>
		internal void NewFile(string path)
		{
			CreateFile(path);
            InitHeader();
		}

		/// <summary>
		/// The order matters: WriteHeader needs the open stream, and its writer already closes that
		/// stream, so CloseFile mainly clears the field.
		/// </summary>
		internal void SaveAndClose()
		{
			WriteHeader();
			CloseFile();
		}

		/// <summary>
		/// Fills the header for an empty file. EntryCount stays 0 until CreateVariable or
		/// AllocateEntry add entries.
		/// </summary>
		internal void InitHeader()
		{
			// ToCharArray(0, 10) throws if the decrypted string is shorter than ten characters.
			// ReadHeader reads exactly ten bytes back.
			Header.Signature=System.Text.Encoding.Default.GetBytes(Licensing.ModuleLoader.DecryptString(9900).ToCharArray(0, 10));
			Header.Reserved=0;
			Header.MaxEntries =(short)MaxEntries;
			Header.BlockSize=(short)BlockSize ;
			// The header fields take 34 bytes as WriteHeader writes them. The directory begins at
			// 66.
			Header.DirectoryOffset=66;
			// Places the data area on the first block boundary past the directory. Worked example:
			// 2048*72+66 = 147522; integer division by 1024 gives 144; adding 1 gives 145 blocks,
			// so DataOffset = 148480.
			int blocks = (MaxEntries * EntrySize +66) / BlockSize +1;
			Header.DataOffset =blocks* BlockSize; 
			Header.FileLength=0;
			Header.Version=0;
			Header.EntryCount=0;
			Header.Extra=null;
		}

		/// <summary>
		/// Reads the fields in the same order WriteHeader writes them, which is not the order
		/// InitHeader sets them: EntryCount comes before BlockSize in the file.
		/// </summary>
		internal void ReadHeader()
		{
            BinaryReader reader = new BinaryReader(fileStream);
			Header.Signature=reader.ReadBytes( 10);
			Header.Reserved=reader.ReadInt16( );
			Header.MaxEntries =reader.ReadInt16( );
			Header.EntryCount =reader.ReadInt16( );
			Header.BlockSize=reader.ReadInt16( );
			Header.DirectoryOffset=reader.ReadInt32( );
			Header.DataOffset =reader.ReadInt32( );
			Header.FileLength=reader.ReadInt32( );
			Header.Version=reader.ReadInt32( );
			// This bound keeps every loop over EntryCount inside the Entries and Variables arrays.
			if (Header.EntryCount < 0 || Header.EntryCount > Entries.Length)
				throw new InvalidDataException();
		}

		/// <summary>
		/// Confirms that a length read from the file fits in the bytes left after the current
		/// position before the caller reads that many. Example: stream length 5000, position 4000,
		/// length 1200 throws InvalidDataException; length 1000 returns 1000.
		/// </summary>
		private static int CheckedLength(BinaryReader reader, long length)
		{
			if (length < 0 || length > reader.BaseStream.Length - reader.BaseStream.Position)
				throw new InvalidDataException();
			return (int)length;
		}

		/// <summary>
		/// For an empty directory the stored length is 66.
		/// </summary>
		internal void WriteHeader()
		{
			Header.FileLength=66;
			// When entries exist, the value that is finally stored is the stream's current length.
			if (Header.EntryCount!= 0) 
				{
				Header.FileLength = Entries[Header.EntryCount - 1].DataOffset + Entries[Header.EntryCount - 1].BlockCount * Header.BlockSize;
				Header.FileLength = (int)fileStream.Length;
				}
            // The writer is positioned at 0 explicitly, because earlier reads and writes leave the
            // shared stream anywhere.
            BinaryWriter writer = new BinaryWriter(fileStream);
            writer.BaseStream.Position=0;
			writer.Write(Header.Signature);
			writer.Write(Header.Reserved);
			writer.Write(Header.MaxEntries );
			writer.Write(Header.EntryCount );
			writer.Write(Header.BlockSize);
			writer.Write(Header.DirectoryOffset);
			writer.Write(Header.DataOffset );
			writer.Write(Header.FileLength);
			writer.Write(Header.Version);
			// Writes a 4-byte zero at the stored length, or at 34 if that is smaller. An empty
			// file therefore gets zeros at bytes 66 to 69. With entries, four bytes are appended
			// at the end of the stream.
			writer.BaseStream.Position= Math.Max(Header.FileLength,34);
		writer.Write(0);
			// Closing a BinaryWriter also closes the FileStream under it, so no further reads or
			// writes can follow on this stream.
			writer.Close();
		}

		/// <summary>
		/// Rebuilds each entry from its directory slot, seeking to DirectoryOffset + i*72 so that
		/// every slot is read from its fixed place.
		/// </summary>
		internal void ReadEntries()
		{
            BinaryReader reader = new BinaryReader(fileStream);

			for(int  i=0;i<Header.EntryCount;i++)
				{
				Entries[i] = new Documents.DocumentRecord();
                reader.BaseStream.Position=Header.DirectoryOffset+ i* EntrySize;
          // The 16 key bytes are decoded with the system default encoding into KeyChars.
          Entries[i].KeyChars  = new StreamReader(new MemoryStream(reader.ReadBytes(16)),System.Text.Encoding.Default).ReadToEnd().ToCharArray();
                // Rewinds over the same 16 bytes so that Payload keeps them undecoded.
                reader.BaseStream.Position-=16;
          Entries[i].Payload  =reader.ReadBytes ( 16);
          Entries[i].Revision=reader.ReadInt32 ( );
          Entries[i].Category =reader.ReadInt16 ( );
          Entries[i].Flags =reader.ReadInt16 ( );
          Entries[i].DataOffset =reader.ReadInt32 ( );
          Entries[i].BlockCount= reader.ReadInt32 ( );
          Entries[i].ByteLength =reader.ReadInt32 ( );
          Entries[i].Index =reader.ReadInt32 ( );
		  // Title is the decoded key with surrounding whitespace trimmed. FindEntry compares names
		  // against Title.
		  Entries[i].Title = new string(Entries[i].KeyChars).Trim();
				}
		}

		/// <summary>
		/// Returns the 1-based number of the last live (Revision 0) entry whose Title matches,
		/// ignoring case, or 0 if none does. Example: if indices 2 and 6 both match, 7 is returned.
		/// </summary>
		internal int FindEntry(string name)
		{
			int  found = 0;
			for (int i = 0; i < Header.EntryCount; i++)
			{
				if (Entries[i].Title.Equals(name,StringComparison.OrdinalIgnoreCase) && Entries[i].Revision == 0)
					found = i +  1;
			}
			return found;
		}

		/// <summary>
		/// Writes the slot for a 1-based number: the first 16 bytes of the encoded key, then
		/// Revision, Category, Flags, DataOffset, BlockCount and ByteLength. The key must encode to
		/// at least 16 bytes, or Write throws.
		/// </summary>
		internal void WriteEntry(int number)
		{
    BinaryWriter writer= new BinaryWriter(fileStream);
            writer.BaseStream.Position = Header.DirectoryOffset + (number - 1) * EntrySize;
			writer.Write(System.Text.Encoding.Default.GetBytes(Entries[number-1].KeyChars), 0, 16);
			writer.Write(Entries[number-1].Revision);
			writer.Write(Entries[number-1].Category );
			writer.Write(Entries[number-1].Flags  );
			writer.Write(Entries[number-1].DataOffset );
			writer.Write(Entries[number-1].BlockCount );
			writer.Write(Entries[number-1].ByteLength );
		}

		/// <summary>
		/// Loads the descriptor stored at the start of each live category 1 entry. The layout is an
		/// 8-byte unit at offset 0, 16-byte name text at 8, 16-byte code text at 24, then at 40 two
		/// shorts, two floats and two shorts. After that come AxisCount axis records of 56 bytes
		/// each.
		/// </summary>
		internal void ReadVariables()
		{
            BinaryReader reader = new BinaryReader(fileStream);
			for(int  i=0;i<Header.EntryCount;i++)
			if (Entries[i].Revision==0 & Entries[i].Category==1)
			{ 
				Variables[i]=new Fonts.FontDescriptor();
                reader.BaseStream.Position = Entries[i].DataOffset;
          Variables[i].Unit  = new StreamReader(new MemoryStream(reader.ReadBytes(8)), System.Text.Encoding.Default).ReadToEnd().ToCharArray();
                reader.BaseStream.Position=Entries[i].DataOffset+8;
          Variables[i].NameChars  = new StreamReader(new MemoryStream(reader.ReadBytes(16)), System.Text.Encoding.Default).ReadToEnd().ToCharArray();
                reader.BaseStream.Position=Entries[i].DataOffset+8+16;
          Variables[i].CodeChars  = new StreamReader(new MemoryStream(reader.ReadBytes(16)), System.Text.Encoding.Default).ReadToEnd().ToCharArray();
                reader.BaseStream.Position=Entries[i].DataOffset+8+16+16;
          Variables[i].DataType =reader.ReadInt16 ( );
          Variables[i].ElementSize =reader.ReadInt16 ( );
          Variables[i].Scale =reader.ReadSingle ( );
          Variables[i].Spacing =reader.ReadSingle ( );
          Variables[i].Tier =reader.ReadInt16 ( );
          Variables[i].AxisCount = reader.ReadInt16( );
				// Axes must already have room for AxisCount records, or the indexing throws.
				for ( int j=0;j<Variables[i].AxisCount;j++)
				{
				Variables[i].Axes[j]=new Glyphs.GlyphMetrics();
          Variables[i].Axes[j].Name  = new StreamReader(new MemoryStream(reader.ReadBytes(8)), System.Text.Encoding.Default).ReadToEnd().ToCharArray();
          Variables[i].Axes[j].Unit  = new StreamReader(new MemoryStream(reader.ReadBytes(8)), System.Text.Encoding.Default).ReadToEnd().ToCharArray();
          Variables[i].Axes[j].Outline  = new StreamReader(new MemoryStream(reader.ReadBytes(16)), System.Text.Encoding.Default).ReadToEnd().ToCharArray();
          Variables[i].Axes[j].Origin =reader.ReadSingle ( );
          Variables[i].Axes[j].Increment =reader.ReadSingle ( );
          Variables[i].Axes[j].Count =reader.ReadInt32 ( );
          Variables[i].Axes[j].Baseline =reader.ReadInt32 ( );
          Variables[i].Axes[j].Stride =reader.ReadInt32 ( );
          Variables[i].Axes[j].Format =reader.ReadInt16 ( );
          Variables[i].Axes[j].Flags =reader.ReadInt16 ( );
				}
				// The display name is the key text with the decrypted substring removed, then
				// trimmed.
				Variables[i].Name = new string(Entries[i].KeyChars).Replace(Licensing.ModuleLoader.DecryptString(9930), "").Trim();
				Variables[i].Ordinal=1;
				// Derived sizes: SampleCount is the first axis count, and LevelCount is the second
				// axis count when there is one, otherwise 1.
				Variables[i].SampleCount=Variables[i].Axes[0].Count ;
				Variables[i].LevelCount=1;
				if (Variables[i].AxisCount >1)
				Variables[i].LevelCount= Variables[i].Axes[1].Count ;
			}
		}

		/// <summary>
		/// Writes the descriptor in exactly the layout ReadVariables expects, starting at the
		/// entry's DataOffset. Each text field must encode to at least its fixed width.
		/// </summary>
		internal void WriteVariable(int number)
		{
            BinaryWriter writer = new BinaryWriter(fileStream);
            writer.BaseStream.Position=Entries[number-1].DataOffset;
		writer.Write(System.Text.Encoding.Default.GetBytes(Variables[number - 1].Unit), 0, 8);
		writer.Write(System.Text.Encoding.Default.GetBytes(Variables[number - 1].NameChars), 0, 16);
		writer.Write(System.Text.Encoding.Default.GetBytes(Variables[number - 1].CodeChars), 0, 16);
		writer.Write(Variables[number - 1].DataType );
		writer.Write(Variables[number - 1].ElementSize );
		writer.Write(Variables[number - 1].Scale );
		writer.Write(Variables[number - 1].Spacing );
		writer.Write(Variables[number - 1].Tier );
		writer.Write(Variables[number - 1].AxisCount);
		
				for ( int j=0;j< Variables[number-1].AxisCount;j++)
				{
		writer.Write(System.Text.Encoding.Default.GetBytes(Variables[number-1].Axes[j].Name), 0, 8);
		writer.Write(System.Text.Encoding.Default.GetBytes(Variables[number-1].Axes[j].Unit), 0, 8);
		writer.Write(System.Text.Encoding.Default.GetBytes(Variables[number-1].Axes[j].Outline), 0, 16);
		writer.Write(Variables[number-1].Axes[j].Origin );
		writer.Write(Variables[number-1].Axes[j].Increment);
		writer.Write(Variables[number-1].Axes[j].Count  );
		writer.Write(Variables[number-1].Axes[j].Baseline  );
		writer.Write(Variables[number-1].Axes[j].Stride  );
		writer.Write(Variables[number-1].Axes[j].Format  );
		writer.Write(Variables[number-1].Axes[j].Flags  );
				}
		}

		/// <summary>
		/// Gives the byte width of a data type code. The widths match the readers chosen in
		/// ReadSingles: 1 and 6 are bytes, 2 and 7 are 16-bit, 3, 4 and 8 are 32-bit, and 5 is a
		/// double. Any other code gives 1.
		/// </summary>
		internal int GetTypeSize(int type)
		{
			int  size=1;
			switch(type)
			{
				case 1:size=1; break;
				case 2:size=2; break;
				case 3:size=4; break;
		      	case 4:size=4; break;
				case 5:size=8; break;
				case 6:size=1; break;
				case 7:size=2; break;
				case 8:size=4; break;
			}
			return size;
		}

		/// <summary>
		/// Reports the first axis as start, step and count, with end = start + (count-1)*step.
		/// Example: origin 0, step 0.5, count 11 gives end 5. levelCount is the product of the
		/// counts of all later axes. An entry found with another category still returns its number,
		/// with all outputs left at zero.
		/// </summary>
		internal int GetVariableInfo(string name, out float start, out float end, out float step, out int levelCount, out int count)
		{
			start = 0;
			end = 0;
			step = 0;
			levelCount = 0;
			count = 0;
			int  number = FindEntry(name);
			if (number==0)
				return 0;
			if (Entries[number-1].Revision==0 & Entries[number-1].Category==1)
			{
				levelCount=1;
				if ( Variables[number-1].AxisCount >1)
				{
					for (int  k=1;k<Variables[number-1].AxisCount;k++)
						levelCount=levelCount*Variables[number-1].Axes[k].Count ;
				}
				start=Variables[number-1].Axes[0].Origin ;
				step=Variables[number-1].Axes[0].Increment;
				count=Variables[number-1].Axes[0].Count ;
				end=start+(count-1)*step;
			}
			return number;
		}

		/// <summary>
		/// Reads count records along the first axis, starting at the 1-based record first. Each
		/// record holds levels elements, and every element is converted to float. values must have
		/// room for levels*count elements. valueCount is set before the type switch, so an unknown
		/// DataType sets valueCount but leaves values unchanged.
		/// </summary>
		internal int ReadSingles(string name, int first, int count, ref float[] values, ref int valueCount)
		{ 
			int  number = FindEntry(name);
			if (number==0)
				return 0;
			if (number!=0 & Entries[number-1].Revision==0 & Entries[number-1].Category==1)
			{
				int  levels=1;
				if ( Variables[number-1].AxisCount >1)
					{
					for (int  k=1;k<Variables[number-1].AxisCount;k++)
						levels*=Variables[number-1].Axes[k].Count ;
					}
				int  stride=Variables[number-1].Axes[0].Stride /Variables[number-1].ElementSize ;
				// The data starts one block after DataOffset, because the descriptor fills the
				// first block. Example: float elements, levels 10, first 3, DataOffset 148480:
				// 2*10*4 + 148480 + 1024 = 149584.
				int  offset=(first-1)*levels*Variables[number-1].ElementSize +Entries[number-1].DataOffset+Header.BlockSize;
                BinaryReader reader = new BinaryReader(fileStream);
                reader.BaseStream.Position=offset;
				valueCount=levels*count;
				switch(Variables[number-1].DataType )
				{
					case 1:for (int  i=0;i<valueCount;i++){ values[i]=reader.ReadByte ( ); }; break;
					case 2:for (int  i=0;i<valueCount;i++){ values[i]=reader.ReadInt16 ( ); }; break;
					case 3:for (int  i=0;i<valueCount;i++){ values[i]=reader.ReadInt32 ( ); }; break;
					case 4:for (int  i=0;i<valueCount;i++){ values[i]=reader.ReadSingle ( ); }; break;
					// Doubles are narrowed to float, so precision beyond float is lost.
					case 5:for (int  i=0;i<valueCount;i++){ values[i]=(float )reader.ReadDouble ( ); }; break;
					case 6:for (int  i=0;i<valueCount;i++){ values[i]=reader.ReadByte ( ); }; break;
					case 7:for (int  i=0;i<valueCount;i++){ values[i]=reader.ReadUInt16 ( ); }; break;
					case 8:for (int  i=0;i<valueCount;i++){ values[i]=reader.ReadUInt32 ( ); }; break;
				}
			}
			else 
			{
				number=0;
			}
			return number;
		}

		/// <summary>
		/// Uses the same record addressing as ReadSingles but returns the raw element bytes without
		/// converting them.
		/// </summary>
		internal int ReadRawData(string name, int first, int count, ref byte[] data, ref int length)
		{
			int  number = FindEntry(name);
			if (number==0)
				return 0;
			if (number!=0 & Entries[number-1].Revision==0 & Entries[number-1].Category==1)
			{
				int  levels=1;
				if ( Variables[number-1].AxisCount >1)
					{
					for ( int  k=1;k<Variables[number-1].AxisCount ;k++)
						levels*=Variables[number-1].Axes[k].Count ;
					}
				int  stride=Variables[number-1].Axes[0].Stride /Variables[number-1].ElementSize ;
				int  offset=(first-1)*levels*Variables[number-1].ElementSize +Entries[number-1].DataOffset+Header.BlockSize;
                BinaryReader reader = new BinaryReader(fileStream);
                reader.BaseStream.Position=offset;
				// The byte count is computed in long and checked against the bytes left in the
				// stream before it is read.
				length=CheckedLength(reader, (long)levels*count*Variables[number-1].ElementSize);
				data=reader.ReadBytes(length);
			}
			else
			{ number=0;}
			return number;
		}

		/// <summary>
		/// Creates or re-creates a numeric entry and writes its slot and descriptor right away. A
		/// same-named live entry of another category makes it return 0. A category 1 entry that is
		/// too small is retired with Revision 1, which FindEntry skips, and a new slot is appended.
		/// An entry that is large enough keeps its slot and its data position.
		/// </summary>
		internal int CreateVariable(string name, string unit, int type, float start, float end, float step, int levels, int count)
        {int number=FindEntry(name);
			int  reused=0;
			if (number!=0)
			{
				if (Entries[number-1].Category ==1)
					{
					// Blocks needed: one for the descriptor plus enough for the data. Example:
					// levels 1, count 1000, float (4 bytes): (4000-1)/1024 = 3, plus 2 gives 5
					// blocks, so 4096 data bytes cover the 4000 needed.
					int  blocks = (levels*count*GetTypeSize(type)-1)/Header.BlockSize + 2;
					if (blocks > Entries[number-1].BlockCount )
						{
						Entries[number-1].Revision =1;
						WriteEntry(number);
						number=0;
						}
					else reused=number;
					}
				else return 0;
			}
			if (number==0)
			{
				// A full directory refuses the request with 0.
				if (Header.EntryCount ==Header.MaxEntries)
					return 0;
				Header.EntryCount++;
				number=Header.EntryCount  ;
				Entries[number-1]=new Documents.DocumentRecord();
				Variables[number-1]=new Fonts.FontDescriptor();
			}
			// The key is padded by appending a decrypted string and then cut to exactly 16
			// characters. ToCharArray throws if the result is shorter than that.
			Entries[number-1].KeyChars= (name + Licensing.ModuleLoader.DecryptString(9936)).ToCharArray(0, 16);
			Entries[number-1].Title = name;
			Entries[number-1].Revision=0;
			Entries[number-1].Category =1;
			Entries[number-1].Flags =1;
			if (levels >1) Entries[number-1].Flags=2;
			// A new slot's data goes after the space of every earlier entry, retired ones
			// included, so retired space is never handed out again. Example: if entry 1 takes 5
			// blocks at 148480, entry 2 starts at 148480 + 5*1024 = 153600.
			if (reused==0)
			{
				Entries[number-1].BlockCount= (levels*count*GetTypeSize(type)-1)/Header.BlockSize+  2;
				Entries[number-1].DataOffset=Header.DataOffset ;
				for ( int i=0;i<number-1;i++)
				Entries[number-1].DataOffset+= Entries[i].BlockCount *Header.BlockSize;
    		}
			
			Entries[number-1].ByteLength =0;
			Entries[number-1].Index =0;
  			Variables[number-1].Unit = (unit + Licensing.ModuleLoader.DecryptString(9970)).ToCharArray(0, 8);
			Variables[number-1].NameChars= (name+Licensing.ModuleLoader.DecryptString(10008)).ToCharArray(0, 16);
			Variables[number-1].CodeChars= (unit+Licensing.ModuleLoader.DecryptString(10044)).ToCharArray(0, 16);
			Variables[number-1].DataType=(short)type;
			Variables[number-1].ElementSize =(short)GetTypeSize(type);
			Variables[number-1].Scale=-9999;
			Variables[number-1].Spacing =9999;
			Variables[number-1].Tier=0;
			Variables[number-1].AxisCount = 1;
			if (levels>1) Variables[number-1].AxisCount = 2;
			Variables[number-1].Axes[0]=new  Glyphs.GlyphMetrics();
			Variables[number-1].Axes[0].Name= Licensing.ModuleLoader.DecryptString(10082).ToCharArray(0, 8);
			Variables[number-1].Axes[0].Unit= Licensing.ModuleLoader.DecryptString(10124).ToCharArray(0, 8);
			Variables[number-1].Axes[0].Outline= Licensing.ModuleLoader.DecryptString(10166).ToCharArray(0, 16);
			Variables[number-1].Axes[0].Origin=start;
			Variables[number-1].Axes[0].Increment=step;
			Variables[number-1].Axes[0].Count=count;
			Variables[number-1].Axes[0].Baseline=count;
			// Bytes per first-axis record. It matches the levels*ElementSize step that ReadSingles
			// and WriteFloats use; for example, float with 10 levels gives 40.
			Variables[number-1].Axes[0].Stride=GetTypeSize(type)*levels;
			Variables[number-1].Axes[0].Format=4;
			Variables[number-1].Axes[0].Flags=0;
			if (levels>1)
			{
				Variables[number-1].Axes[1]=new  Glyphs.GlyphMetrics();
				Variables[number-1].Axes[1].Name= (name + Licensing.ModuleLoader.DecryptString(10208)).ToCharArray(0, 8);
				Variables[number-1].Axes[1].Unit= Licensing.ModuleLoader.DecryptString(10240).ToCharArray(0, 8);
				Variables[number-1].Axes[1].Outline= Licensing.ModuleLoader.DecryptString(10280).ToCharArray(0, 16);
				Variables[number-1].Axes[1].Origin =0;
				Variables[number-1].Axes[1].Increment =1;
				Variables[number-1].Axes[1].Count=levels;
				Variables[number-1].Axes[1].Baseline =levels;
				Variables[number-1].Axes[1].Stride =GetTypeSize(type)*levels;
				Variables[number-1].Axes[1].Format =4;
				Variables[number-1].Axes[1].Flags =0;
			}
			// The slot and descriptor go to disk now. The raised EntryCount reaches the file only
			// when WriteHeader runs.
			WriteEntry(number);
			WriteVariable(number);
			return number;
		}

		/// <summary>
		/// Writes values[start] up to values[end-1], each as a 4-byte float, beginning at the
		/// 1-based record. Example: start 2, end 5 writes three floats. Returns 0 when the name is
		/// missing or is not a live category 1 entry.
		/// </summary>
		internal int WriteFloats(string name, float[] values, int end, int start, int record)
		{
			int  number = FindEntry(name);
			if (number == 0)
				return 0;
			if (number!=0 & Entries[number-1].Revision==0 & Entries[number-1].Category==1)
			{
				int  levels=1;
				if ( Variables[number-1].AxisCount >1)
					{
					for (int  k=1;k<Variables[number-1].AxisCount;k++)
						levels*=Variables[number-1].Axes[k].Count ;
					}
				int  stride=Variables[number-1].Axes[0].Stride /Variables[number-1].ElementSize ;
				int  offset=(record-1)*levels*Variables[number-1].ElementSize +Entries[number-1].DataOffset+Header.BlockSize;
                BinaryWriter writer = new BinaryWriter(fileStream);
                writer.BaseStream.Position = offset;
				for (int  i = 0; i < end - start; i++) { writer.Write(values[i + start]); }
			}
			else
			{ number=0;}
			return number;
		}

		/// <summary>
		/// Here offset counts elements from the start of the data area, 0-based, not records.
		/// Example: ElementSize 4 and offset 25 start writing 100 bytes after DataOffset +
		/// BlockSize. Each of the count values is written as a 4-byte float.
		/// </summary>
		internal int WriteFloatSlice(string name, float[] values, int count, int offset)
		{
			int  number = FindEntry(name);
			if (number==0)
				return 0;
			if (number!=0 & Entries[number-1].Revision==0 & Entries[number-1].Category==1)
			{
				int  position=offset*Variables[number-1].ElementSize +Entries[number-1].DataOffset+Header.BlockSize;
                BinaryWriter writer = new BinaryWriter(fileStream);
                writer.BaseStream.Position=position;
				for (int  i = 0; i < count; i++) { writer.Write(values[i]); }
			}
			else
			{ number=0;}
			return number;
		}

		/// <summary>
		/// Here offset is in bytes past the start of the data area. The first count bytes of data
		/// are written one at a time.
		/// </summary>
		internal int WriteRawData(string name, byte[] data, int count, int offset)
		{
			int  number = FindEntry(name);
			if (number==0)
				return 0;
			if (number!=0 & Entries[number-1].Revision==0 & Entries[number-1].Category==1)
			{
				int  position=offset+ Entries[number-1].DataOffset+Header.BlockSize;
                BinaryWriter writer = new BinaryWriter(fileStream);
                writer.BaseStream.Position = position;
				for (int  i = 0; i < count; i++)  writer.Write(data[i]); 
			}
			else
			{ number=0;}
			return number;
		}

		/// <summary>
		/// Reads a category 3 entry as a 4-byte count followed by that many characters. The
		/// characters are decoded with BinaryReader's default UTF-8 encoding, the same one
		/// WriteString writes with.
		/// </summary>
		internal int ReadStringAttribute(string name, ref string text, ref int length)
		{
			int  number = FindEntry(name);
			if (number==0)
				return 0;
			if (number!=0 & Entries[number-1].Revision==0 & Entries[number-1].Category==3)
			{
                BinaryReader reader = new BinaryReader(fileStream);
                reader.BaseStream.Position=Entries[number-1].DataOffset;
				length=CheckedLength(reader, reader.ReadInt32 ( ));
				text= new string(reader.ReadChars(length));
			}
			else
			{ number=0;}
			return number;
		}

		/// <summary>
		/// The outputs start as zero and an empty array, so callers get defined values on every
		/// early return.
		/// </summary>
		internal int ReadBlobAttribute(string name, out byte[] data, out int length)
		{
			length = 0;
			data = new byte[length];
			     int number = FindEntry(name);
			if (number==0)
				return 0;
			if (number!=0 & Entries[number-1].Revision==0 & Entries[number-1].Category==3)
			{
                BinaryReader reader = new BinaryReader(fileStream);
                reader.BaseStream.Position=Entries[number-1].DataOffset;
				length=CheckedLength(reader, reader.ReadInt32 ( ));
				data=reader.ReadBytes (length);
			}
			else
			{ number=0;}
			return number;
		}

		/// <summary>
		/// Looks an entry up by its 0-based directory index instead of by name, checking the range
		/// against EntryCount. Retired entries and other categories give 0.
		/// </summary>
		internal int ReadBlobByIndex(int index, out byte[] data, out int length)
		{
			length = 0;
			data = new byte[length];
			int  number = index + 1;
			if (number<=0 || number>Header.EntryCount)
				return 0;
			if (number!=0 && Entries[number-1].Revision==0 & Entries[number-1].Category ==3)
			{
                BinaryReader reader = new BinaryReader(fileStream);
                reader.BaseStream.Position=Entries[number-1].DataOffset;
				length=CheckedLength(reader, reader.ReadInt32 ( ));
				data=reader.ReadBytes (length);
			}
			else
			{ number=0;}
			return number;
		}

		/// <summary>
		/// Reads a category 2 table: row count, column count and 40-byte column headers (8 name, 16
		/// unit, 16 description). Each row is 32 bytes: int, float, float, 8-byte text, int, int,
		/// int. Units and descriptions are read only to move past them.
		/// </summary>
		internal bool ReadLabeledTable(string name, out List<List<string>> rows, out string caption, out string header, bool numeric)
		{
			int  number = FindEntry (name);
        if (number == 0)
			{rows = null;caption = null; header = null;
                  return false;
            }
			if (number!=0 & Entries[number-1].Revision ==0 & Entries[number-1].Category==2)
			{
                BinaryReader reader = new BinaryReader(fileStream);
                reader.BaseStream.Position=Entries[number-1].DataOffset;
				int  rowCount = reader.ReadInt32 ( );
				int  columnCount=reader.ReadInt32 ( );
				List<string> names=new List<string> ();
				List<string> units=new List<string> ();
				List<string> descriptions=new List<string> ();
				for (int  i=0;i<columnCount;i++)
				{
					names.Add(new StreamReader(new MemoryStream(reader.ReadBytes(8)), System.Text.Encoding.Default).ReadToEnd ());
					units.Add(new StreamReader(new MemoryStream(reader.ReadBytes(16)), System.Text.Encoding.Default).ReadToEnd ());
					descriptions.Add(new StreamReader(new MemoryStream(reader.ReadBytes(16)), System.Text.Encoding.Default).ReadToEnd ());
				}
				rows=new List<List<string>>();
				for (int  i=0;i<rowCount;i++)
				{	List<string> row= new List<string> ();
					row.Add(reader.ReadInt32 ( ).ToString ());
					row.Add(reader.ReadSingle ( ).ToString ());
					row.Add(reader.ReadSingle ( ).ToString ());
					row.Add(new StreamReader(new MemoryStream(reader.ReadBytes(8)), System.Text.Encoding.Default).ReadToEnd ().Replace(Licensing.ModuleLoader.DecryptString(10324), ""));
					if (numeric)
					{
						row.Add(reader.ReadInt32 ( ).ToString ());
					}
					else
					{
						// Casting to the enum gives the member name, or the plain number when the
						// value has no defined member.
						row.Add(((IntegerCode)reader.ReadInt32 ( )).ToString ());
					}
					row.Add(reader.ReadInt32 ( ).ToString ());
					row.Add(reader.ReadInt32 ( ).ToString ());
					rows.Add(row);
				}
                caption = Licensing.ModuleLoader.DecryptString(10330);
				header=Licensing.ModuleLoader.DecryptString(10394);
					for ( int  i=0;i<names.Count  ;i++)
					header=header + names[i].Replace(Licensing.ModuleLoader.DecryptString(10400), "")+Licensing.ModuleLoader.DecryptString(10406);
				return true;
			}
			else {				
                rows = null; caption = null; header = null;
                return false;
			}
		}

		/// <summary>
		/// Like ReadLabeledTable, but each row is 52 bytes: int, float, float, 8-byte text, int,
		/// float, float, 16-byte text, int. The text and code columns are decoded differently.
		/// </summary>
		internal bool ReadSplitLabelTable(string name, out List<List<string>> rows, out string caption, out string header, bool numeric)
		{
			int  number = FindEntry (name);
			if (number==0) 
			    { rows = null; caption = null; header = null;
                  return false;
            }
			if (number!=0 & Entries[number-1].Revision ==0 & Entries[number-1].Category==2)
			{
                BinaryReader reader = new BinaryReader(fileStream);
                reader.BaseStream.Position=Entries[number-1].DataOffset;
				int  rowCount = reader.ReadInt32 ( );
				int  columnCount=reader.ReadInt32 ( );
				List<string>names=new List<string> ();
				List<string>units=new List<string> ();
				List<string>descriptions=new List<string> ();
				for (int  i=0;i<columnCount;i++)
					{
					names.Add(new StreamReader(new MemoryStream(reader.ReadBytes(8)), System.Text.Encoding.Default).ReadToEnd ());
					units.Add(new StreamReader(new MemoryStream(reader.ReadBytes(16)), System.Text.Encoding.Default).ReadToEnd ());
					descriptions.Add(new StreamReader(new MemoryStream(reader.ReadBytes(16)), System.Text.Encoding.Default).ReadToEnd ());
					}
				rows=new List<List<string>>();
				for (int  i=0;i<rowCount;i++)
				{List<string> row= new List<string> ();
					row.Add(reader.ReadInt32 ( ).ToString ());					
					row.Add(reader.ReadSingle ( ).ToString ());
					row.Add(reader.ReadSingle ( ).ToString ());
					// This text is cut at its first NUL character instead of having a substring
					// removed.
					row.Add(new StreamReader(new MemoryStream(reader.ReadBytes(8)), System.Text.Encoding.Default).ReadToEnd ().Split('\0').First());
					if (numeric)
					{
						row.Add(reader.ReadInt32 ( ).ToString ());
					}
					else
					{
						row.Add(((IntegerCode)reader.ReadInt32 ( )).ToString ());
					}
					row.Add(reader.ReadSingle ( ).ToString ());
					row.Add(reader.ReadSingle ( ).ToString ());
					row.Add(new StreamReader(new MemoryStream(reader.ReadBytes(16)), System.Text.Encoding.Default).ReadToEnd ().Replace(Licensing.ModuleLoader.DecryptString(10412), ""));
					if (numeric)
					{
						row.Add(reader.ReadInt32 ( ).ToString ());
					}
					else
					{
						row.Add(((IndexCode)reader.ReadInt32 ( )).ToString ());
					}
					rows.Add(row);
				}                
                caption = Licensing.ModuleLoader.DecryptString(10418);
				header=Licensing.ModuleLoader.DecryptString(10482);
					for ( int  i=0;i<names.Count ;i++)
					header=header + names[i].Replace(Licensing.ModuleLoader.DecryptString(10488), "")+Licensing.ModuleLoader.DecryptString(10494);
				return true;
			}
			else {
                rows = null; caption = null; header = null;
                return false;
			}
		}

		/// <summary>
		/// Rows here are 24 bytes: two floats and 16 bytes of text. The numeric flag is never read
		/// in this method.
		/// </summary>
		internal bool ReadCoordinateTable(string name, out List<List<string>> rows, out string caption, out string header, bool numeric)
		{
			int  number = FindEntry (name);
			if (number==0)
			{rows = null;caption = null; header = null;
               return false;
            }
			if (number!=0 & Entries[number-1].Revision ==0 & Entries[number-1].Category==2)
			{
                BinaryReader reader = new BinaryReader(fileStream);
                reader.BaseStream.Position=Entries[number-1].DataOffset;
				int  rowCount = reader.ReadInt32 ( );
				int  columnCount=reader.ReadInt32 ( );
				List<string>names=new List<string> ();
				List<string>units=new List<string> ();
				List<string>descriptions=new List<string> ();
				for (int  i=0;i<columnCount;i++)
					{
					names.Add(new StreamReader(new MemoryStream(reader.ReadBytes(8)), System.Text.Encoding.Default).ReadToEnd ());
					units.Add(new StreamReader(new MemoryStream(reader.ReadBytes(16)), System.Text.Encoding.Default).ReadToEnd ());
					descriptions.Add(new StreamReader(new MemoryStream(reader.ReadBytes(16)), System.Text.Encoding.Default).ReadToEnd ());
					}
				rows=new List<List<string>>();
                for (int i = 0; i < rowCount; i++)
                {
                    List<string> row = new List<string>();
                    row.Add(reader.ReadSingle().ToString());
                    row.Add(reader.ReadSingle().ToString());
                    row.Add(new StreamReader(new MemoryStream(reader.ReadBytes(16)), System.Text.Encoding.Default).ReadToEnd().Replace(Licensing.ModuleLoader.DecryptString(10500), ""));
					rows.Add(row);
				}
                caption = Licensing.ModuleLoader.DecryptString(10506);
				header=Licensing.ModuleLoader.DecryptString(10566);
					for ( int  i=0;i<names.Count  ;i++)
					header=header + names[i].Replace(Licensing.ModuleLoader.DecryptString(10572), "")+Licensing.ModuleLoader.DecryptString(10578);
				return true;
			}
			else {
                rows = null; caption = null; header = null;
                 return false;
			}
		}

		/// <summary>
		/// Rows are two floats and a code. A fourth 4-byte code is read only when the table
		/// declares more than three columns, so rows are 12 or 16 bytes.
		/// </summary>
		internal bool ReadValueTable(string name, out List<List<string>> rows, out string caption, out string header, bool numeric)
		{
			int  number = FindEntry (name);
			if (number==0) 
			    { rows = null; caption = null; header = null;
                  return false;
            }
			if (number!=0 & Entries[number-1].Revision ==0 & Entries[number-1].Category==2)
			{
                BinaryReader reader = new BinaryReader(fileStream);
                reader.BaseStream.Position=Entries[number-1].DataOffset;
				int  rowCount = reader.ReadInt32 ( );
				int  columnCount=reader.ReadInt32 ( );
				List<string>names=new List<string> ();
				List<string>units=new List<string> ();
				List<string>descriptions=new List<string> ();
				for (int  i=0;i<columnCount;i++)
					{
					names.Add(new StreamReader(new MemoryStream(reader.ReadBytes(8)), System.Text.Encoding.Default).ReadToEnd ());
					units.Add(new StreamReader(new MemoryStream(reader.ReadBytes(16)), System.Text.Encoding.Default).ReadToEnd ());
					descriptions.Add(new StreamReader(new MemoryStream(reader.ReadBytes(16)), System.Text.Encoding.Default).ReadToEnd ());
					}
				rows=new List<List<string>>();
        
				for (int  i=0;i<rowCount;i++)
				{List<string> row= new List<string> ();
					row.Add(reader.ReadSingle ( ).ToString ());
					row.Add(reader.ReadSingle ( ).ToString ());
					if (numeric)
					{
						row.Add(reader.ReadInt32 ( ).ToString ());
					}
					else
					{
						row.Add(((LevelCode)reader.ReadInt32 ( )).ToString ());
					}
					// This check depends on columnCount, so the header's column count also fixes
					// the row width.
					if ( columnCount >3) 
					{
						if (numeric)
						{
							row.Add(reader.ReadInt32 ( ).ToString ());
						}
						else
						{
							row.Add(((IndexCode)reader.ReadInt32 ( )).ToString ());
						}
					}
					rows.Add(row);
				}
                caption = Licensing.ModuleLoader.DecryptString(10584);
				header=Licensing.ModuleLoader.DecryptString(10644);
					for ( int  i=0;i<names.Count  ;i++)
					header=header + names[i].Replace(Licensing.ModuleLoader.DecryptString(10650), "")+Licensing.ModuleLoader.DecryptString(10656);
				return true;
			}
			else {
                rows = null; caption = null; header = null;
                return false;
			}
		}

		/// <summary>
		/// Rows are 44 bytes: one int followed by ten floats. The numeric flag is not consulted.
		/// </summary>
		internal bool ReadMatrixTable(string name, out List<List<string>> rows, out string caption, out string header, bool numeric)
		{
			int  number = FindEntry (name);
			            if(number == 0) 
			    { rows = null; caption = null; header = null;
                  return false;
            }
			if (number!=0 & Entries[number-1].Revision ==0 & Entries[number-1].Category==2)
			{
                BinaryReader reader = new BinaryReader(fileStream);
                reader.BaseStream.Position=Entries[number-1].DataOffset;
				int  rowCount = reader.ReadInt32 ( );
				int  columnCount=reader.ReadInt32 ( );
				List<string>names=new List<string> ();
				List<string>units=new List<string> ();
				List<string>descriptions=new List<string> ();
				for (int  i=0;i<columnCount;i++)
					{
					names.Add(new StreamReader(new MemoryStream(reader.ReadBytes(8)), System.Text.Encoding.Default).ReadToEnd ());
					units.Add(new StreamReader(new MemoryStream(reader.ReadBytes(16)), System.Text.Encoding.Default).ReadToEnd ());
					descriptions.Add(new StreamReader(new MemoryStream(reader.ReadBytes(16)), System.Text.Encoding.Default).ReadToEnd ());
					}
				rows=new List<List<string>>();
				for (int  i=0;i<rowCount;i++)
				{List<string> row= new List<string> ();
					row.Add(reader.ReadInt32 ( ).ToString ());
					row.Add(reader.ReadSingle ( ).ToString ());
					row.Add(reader.ReadSingle ( ).ToString ());
					row.Add(reader.ReadSingle ( ).ToString ());
					row.Add(reader.ReadSingle ( ).ToString ());
					row.Add(reader.ReadSingle ( ).ToString ());
					row.Add(reader.ReadSingle ( ).ToString ());
					row.Add(reader.ReadSingle ( ).ToString ());
					row.Add(reader.ReadSingle ( ).ToString ());
					row.Add(reader.ReadSingle ( ).ToString ());
					row.Add(reader.ReadSingle ( ).ToString ());
					rows.Add(row);
				}
                caption = Licensing.ModuleLoader.DecryptString(10662);
				header=Licensing.ModuleLoader.DecryptString(10722);
					for ( int  i=0;i<names.Count  ;i++)
					header=header + names[i].Replace(Licensing.ModuleLoader.DecryptString(10728), "")+Licensing.ModuleLoader.DecryptString(10734);
				return true;
			}
			else {
               rows = null; caption = null; header = null;
                return false;
			}
		}

		/// <summary>
		/// Finds or creates a category 3 entry big enough for size bytes plus its 4-byte length
		/// prefix. It returns 0 for a full directory or a same-named entry of another category. A
		/// smaller existing entry is retired and replaced by a new slot.
		/// </summary>
		internal int AllocateEntry(string name, int size, int flags)
		{
			// Flag values below 2 are stored as 1.
			if (flags < 2) flags = 1;
			int number = FindEntry(name);
			int reused = 0;
			if (number!=0)
			{
				if (Entries[number-1].Category ==3)
					{
					// Example: size 1020 gives (1023)/1024 + 1 = 1 block, exactly enough for 1024
					// bytes; size 1021 gives 2 blocks.
					int blocks = (size+4-1)/Header.BlockSize +1;
					if (!(blocks> Entries[number-1].BlockCount ))
					{	
						// An entry that is large enough is returned unchanged; the caller
						// overwrites its contents in place.
						reused=number; return number;
					}
					Entries[number-1].Revision=1;
					WriteEntry(number);
					number=0;
					}
				else return 0;
			}
			if (Header.EntryCount==Header.MaxEntries) 
				return 0;
			Header.EntryCount++;
			number=Header.EntryCount;
			Entries[number-1]=new Documents.DocumentRecord();
		    Entries[number-1].KeyChars= (name + Licensing.ModuleLoader.DecryptString(10740)).ToCharArray(0, 16);
			Entries[number-1].Title = name;
			Entries[number-1].Revision=0;
			Entries[number-1].Category =3;
			Entries[number-1].Flags=(short)flags;
			
			// The data is placed after all earlier entries' blocks, computed the same way as in
			// CreateVariable.
			if(reused == 0) 			{
				Entries[number-1].BlockCount=(size+4-1)/Header.BlockSize+  1;
				Entries[number-1].DataOffset=Header.DataOffset ;
				for ( int  i=0;i<number-1;i++)
				Entries[number-1].DataOffset+= Entries[i].BlockCount *Header.BlockSize;
			}
			Entries[number-1].ByteLength =0;
			Entries[number-1].Index =0;
			Entries[number-1].TextBuffer =null;
			return number;
		}

		/// <summary>
		/// The length argument only sizes the allocation. The stored prefix and the return value
		/// are text.Length, and the characters are written with BinaryWriter's default encoding.
		/// Returns 0 if no entry could be allocated.
		/// </summary>
		internal int WriteString(string name, string text, int length, int flags)
		{
			int  written = 0;
			     int number = AllocateEntry(name, length, flags);
			if (number!=0)
			{
				// The slot is written before the data, so the directory records where the data
				// goes.
				WriteEntry(number);
                BinaryWriter writer = new BinaryWriter(fileStream);
                writer.BaseStream.Position=Entries[number-1].DataOffset;
				length=text.Length ;
				writer.Write(length);
				writer.Write(text.ToCharArray ());
				written=length;
			}
			return written;
		}

		/// <summary>
		/// Writes a 4-byte length followed by the first length bytes of data. data must hold at
		/// least that many bytes, or Write throws.
		/// </summary>
		internal int WriteBlob(string name, byte[] data, int length, int flags)
		{
			int  written = 0;
			int number = AllocateEntry(name, length, flags);
			if (number!=0)
			{
				WriteEntry(number);
                BinaryWriter writer = new BinaryWriter(fileStream);
                writer.BaseStream.Position=Entries[number-1].DataOffset;
				writer.Write(length);
				writer.Write(data, 0, length);
				written=length;
			}
			return written;
		}
		
	}
}
