using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DataFile.Io;

namespace LasExport.Tests
{
	/// <summary>
	/// Test files, written with the program's own DataFile2 writer, and a MainForm with one opened.
	/// </summary>
	internal static class Fixtures
	{
		public static string Folder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "lasexport-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		public static void AddCurve(DataFile2 file, string name, string unit, float start, float step, int levels, params float[] values)
		{
			int count = values.Length / levels;
			file.CreateVariable(name, unit, 4, start, start + step * (count - 1), step, levels, count);
			file.WriteFloats(name, values, values.Length, 0, 1);
		}

		public static void AddText(DataFile2 file, string name, string text)
		{
			byte[] data = Encoding.Default.GetBytes(text);
			file.WriteBlob(name, data, data.Length, 0);
		}

		/// <summary>
		/// GR (API) from 100 with 5 samples and DT (us/ft) from 101 with 6 samples, both every 0.5;
		/// IMG (mV), three columns of 4 samples from 100; two text attributes, NOTAS and EQUIPO.
		/// </summary>
		public static string CurveFile(string folder)
		{
			string path = Path.Combine(folder, "pozo.rt");
			DataFile2 file = new DataFile2();
			file.NewFile(path);
			AddCurve(file, "GR", "API", 100f, 0.5f, 1, 10, 11, 12, 13, 14);
			AddCurve(file, "DT", "us/ft", 101f, 0.5f, 1, 20, 21, 22, 23, 24, 25);
			AddCurve(file, "IMG", "mV", 100f, 0.5f, 3, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12);
			AddText(file, "NOTAS", "Pozo de prueba");
			AddText(file, "EQUIPO", "Sonda 7");
			file.SaveAndClose();
			return path;
		}

		/// <summary>Builds a Category 2 table: row and column counts, the columns' names, then the rows.</summary>
		public static byte[] Table(string[] columns, int rows, Action<BinaryWriter> writeRows)
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(rows);
			writer.Write(columns.Length);
			foreach (string column in columns)
			{
				writer.Write(Chars(column, 8));
				writer.Write(Chars("", 16));
				writer.Write(Chars("", 16));
			}
			writeRows(writer);
			return stream.ToArray();
		}

		public static byte[] Chars(string text, int length)
		{
			return Encoding.ASCII.GetBytes(text.PadRight(length));
		}

		/// <summary>Writes each table as a Category 2 entry of a new file, in the layout the table readers read.</summary>
		public static void TableFile(string path, Dictionary<string, byte[]> tables)
		{
			DataFile2 file = new DataFile2();
			file.NewFile(path);
			var entries = tables.Select(t => new { Data = t.Value, Number = file.AllocateEntry(t.Key, t.Value.Length, 0) }).ToList();
			foreach (var entry in entries)
			{
				file.Entries[entry.Number - 1].Category = 2;
				file.WriteEntry(entry.Number);
			}
			var placed = entries.Select(e => new { e.Data, Offset = file.Entries[e.Number - 1].DataOffset }).ToList();
			file.SaveAndClose();
			using (FileStream stream = new FileStream(path, FileMode.Open))
				foreach (var entry in placed)
				{
					stream.Position = entry.Offset;
					stream.Write(entry.Data, 0, entry.Data.Length);
				}
		}

		/// <summary>
		/// Starts MainForm behind its expiry notice and opens the file through its open button,
		/// answering any further dialogs the load shows with the given answers.
		/// </summary>
		public static MainForm Open(string path, params Action<Form>[] then)
		{
			MainForm form = null;
			Dialogs.Run(() => { form = new MainForm("LasExport"); form.Show(); }, Dialogs.Ok);
			Dialogs.Run(() => Dialogs.Click(form, "OpenButton_Click"), new[] { Dialogs.File(path) }.Concat(then).ToArray());
			return form;
		}
	}
}
