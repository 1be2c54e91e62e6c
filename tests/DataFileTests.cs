/*
 * Tests DataFile2 against files it writes itself: a file reopened through OpenVerified gives back
 * its header, directory entries, curve descriptors and samples; every stored numeric type reads as
 * float; rewriting a curve reuses or moves its space; and blob attributes and the five table
 * readers return their data or refuse damaged input. Reopen and Read are shared by every test, and
 * each test ends with SaveAndClose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DataFile.Io;
using Xunit;

namespace LasExport.Tests
{
	public class DataFileTests
	{
		/// <summary>
		/// The same value is passed to every OpenVerified call here.
		/// </summary>
		static readonly string Password = Licensing.ModuleLoader.DecryptString(0);

		static DataFile2 Reopen(string path)
		{
			DataFile2 file = new DataFile2();
			file.OpenVerified(path, Password);
			return file;
		}

		static float[] Read(DataFile2 file, string name, int samples, int levels = 1)
		{
			// Sized samples × levels because a multi-column curve returns every level of each
			// sample in one array.
			float[] data = new float[samples * levels];
			int count = 0;
			// A zero return means the read failed; count is not checked.
			Assert.NotEqual(0, file.ReadSingles(name, 1, samples, ref data, ref count));
			return data;
		}

		[Fact]
		public void AWrittenFileReadsBack()
		{
			DataFile2 file = Reopen(Fixtures.CurveFile(Fixtures.Folder()));
			Assert.Equal(5, file.Header.EntryCount);
			Assert.Equal(66, file.Header.DirectoryOffset);
			Assert.Equal(1024, file.Header.BlockSize);
			// Entries keep creation order: the three curves, then the two text attributes.
			Assert.Equal(new[] { "GR", "DT", "IMG", "NOTAS", "EQUIPO" }, file.Entries.Take(5).Select(e => e.Title));
			// Curves are category 1 and text attributes category 3.
			Assert.Equal(new short[] { 1, 1, 1, 3, 3 }, file.Entries.Take(5).Select(e => e.Category));
			Assert.Equal(2, file.Entries[2].Flags);
			Fonts.FontDescriptor img = file.Variables[2];
			Assert.Equal("IMG", img.Name);
			Assert.Equal("mV", new string(img.Unit).Trim());
			Assert.Equal(2, img.AxisCount);
			// Axis 0 is depth (origin 100, step 0.5, 4 samples) and axis 1 holds IMG's 3 columns.
			Assert.Equal(new object[] { 100f, 0.5f, 4, 3 }, new object[] { img.Axes[0].Origin, img.Axes[0].Increment, img.Axes[0].Count, img.Axes[1].Count });
			// A text entry gets no curve descriptor.
			Assert.Null(file.Variables[3]);
			Assert.Equal(new float[] { 20, 21, 22, 23, 24, 25 }, Read(file, "DT", 6));
			// The twelve values come back in the order written, 1 to 12.
			Assert.Equal(Enumerable.Range(1, 12).Select(v => (float)v), Read(file, "IMG", 4, 3));
			file.SaveAndClose();
		}

		[Fact]
		public void ReadSinglesConvertsEveryStoredType()
		{
			string path = Path.Combine(Fixtures.Folder(), "tipos.rt");
			// Keys are the type codes passed to CreateVariable; each value is two samples in
			// BitConverter's byte layout, one byte each for codes 1 and 6.
			Dictionary<int, byte[]> stored = new Dictionary<int, byte[]>
			{
				{ 1, new byte[] { 7, 200 } },
				{ 2, BitConverter.GetBytes((short)-300).Concat(BitConverter.GetBytes((short)12)).ToArray() },
				{ 3, BitConverter.GetBytes(-70000).Concat(BitConverter.GetBytes(5)).ToArray() },
				{ 4, BitConverter.GetBytes(1.5f).Concat(BitConverter.GetBytes(-2.25f)).ToArray() },
				{ 5, BitConverter.GetBytes(2.5).Concat(BitConverter.GetBytes(-1e6)).ToArray() },
				{ 6, new byte[] { 255, 0 } },
				{ 7, BitConverter.GetBytes((ushort)65000).Concat(BitConverter.GetBytes((ushort)1)).ToArray() },
				{ 8, BitConverter.GetBytes(4000000000u).Concat(BitConverter.GetBytes(3u)).ToArray() },
			};
			DataFile2 file = new DataFile2();
			file.NewFile(path);
			foreach (KeyValuePair<int, byte[]> type in stored)
			{
				// The arguments after the type follow AddCurve's order: start 0, stop 1, step 1,
				// one level, two samples.
				file.CreateVariable("T" + type.Key, "", type.Key, 0, 1, 1, 1, 2);
				// Raw bytes bypass conversion, so the reader alone decides how each code is
				// decoded.
				file.WriteRawData("T" + type.Key, type.Value, type.Value.Length, 0);
			}
			file.SaveAndClose();
			file = Reopen(path);
			// Codes 1 and 6 read back unsigned (200, 255), and 4000000000 is checked as the
			// nearest float.
			float[][] expected = { new float[] { 7, 200 }, new float[] { -300, 12 }, new float[] { -70000, 5 }, new float[] { 1.5f, -2.25f },
				new float[] { 2.5f, -1e6f }, new float[] { 255, 0 }, new float[] { 65000, 1 }, new float[] { 4000000000f, 3 } };
			for (int type = 1; type <= 8; type++)
				Assert.Equal(expected[type - 1], Read(file, "T" + type, 2));
			file.SaveAndClose();
		}

		[Fact]
		public void CreateVariableReusesWhatFitsAndRelocatesWhatDoesNotAndFindEntryIgnoresCaseAndDeletedEntries()
		{
			string path = Path.Combine(Fixtures.Folder(), "rehacer.rt");
			DataFile2 file = new DataFile2();
			file.NewFile(path);
			Fixtures.AddCurve(file, "GR", "API", 0, 1, 1, 1, 2, 3, 4, 5);
			Fixtures.AddCurve(file, "DT", "us/ft", 0, 1, 1, 6, 7);
			int offset = file.Entries[0].DataOffset;
			// Three values fit in GR's four-value space, so the lower-case name finds the same
			// entry: no new entry and the same data offset.
			Fixtures.AddCurve(file, "gr", "API", 0, 1, 1, 9, 8, 7);
			Assert.Equal(new[] { 1, 2, offset }, new[] { file.FindEntry("Gr"), file.Header.EntryCount, file.Entries[0].DataOffset });
			// Three hundred values do not fit: a third entry is made after DT's data, and the old
			// entry's Revision becomes 1.
			Fixtures.AddCurve(file, "GR", "API", 0, 1, 1, Enumerable.Range(0, 300).Select(v => (float)v).ToArray());
			Assert.Equal(new[] { 3, 3, 1 }, new[] { file.FindEntry("gR"), file.Header.EntryCount, file.Entries[0].Revision });
			Assert.True(file.Entries[2].DataOffset > file.Entries[1].DataOffset);
			file.SaveAndClose();
			file = Reopen(path);
			// After reopening, the name resolves past the old first entry, which no longer loads a
			// descriptor.
			Assert.Equal(3, file.FindEntry("GR"));
			Assert.Null(file.Variables[0]);
			Assert.Equal(299f, Read(file, "GR", 300)[299]);
			Assert.Equal(new float[] { 6, 7 }, Read(file, "DT", 2));
			file.SaveAndClose();
		}

		[Fact]
		public void NamesAndUnitsBeyondAsciiKeepTheDirectoryAndCurveHeadersInPlace()
		{
			string path = Path.Combine(Fixtures.Folder(), "acentos.rt");
			DataFile2 file = new DataFile2();
			file.NewFile(path);
			// Two levels of two samples each.
			Fixtures.AddCurve(file, "AÑO", "°C", 0, 1, 2, 1, 2, 3, 4);
			Fixtures.AddCurve(file, "GR", "API", 0, 1, 1, 5, 6);
			file.SaveAndClose();
			file = Reopen(path);
			// Names and units come back as the system's encoding gives them.
			string name = Encoding.Default.GetString(Encoding.Default.GetBytes("AÑO"));
			Assert.Equal(new[] { 1, 2 }, new[] { file.FindEntry(name), file.FindEntry("GR") });
			Assert.Equal(Encoding.Default.GetString(Encoding.Default.GetBytes("°C")), new string(file.Variables[0].Unit).Trim());
			Assert.Equal(new float[] { 1, 2, 3, 4 }, Read(file, name, 2, 2));
			Assert.Equal(new float[] { 5, 6 }, Read(file, "GR", 2));
			file.SaveAndClose();
		}

		[Fact]
		public void TextAttributesReadBackAndBadCountsAndLengthsAreRefused()
		{
			string path = Fixtures.CurveFile(Fixtures.Folder());
			DataFile2 file = Reopen(path);
			byte[] data;
			int length;
			// A found blob attribute returns its entry number (EQUIPO is the fifth), with the name
			// matched regardless of case; a curve name returns 0.
			Assert.Equal(5, file.ReadBlobAttribute("equipo", out data, out length));
			Assert.Equal("Sonda 7", Encoding.Default.GetString(data, 0, length));
			Assert.Equal(0, file.ReadBlobAttribute("GR", out data, out length));
			// By index the lookup is zero-based: index 4 is entry 5, and index 0, the GR curve,
			// gives 0.
			Assert.Equal(5, file.ReadBlobByIndex(4, out data, out length));
			Assert.Equal("Sonda 7", Encoding.Default.GetString(data, 0, length));
			Assert.Equal(0, file.ReadBlobByIndex(0, out data, out length));
			int offset = file.Entries[4].DataOffset;
			file.SaveAndClose();

			using (FileStream stream = new FileStream(path, FileMode.Open))
			{
				stream.Position = offset;
				// Puts 1 << 30 in the first four bytes of EQUIPO's data, a length the reader must
				// refuse with InvalidDataException.
				stream.Write(BitConverter.GetBytes(1 << 30), 0, 4);
			}
			file = Reopen(path);
			Assert.Throws<InvalidDataException>(() => file.ReadBlobAttribute("EQUIPO", out data, out length));
			file.SaveAndClose();

			using (FileStream stream = new FileStream(path, FileMode.Open))
			{
				stream.Position = 14;
				// Writes 2049 as a 16-bit value at byte 14 of the file, which Reopen must refuse.
				stream.Write(BitConverter.GetBytes((short)2049), 0, 2);
			}
			Assert.Throws<InvalidDataException>(() => Reopen(path));
		}

		[Fact]
		public void EachTableReaderReturnsTheRowsAndHeaderOfItsLayout()
		{
			string path = Path.Combine(Fixtures.Folder(), "tablas.rt");
			// Each table holds its row and column counts and column names, written by
			// Fixtures.Table, followed by rows in the layout its reader expects.
			Dictionary<string, byte[]> tables = new Dictionary<string, byte[]>
			{
				{ "LABELED", Fixtures.Table(new[] { "NUM", "TOP" }, 1, w => { w.Write(1); w.Write(1.5f); w.Write(2.5f); w.Write(Fixtures.Chars("ARENA", 8)); w.Write(5); w.Write(6); w.Write(7); }) },
				{ "SPLIT", Fixtures.Table(new[] { "NUM" }, 1, w => { w.Write(2); w.Write(3f); w.Write(4f); w.Write(Encoding.ASCII.GetBytes("LUT\0\0\0\0\0")); w.Write(8);
					w.Write(5f); w.Write(6f); w.Write(Fixtures.Chars("CAPA", 16)); w.Write(9); }) },
				{ "COORD", Fixtures.Table(new[] { "X", "Y" }, 2, w => { w.Write(1f); w.Write(2f); w.Write(Fixtures.Chars("A", 16)); w.Write(3f); w.Write(4f); w.Write(Fixtures.Chars("B", 16)); }) },
				{ "VALUE3", Fixtures.Table(new[] { "A", "B", "C" }, 1, w => { w.Write(1f); w.Write(2f); w.Write(3); }) },
				{ "VALUE4", Fixtures.Table(new[] { "A", "B", "C", "D" }, 1, w => { w.Write(1f); w.Write(2f); w.Write(3); w.Write(4); }) },
				{ "MATRIX", Fixtures.Table(new[] { "M" }, 1, w => { w.Write(11); for (int i = 1; i <= 10; i++) w.Write((float)i); }) },
			};
			Fixtures.TableFile(path, tables);
			DataFile2 file = Reopen(path);
			List<List<string>> rows;
			string caption, header;

			Assert.True(file.ReadLabeledTable("labeled", out rows, out caption, out header, false));
			// Numbers come back with a comma decimal separator, and the label keeps its
			// 8-character space padding.
			Assert.Equal(new[] { "1", "1,5", "2,5", "ARENA   ", "5", "6", "7" }, Assert.Single(rows));
			Assert.Contains("NUM", header);
			Assert.Contains("TOP", header);

			Assert.True(file.ReadSplitLabelTable("SPLIT", out rows, out caption, out header, true));
			// Trailing nulls are cut from the 8-byte label, while the 16-character label keeps its
			// spaces.
			Assert.Equal(new[] { "2", "3", "4", "LUT", "8", "5", "6", "CAPA            ", "9" }, Assert.Single(rows));

			Assert.True(file.ReadCoordinateTable("COORD", out rows, out caption, out header, false));
			Assert.Equal(new[] { "1", "2", "A               " }, rows[0]);
			Assert.Equal(new[] { "3", "4", "B               " }, rows[1]);
			Assert.Contains("Y", header);

			Assert.True(file.ReadValueTable("VALUE3", out rows, out caption, out header, false));
			Assert.Equal(new[] { "1", "2", "3" }, Assert.Single(rows));
			Assert.True(file.ReadValueTable("VALUE4", out rows, out caption, out header, false));
			Assert.Equal(new[] { "1", "2", "3", "4" }, Assert.Single(rows));
			Assert.Contains("D", header);

			Assert.True(file.ReadMatrixTable("MATRIX", out rows, out caption, out header, false));
			// The leading int 11 and the ten floats form one row.
			Assert.Equal(new[] { "11" }.Concat(Enumerable.Range(1, 10).Select(i => i.ToString())), Assert.Single(rows));

			Assert.False(file.ReadLabeledTable("NADA", out rows, out caption, out header, false));
			Assert.False(file.ReadSplitLabelTable("NADA", out rows, out caption, out header, false));
			Assert.False(file.ReadCoordinateTable("NADA", out rows, out caption, out header, false));
			Assert.False(file.ReadValueTable("NADA", out rows, out caption, out header, false));
			Assert.False(file.ReadMatrixTable("NADA", out rows, out caption, out header, false));
			// A table that is not found leaves rows null, and each reader returns false for it.
			Assert.Null(rows);
			file.SaveAndClose();
		}
	}
}
