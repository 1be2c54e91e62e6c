/*
 * Tests the chart window reached by double-clicking MainForm's curve grid: a one-column curve
 * shows its samples and a drawn chart panel, a multi-column curve shows rows without the panel,
 * large data asks first, and ScalePointsToAxes maps values onto the plot corners.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ChartViewer;
using Xunit;

namespace LasExport.Tests
{
	public class ChartTests
	{
		static DataGridView Grid(Form chart)
		{
			return (DataGridView)Dialogs.Field(chart, "dataGrid");
		}

		static object[] Row(DataGridView grid, int row)
		{
			return grid.Rows[row].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
		}

		static void DoubleClick(MainForm form, int row, System.Action<Form> look)
		{
			DataGridView grid = (DataGridView)Dialogs.Field(form, "variablesGrid");
			grid.CurrentCell = grid.Rows[row].Cells[2];
			// The chart opens modally, so the check runs as the dialog's answer and then closes
			// it, letting the double-click handler return.
			Dialogs.Run(() => Dialogs.Click(form, "VariablesGrid_DoubleClick"), chart => { try { look(chart); } finally { chart.Close(); } });
		}

		[Fact]
		public void DoubleClickingACurveShowsItsValuesAndChart()
		{
			MainForm empty = null;
			Dialogs.Run(() => empty = new MainForm("LasExport"), Dialogs.Ok);
			// With no file loaded the handler must show no dialog, since Run has no answer left
			// for one.
			Dialogs.Run(() => Dialogs.Click(empty, "VariablesGrid_DoubleClick"));
			empty.Dispose();
			MainForm form = Fixtures.Open(Fixtures.CurveFile(Fixtures.Folder()));
			DoubleClick(form, 0, chart =>
			{
				DataGridView grid = Grid(chart);
				Assert.Equal(5, grid.Rows.Count);
				Assert.Equal(new object[] { 100f, 10f }, Row(grid, 0));
				// GR starts at 100 every 0.5, so row 4 is depth 102 with the fifth value, 14.
				Assert.Equal(new object[] { 102f, 14f }, Row(grid, 4));
				Panel panel = (Panel)Dialogs.Field(chart, "chartPanel");
				Assert.True(panel.Visible);
				// Pumps messages for about half a second so the panel paints before its screen
				// area is copied.
				for (int wait = 0; wait < 10; wait++, System.Threading.Thread.Sleep(50))
					Application.DoEvents();
				Bitmap shot = new Bitmap(panel.Width, panel.Height);
				Graphics.FromImage(shot).CopyFromScreen(panel.PointToScreen(Point.Empty), Point.Empty, panel.Size);
				Assert.Contains(Enumerable.Range(0, shot.Width * shot.Height).Select(i => shot.GetPixel(i % shot.Width, i / shot.Width)), c => c.B == 255 && c.R == 0 && c.G == 0);
			});
			DoubleClick(form, 2, chart =>
			{
				DataGridView grid = Grid(chart);
				// IMG's values are stored sample by sample, so row 1 (depth 100.5) holds 4, 5 and
				// 6.
				Assert.Equal(new object[] { 100.5f, 4f, 5f, 6f }, Row(grid, 1));
				Assert.Equal(4, grid.Rows.Count);
				Assert.False(((Panel)Dialogs.Field(chart, "chartPanel")).Visible);
			});
			form.Dispose();
		}

		[Fact]
		public void LargeDataAsksFirstAndShowsTheFirstTenThousandRows()
		{
			List<List<float>> data = Enumerable.Range(0, 20012).Select(i => new List<float> { i * 2f }).ToList();
			DataChartForm chart = null;
			Dialogs.Run(() => chart = new DataChartForm(data, "GR", 100f, 0.5f, new Label()), Dialogs.Yes);
			DataGridView grid = Grid(chart);
			Assert.Equal(10000, grid.Rows.Count);
			// Only 10000 of the 20012 samples show; row 9999 is depth 100 + 9999 × 0.5 = 5099.5
			// with value 9999 × 2.
			Assert.Equal(new object[] { 100f + 9999 * 0.5f, 19998f }, Row(grid, 9999));
			chart.Dispose();
		}

		[Fact]
		public void ScalingMapsTheSmallestAndLargestValuesToThePlotEdges()
		{
			DataChartForm chart = new DataChartForm(new List<List<float>> { new List<float> { 1 }, new List<float> { 2 } }, "GR", 0f, 1f, new Label());
			PointF[] points = { new PointF(0, 10), new PointF(50, 20), new PointF(100, 30) };
			PointF[] scaled = new PointF[3];
			float[] ranges = chart.ScalePointsToAxes(points, ref scaled, new PointF(80, 480), new PointF(80, 40), new PointF(300, 480), new PointF(300, 40));
			Assert.Equal(new float[] { 0, 100, 10, 30 }, ranges);
			// x 50 is half of 0..100, giving 80 + 0.5 × 220 = 190; y 20 is half of 10..30, giving
			// 480 − 0.5 × 440 = 260, so larger values go up.
			Assert.Equal(new[] { new PointF(80, 480), new PointF(190, 260), new PointF(300, 40) }, scaled);
			chart.Dispose();
		}
	}
}
