/*
 * Runs MainForm's export end to end on a fixture file, with every dialog answered in order through
 * Dialogs.Run, then checks the files written. Format index 0 is the delimited export with a
 * separator picker, 1 is Surfer and 2 is LAS; the first two put each multi-column curve into a
 * file of its own beside the main table.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataFile.Io;
using Xunit;

namespace LasExport.Tests
{
	public class ExportTests
	{
		static void Export(MainForm form, int format, params Action<Form>[] answers)
		{
			// Checks every curve before exporting.
			Dialogs.Click(form, "SelectAllButton_Click");
			ExportChecked(form, format, answers);
		}

		static void ExportChecked(MainForm form, int format, params Action<Form>[] answers)
		{
			((ComboBox)Dialogs.Field(form, "formatComboBox")).SelectedIndex = format;
			// The answers must match the dialogs the export shows, in order and in number, or Run
			// fails.
			Dialogs.Run(() => Dialogs.Click(form, "ExportButton_Click"), answers);
		}

		[Fact]
		public void DelimitedExportWritesTheTableAndEachMultiColumnCurveToItsOwnFile()
		{
			string folder = Fixtures.Folder();
			MainForm form = Fixtures.Open(Fixtures.CurveFile(folder));
			// Answers: separator ';' in the picker, the save dialog accepted with its default
			// name, then Yes and Ok to the two dialogs that follow.
			Export(form, 0, Dialogs.Pick(";"), Dialogs.File(), Dialogs.Yes, Dialogs.Ok);
			string[] lines = File.ReadAllLines(Path.Combine(folder, "pozo.csv"));
			// Each field is padded to 12 characters before the separator.
			Assert.Equal("Nombre      ;GR          ;DT          ", lines[0]);
			Assert.Equal("Unidades    ;API         ;us/ft       ", lines[1]);
			// Two header lines plus eight rows, depths 100 to 103.5 every 0.5.
			Assert.Equal(10, lines.Length);
			// DT starts at 101, so at 100 it holds the null value -9999.
			Assert.Equal("100,00000   ;10,00000    ;-9999       ", lines[2]);
			Assert.Equal("101,00000   ;12,00000    ;20,00000    ", lines[4]);
			// GR ends at 102, so the last row has -9999 in its place.
			Assert.Equal("103,50000   ;-9999       ;25,00000    ", lines[9]);
			string[] img = File.ReadAllLines(Path.Combine(folder, "pozo_IMG.csv"));
			Assert.Contains(";IMG;", img[0]);
			Assert.Contains(";mV;", img[0]);
			Assert.StartsWith("Nombre      ;", img[1]);
			// Two header lines, then IMG's four samples; its depths are not written with five
			// decimals.
			Assert.Equal(6, img.Length);
			Assert.Equal("100,5       ;4,00000     ;5,00000     ;6,00000     ", img[3]);
			form.Dispose();
		}

		[Fact]
		public void CancelOnThePickerWritesNothing()
		{
			string folder = Fixtures.Folder();
			MainForm form = Fixtures.Open(Fixtures.CurveFile(folder));
			Export(form, 0, Dialogs.Cancel);
			// Only the source file remains in the folder.
			Assert.Equal(new[] { "pozo.rt" }, Directory.GetFiles(folder).Select(Path.GetFileName));
			form.Dispose();
		}

		[Fact]
		public void SurferExportWritesTheTableAndMultiColumnCurvesWithDollars()
		{
			string folder = Fixtures.Folder();
			MainForm form = Fixtures.Open(Fixtures.CurveFile(folder));
			Export(form, 1, Dialogs.File(), Dialogs.Yes, Dialogs.Ok);
			string[] lines = File.ReadAllLines(Path.Combine(folder, "pozo.SPT"));
			// Surfer uses '$' as separator and upper-case header labels.
			Assert.Equal("NOMBRE      $GR          $DT          ", lines[0]);
			Assert.Equal("UNIDADES    $API         $us/ft       ", lines[1]);
			Assert.Equal(10, lines.Length);
			Assert.Equal("101,00000   $12,00000    $20,00000    ", lines[4]);
			Assert.Equal("103,50000   $-9999       $25,00000    ", lines[9]);
			string[] img = File.ReadAllLines(Path.Combine(folder, "pozo_IMG.SPT"));
			Assert.Contains("$IMG$", img[0]);
			Assert.Equal("100,5       $4,00000     $5,00000     $6,00000     ", img[3]);
			form.Dispose();
		}

		[Fact]
		public void LasExportWritesTheSectionsAndResamplesEachCurve()
		{
			string folder = Fixtures.Folder();
			MainForm form = Fixtures.Open(Fixtures.CurveFile(folder));
			// The LAS export asks only for the file name.
			Export(form, 2, Dialogs.File());
			string[] lines = File.ReadAllLines(Path.Combine(folder, "pozo.las"));
			Assert.Equal("~VERSION INFOMATION SECTION", lines[0]);
			Assert.Contains("~WELL INFOMATION SECTION", lines);
			Func<string, string> line = start => lines.Single(l => l.StartsWith(start));
			// Header values are padded to fixed columns, followed by ': ' and a description.
			Assert.Equal("STRT.          100.0          : Top depth of log interval", line("STRT."));
			Assert.Equal("STOP.          103.5          : Bottom depth of log interval", line("STOP."));
			Assert.Equal("STEP.          0.5            : Depth step interval", line("STEP."));
			Assert.Equal("NULL.          -9999.0        : No Value", line("NULL."));
			Assert.Equal("DEPT.                          : Normalized Log Depth. Standard Depth", line("DEPT."));
			Assert.Equal("GR             .API            : Standard Curve. GR", line("GR "));
			Assert.Equal("DT             .us/ft          : Standard Curve. DT", line("DT "));
			// The multi-column IMG is left out of the LAS file.
			Assert.DoesNotContain(lines, l => l.StartsWith("IMG"));
			WIS2ASCII.Las20IO las = new WIS2ASCII.Las20IO(Path.Combine(folder, "pozo.las"), WIS2ASCII.OpenMode.Open);
			Assert.Equal(new[] { "", "API", "us/ft" }, las.CurveUnit);
			var data = las.CurveDataDic;
			Assert.Equal(new[] { "DEPT", "GR", "DT" }, data.Keys);
			// Eight rows from 100 to 103.5; a curve without a sample at a depth reads -9999.
			Assert.Equal(8, data["DEPT"].Count);
			Assert.Equal(new[] { 100f, 10f, -9999f }, data.Values.Select(c => c[0]));
			Assert.Equal(new[] { 101f, 12f, 20f }, data.Values.Select(c => c[2]));
			Assert.Equal(new[] { 103.5f, -9999f, 25f }, data.Values.Select(c => c[7]));
			form.Dispose();
		}

		[Fact]
		public void WithOnlyAMultiColumnCurveCheckedSurferWritesItsOwnFileAndLasNothing()
		{
			string folder = Fixtures.Folder();
			MainForm form = Fixtures.Open(Fixtures.CurveFile(folder));
			((DataGridView)Dialogs.Field(form, "variablesGrid")).Rows[2].Cells[0].Value = true;
			Dialogs.Call(form, "UpdateSelectedCount");
			// Only IMG is checked, so Surfer writes just pozo_IMG.SPT and LAS writes no file.
			ExportChecked(form, 1, Dialogs.File(), Dialogs.Yes, Dialogs.Ok);
			ExportChecked(form, 2, Dialogs.File());
			Assert.Equal(new[] { "pozo.rt", "pozo_IMG.SPT" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
			form.Dispose();
		}

		[Fact]
		public void CurvesWithDifferentStepsAreRefusedByEveryExport()
		{
			string folder = Fixtures.Folder();
			string path = Path.Combine(folder, "saltos.rt");
			DataFile2 file = new DataFile2();
			file.NewFile(path);
			Fixtures.AddCurve(file, "GR", "API", 100f, 0.5f, 1, 1, 2, 3);
			// DT's step of 0.25 differs from GR's 0.5.
			Fixtures.AddCurve(file, "DT", "us/ft", 100f, 0.25f, 1, 4, 5, 6);
			file.SaveAndClose();
			MainForm form = Fixtures.Open(path);
			Export(form, 0, Dialogs.Pick(","), Dialogs.File(), Dialogs.Ok);
			// The delimited export still asks for the separator and the file name before refusing
			// with a single message box.
			Assert.Equal("Hay datos con distinto salto y no se pueden exportar en formato CSV.\n\nUtilice el formato CAMPO o reformatee los datos de entrada.", Assert.Single(Dialogs.Messages));
			Export(form, 1, Dialogs.File(), Dialogs.Ok);
			Assert.Equal("Hay datos con distinto salto y no se pueden exportar en formato SURFER.", Assert.Single(Dialogs.Messages));
			Export(form, 2, Dialogs.File(), Dialogs.Ok);
			Assert.Equal("Hay datos con distinto salto y no se pueden exportar en formato LAS.", Assert.Single(Dialogs.Messages));
			// No export wrote any file.
			Assert.Equal(new[] { "saltos.rt" }, Directory.GetFiles(folder).Select(Path.GetFileName));
			form.Dispose();
		}

		[Fact]
		public void TheCustomRangeLimitsTheRows()
		{
			string folder = Fixtures.Folder();
			MainForm form = Fixtures.Open(Fixtures.CurveFile(folder));
			((CheckBox)Dialogs.Field(form, "customRangeCheckBox")).Checked = true;
			((NumericUpDown)Dialogs.Field(form, "fromDepthUpDown")).Value = 100.5m;
			((NumericUpDown)Dialogs.Field(form, "toDepthUpDown")).Value = 101.5m;
			Export(form, 0, Dialogs.Pick(","), Dialogs.File(), Dialogs.No, Dialogs.Ok);
			// The range 100.5 to 101.5 keeps three rows, both ends included.
			string[] rows = File.ReadAllLines(Path.Combine(folder, "pozo.csv")).Skip(2).ToArray();
			Assert.Equal(new[] { "100,50000   ,11,00000    ,-9999       ", "101,00000   ,12,00000    ,20,00000    ", "101,50000   ,13,00000    ,21,00000    " }, rows);
			form.Dispose();
		}
	}
}
