/*
 * Reads a block of floats from a data file, reshapes it into rows and shows it in DataChartForm as
 * a modal dialog, keeping the file open until the form closes and then saving and closing it.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ChartViewer;
using DataFile.Io;
using Licensing;

namespace DataCharting
{
	internal static class ChartLauncher
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ShowChart(string filePath, string name, string unit, int columnCount, float startY, int rowCount, float deltaY, Label statusLabel)
		{
			DataFile2 dataFile = new DataFile2();
			dataFile.OpenVerified(filePath, ModuleLoader.DecryptString(0));
			List<List<float>> rows = new List<List<float>>();
			// Values arrive flat in row-major order: with columnCount 3, row 2 column 1 is index
			// 7.
			float[] values = new float[columnCount * rowCount];
			int filled = 0;
			dataFile.ReadSingles(name, 1, rowCount, ref values, ref filled);
			int i;
			for (i = 0; i < rowCount; i++)
			{
				List<float> row = new List<float>();
				int j;
				for (j = 0; j < columnCount; j++)
				{
					row.Add(values[i * columnCount + j]);
				}
				rows.Add(row);
			}
			DataChartForm chartForm = new DataChartForm(rows, name, startY, deltaY, statusLabel);
			chartForm.ShowDialog();
			chartForm.Dispose();
			dataFile.SaveAndClose();
		}
	}
}
