/*
 * Checks the main form after a file is opened: its curve grid, its count labels and the state of
 * its action buttons. Each test opens its own form on a new fixture folder and disposes it at the
 * end. The helpers read controls from the form's fields by name, and Enabled is true only when all
 * four action buttons are enabled. Handlers are invoked by name to drive selection, and the custom
 * range checkbox is toggled to check that the depth boxes follow it.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LasExport.Tests
{
	public class OpenListTests
	{
		static DataGridView Grid(MainForm form)
		{
			return (DataGridView)Dialogs.Field(form, "variablesGrid");
		}

		static string Label(MainForm form, string name)
		{
			return ((Label)Dialogs.Field(form, name)).Text;
		}

		static bool Enabled(MainForm form)
		{
			return new[] { "exportButton", "selectAllButton", "selectNoneButton", "resultTableButton" }.All(n => ((Button)Dialogs.Field(form, n)).Enabled);
		}

		[Fact]
		public void OpeningACurveFileListsOneRowPerCurve()
		{
			MainForm form = Fixtures.Open(Fixtures.CurveFile(Fixtures.Folder()));
			// Skip(1) drops column 0, the selection checkbox cell that the selection test sets to
			// true, so each array starts with the row number.
			object[][] rows = Grid(form).Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value).ToArray()).ToArray();
			// Values are compared as boxed objects, so their types must match exactly: the first
			// count columns are ints and the last three are floats.
			Assert.Equal(new object[] { 1, "GR", "API", 1, 5, 100f, 102f, 0.5f }, rows[0]);
			Assert.Equal(new object[] { 2, "DT", "us/ft", 1, 6, 101f, 103.5f, 0.5f }, rows[1]);
			Assert.Equal(new object[] { 3, "IMG", "mV", 3, 4, 100f, 101.5f, 0.5f }, rows[2]);
			Assert.Equal(3, rows.Length);
			Assert.Equal("Gastillos en el paquete: 3 Gastillos", Label(form, "variableCountLabel"));
			Assert.True(Enabled(form));
			form.Dispose();
		}

		[Fact]
		public void AFileThatIsNoCurveFileShowsTheProblemAndKeepsTheActionsDisabled()
		{
			string path = Path.Combine(Fixtures.Folder(), "texto.rt");
			File.WriteAllText(path, "hola");
			// Dialogs.Ok answers the message box raised by the failed open, and the next line
			// asserts that exactly one message was shown.
			MainForm form = Fixtures.Open(path, Dialogs.Ok);
			Assert.StartsWith("Problemas detectados.", Assert.Single(Dialogs.Messages));
			Assert.Empty(Grid(form).Rows);
			Assert.False(Enabled(form));
			form.Dispose();
		}

		[Fact]
		public void SelectionButtonsAndCheckboxesUpdateTheCount()
		{
			MainForm form = Fixtures.Open(Fixtures.CurveFile(Fixtures.Folder()));
			Dialogs.Click(form, "SelectAllButton_Click");
			Assert.Equal("Seleccionados: 3 Gastillos", Label(form, "selectedLabel"));
			Dialogs.Click(form, "SelectNoneButton_Click");
			Assert.Equal("Seleccionados: 0 Gastillos", Label(form, "selectedLabel"));
			DataGridView grid = Grid(form);
			// Setting the cell value does not run the form's handler, so
			// VariablesGrid_CellContentClick is then called directly for column 0, row 1 to make
			// the form recount.
			grid.CurrentCell = grid.Rows[1].Cells[0];
			grid.Rows[1].Cells[0].Value = true;
			Dialogs.Call(form, "VariablesGrid_CellContentClick", grid, new DataGridViewCellEventArgs(0, 1));
			Assert.Equal("Seleccionados: 1 Gastillos", Label(form, "selectedLabel"));
			form.Dispose();
		}

		[Fact]
		public void TheCustomRangeCheckboxEnablesFromAndTo()
		{
			MainForm form = Fixtures.Open(Fixtures.CurveFile(Fixtures.Folder()));
			CheckBox custom = (CheckBox)Dialogs.Field(form, "customRangeCheckBox");
			NumericUpDown from = (NumericUpDown)Dialogs.Field(form, "fromDepthUpDown"), to = (NumericUpDown)Dialogs.Field(form, "toDepthUpDown");
			custom.Checked = true;
			Assert.True(from.Enabled && to.Enabled);
			custom.Checked = false;
			Assert.False(from.Enabled || to.Enabled);
			form.Dispose();
		}
	}
}
