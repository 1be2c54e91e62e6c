/*
 * Exercises the result table dialog that lists text entries of a curve file. The first test writes
 * a second file holding one text entry and then opens the table from the main form. Inside the
 * shown-dialog callback it switches entries, saves one to a text file, opens the second file and
 * ticks the option checkbox. The trailing Dialogs.Run arguments answer the save picker, the
 * following message and the open picker, in that order. The second test checks that saving writes
 * nothing when the page lists nothing.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataFile.Io;
using WIS2ASCII;
using Xunit;

namespace LasExport.Tests
{
	public class ResultTableTests
	{
		static string[] Items(Form form, string combo)
		{
			return ((ComboBox)Dialogs.Field(form, combo)).Items.Cast<object>().Select(i => i.ToString()).ToArray();
		}

		static string Text(Form form)
		{
			return ((TextBox)Dialogs.Field(form, "contentTextBox")).Text;
		}

		[Fact]
		public void TheResultTableListsShowsSavesAndOpensTextAttributes()
		{
			string folder = Fixtures.Folder();
			MainForm form = Fixtures.Open(Fixtures.CurveFile(folder));
			string other = Path.Combine(folder, "otro.rt"), saved = Path.Combine(folder, "equipo.txt");
			DataFile2 file = new DataFile2();
			file.NewFile(other);
			Fixtures.AddText(file, "OTRO", "Otro texto");
			// SaveAndClose completes the second file on disk before the table opens it.
			file.SaveAndClose();
			Form table = null;
			Dialogs.Run(() => Dialogs.Click(form, "ResultTableButton_Click"), shown =>
			{
				table = shown;
				Assert.IsType<ResultTable>(table);
				Assert.Equal(new[] { "NOTAS", "EQUIPO" }, Items(table, "blobComboBox"));
				Assert.Equal("Pozo de prueba", Text(table));
				((ComboBox)Dialogs.Field(table, "blobComboBox")).SelectedIndex = 1;
				Assert.Equal("Sonda 7", Text(table));
				Dialogs.Click(table, "saveButton_Click");
				Assert.Equal("Sonda 7", File.ReadAllText(saved));
				Dialogs.Click(table, "openButton_Click");
				Assert.Equal(new[] { "OTRO" }, Items(table, "blobComboBox"));
				Assert.Equal("Otro texto", Text(table));
				((CheckBox)Dialogs.Field(table, "optionCheckBox")).Checked = true;
				Assert.Equal(new[] { "OTRO" }, Items(table, "blobComboBox"));
				Assert.Empty(Items(table, "tableComboBox"));
				Dialogs.Click(table, "closeButton_Click");
			}, Dialogs.File(saved), Dialogs.Ok, Dialogs.File(other));
			// table was captured inside the callback, so it can be checked after the dialog has
			// been closed.
			Assert.False(table.Visible);
			form.Dispose();
		}

		[Fact]
		public void SaveDoesNothingWhenThePageListsNothing()
		{
			string folder = Fixtures.Folder(), path = Path.Combine(folder, "curvas.rt");
			DataFile2 file = new DataFile2();
			file.NewFile(path);
			Fixtures.AddCurve(file, "GR", "API", 0, 1, 1, 1, 2);
			file.SaveAndClose();
			ResultTable table = new ResultTable(path);
			Dialogs.Run(() => Dialogs.Click(table, "saveButton_Click"));
			((TabControl)Dialogs.Field(table, "tabControl")).SelectedIndex = 1;
			Dialogs.Run(() => Dialogs.Click(table, "saveButton_Click"));
			// Save was tried on both tabs, and only curvas.rt in the folder shows that neither
			// attempt wrote a file.
			Assert.Equal(new[] { "curvas.rt" }, Directory.GetFiles(folder).Select(Path.GetFileName));
			table.Dispose();
		}
	}
}
