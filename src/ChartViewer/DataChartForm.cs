/*
 * Shows a two-dimensional float table in a read-only grid and, when the table has a single value
 * column, plots that column in a panel beside the grid. The constructor stores the table, the
 * position origin and step, then calls FillGrid. FillGrid either fills the whole grid or, for an
 * oversized table and only with the user's consent, hands off to FillGridLimited for a truncated
 * view. Grid column 0 holds the computed position and the later columns hold the table values.
 * DrawChart reads its points back from the grid rather than from the list, so it needs a filled
 * grid, and ChartPanel_Paint repeats it on every repaint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Licensing;

namespace ChartViewer
{
	internal class DataChartForm : Form
	{
		/// <summary>
		/// Thresholds that switch FillGrid to the limited path; FillGridLimited itself stops at
		/// 10000 rows and 500 columns.
		/// </summary>
		private const int MaxRows = 20011;

		private const int MaxColumns = 501;

		private IContainer components;

		private Panel chartPanel;

		private Panel dataPanel;

		private GroupBox dataGroupBox;

		private DataGridView dataGrid;

		/// <summary>
		/// Outer list is rows and each inner list is one row's values; the first row's length sets
		/// the column count used for every row.
		/// </summary>
		private List<List<float>> data;

		private string dataName;

		private Label statusLabel;

		/// <summary>
		/// Row j shows position startY + j × deltaY in grid column 0.
		/// </summary>
		private float deltaY;

		private float startY;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataChartForm(List<List<float>> data, string name, float startY, float deltaY, Label statusLabel)
		{
			components = null;
			InitializeComponent();
			this.data = data;
			dataName = name;
			this.statusLabel = statusLabel;
			this.deltaY = deltaY;
			this.startY = startY;
			// An empty table or an empty first row gets only a message, and the grid keeps its
			// designer state.
			if (data.Count > 0)
			{
				if (data[0].Count > 0)
				{
					FillGrid();
				}
				else
				{
					MessageBox.Show(ModuleLoader.DecryptString(314));
				}
			}
			else
			{
				MessageBox.Show(ModuleLoader.DecryptString(326));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillGrid()
		{
			dataGroupBox.Text = ModuleLoader.DecryptString(338) + dataName + ModuleLoader.DecryptString(348);
			// The grid is cleared and the position column is added first, so table column i lands
			// at grid index i + 1.
			dataGrid.Rows.Clear();
			dataGrid.Columns.Clear();
			dataGrid.Columns.Add(ModuleLoader.DecryptString(358), ModuleLoader.DecryptString(370));
			int columnCount = 0;
			int rowCount = 0;
			// Example: 25000 rows, or 600 values in the first row, takes this branch.
			if (data.Count > MaxRows || data[0].Count > MaxColumns)
			{
				if (MessageBox.Show(ModuleLoader.DecryptString(394), ModuleLoader.DecryptString(436), MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					FillGridLimited();
				}
				// The title suffix is added whether the user accepts or declines; on a decline the
				// grid keeps only the empty position column.
				Text += ModuleLoader.DecryptString(444);
			}
			else
			{
				try
				{
					int i;
					for (i = 0; i < data[0].Count; i++)
					{
						string header = (i + 1).ToString();
						dataGrid.Columns.Add(header, header);
						dataGrid.Columns[i + 1].FillWeight = 40f;
						dataGrid.Columns[i + 1].SortMode = DataGridViewColumnSortMode.NotSortable;
						columnCount++;
						if (columnCount > MaxColumns)
						{
							MessageBox.Show(ModuleLoader.DecryptString(474) + columnCount.ToString() + Environment.NewLine + ModuleLoader.DecryptString(486));
							return;
						}
					}
					// All rows are added in one call so that Rows[j] can be indexed while filling.
					dataGrid.Rows.Add(data.Count);
					int j;
					for (j = 0; j < data.Count; j++)
					{
						dataGrid.Rows[j].HeaderCell.Value = (j + 1).ToString();
						// Example: startY 0.5 and deltaY 0.25 give 1.0 at j = 2; the float stored
						// here is what DrawChart later unboxes with a cast.
						dataGrid.Rows[j].Cells[0].Value = j * deltaY + startY;
						// Every row is read up to the first row's length; a shorter row throws,
						// and the catch reports the column and row counts reached.
						for (i = 0; i < data[0].Count; i++)
						{
							dataGrid.Rows[j].Cells[i + 1].Value = data[j][i];
						}
						rowCount++;
						if (rowCount > MaxRows)
						{
							MessageBox.Show(ModuleLoader.DecryptString(500) + rowCount.ToString() + Environment.NewLine + ModuleLoader.DecryptString(514));
							return;
						}
					}
					statusLabel.Text = ModuleLoader.DecryptString(528);
					statusLabel.Refresh();
					// Only a single-column table is charted, because DrawChart plots grid column 1
					// alone against the position column.
					if (data[0].Count > 1)
					{
						chartPanel.Hide();
					}
					else
					{
						DrawChart(chartPanel, data);
					}
				}
				catch (Exception)
				{
					MessageBox.Show(ModuleLoader.DecryptString(540) + columnCount.ToString() + ModuleLoader.DecryptString(554) + rowCount.ToString() + Environment.NewLine + ModuleLoader.DecryptString(566));
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillGridLimited()
		{
			int columnCount = 0;
			int rowIndex = 0;
			dataGrid.Refresh();
			try
			{
				int i;
				for (i = 0; i < Math.Min(data[0].Count, 500); i++)
				{
					string header = (i + 1).ToString();
					dataGrid.Columns.Add(header, header);
					// columnCount + 1 equals i + 1 here, since both start at zero; column 0
					// already exists from FillGrid.
					dataGrid.Columns[columnCount + 1].FillWeight = 40f;
					dataGrid.Columns[columnCount + 1].SortMode = DataGridViewColumnSortMode.NotSortable;
					columnCount++;
					if (columnCount > MaxColumns)
					{
						MessageBox.Show(ModuleLoader.DecryptString(580) + columnCount.ToString() + Environment.NewLine + ModuleLoader.DecryptString(592));
						return;
					}
				}
				// Example: 25000 rows and 700 columns show 10000 rows of 500 values each.
				dataGrid.Rows.Add(Math.Min(data.Count, 10000));
				int j = 0;
				while (j < Math.Min(data.Count, 10000))
				{
					dataGrid.Rows[rowIndex].HeaderCell.Value = (j + 1).ToString();
					dataGrid.Rows[rowIndex].Cells[0].Value = startY + j * deltaY;
					for (i = 0; i < Math.Min(data[0].Count, 500); i++)
					{
						dataGrid.Rows[rowIndex].Cells[i + 1].Value = data[j][i];
					}
					rowIndex++;
					if (rowIndex > MaxRows)
					{
						MessageBox.Show(ModuleLoader.DecryptString(606) + rowIndex.ToString() + Environment.NewLine + ModuleLoader.DecryptString(620));
						return;
					}
					j++;
				}
				// Unlike the full fill, this path neither draws the chart nor hides the chart
				// panel.
				statusLabel.Text = ModuleLoader.DecryptString(638);
				statusLabel.Refresh();
			}
			catch (Exception)
			{
				MessageBox.Show(ModuleLoader.DecryptString(650) + columnCount.ToString() + ModuleLoader.DecryptString(664) + rowIndex.ToString() + Environment.NewLine + ModuleLoader.DecryptString(676));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ChartPanel_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				// Drawing done through CreateGraphics is not kept by the panel, so the chart is
				// redrawn on each paint; any exception, such as Min or Max on an empty grid, is
				// discarded.
				DrawChart(chartPanel, data);
			}
			catch (Exception)
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawChart(Panel target, List<List<float>> data)
		{
			// Points come from the grid, not from the data argument: X is the value in cell 1 and
			// Y is the position in cell 0.
			Graphics graphics = target.CreateGraphics();
			Pen pen = new Pen(Color.Blue, 1f);
			PointF[] points = new PointF[dataGrid.Rows.Count];
			PointF[] scaledPoints = new PointF[dataGrid.Rows.Count];
			int i = 0;
			while (i < dataGrid.Rows.Count)
			{
				points[i].X = (float)dataGrid.Rows[i].Cells[1].Value;
				points[i].Y = (float)dataGrid.Rows[i].Cells[0].Value;
				i++;
			}
			PointF bottomLeft = default(PointF);
			PointF topLeft = default(PointF);
			PointF bottomRight = default(PointF);
			PointF topRight = default(PointF);
			// Plot box: 80 px left margin for the Y labels, 40 px top margin for the X labels, and
			// 20 px on the right and bottom.
			bottomLeft.X = 80f;
			bottomLeft.Y = target.Height - 20;
			topLeft.X = 80f;
			topLeft.Y = 40f;
			bottomRight.X = target.Width - 20;
			bottomRight.Y = target.Height - 20;
			topRight.X = target.Width - 20;
			topRight.Y = 40f;
			float[] minMax = ScalePointsToAxes(points, ref scaledPoints, bottomLeft, topLeft, bottomRight, topRight);
			// ScalePointsToAxes puts the smallest position at the bottom; swapping the Y values
			// end to end then draws the first row at the top when positions increase, which
			// matches the min label at the top and the max label at the bottom.
			scaledPoints = ReverseY(scaledPoints);
			graphics.DrawLines(pen, scaledPoints);
			pen.Color = Color.Red;
			string minXText = minMax[0].ToString(ModuleLoader.DecryptString(690));
			string maxXText = minMax[1].ToString(ModuleLoader.DecryptString(704));
			string minYText = minMax[2].ToString(ModuleLoader.DecryptString(718));
			string maxYText = minMax[3].ToString(ModuleLoader.DecryptString(732));
			// The X range is labelled above the top axis at each end, and the Y range to the left
			// of the left axis.
			graphics.DrawString(minXText, Font, pen.Brush, topLeft.X - 25f, topLeft.Y - 20f);
			graphics.DrawString(maxXText, Font, pen.Brush, topRight.X - 25f, topRight.Y - 20f);
			graphics.DrawString(minYText, Font, pen.Brush, topLeft.X - 60f, topLeft.Y - 10f);
			graphics.DrawString(maxYText, Font, pen.Brush, bottomLeft.X - 60f, bottomLeft.Y - 10f);
			// Axes run along the top and left edges, with small squares marking three corners.
			graphics.DrawLine(pen, topLeft, topRight);
			graphics.DrawLine(pen, topLeft, bottomLeft);
			graphics.DrawRectangle(pen, topLeft.X - 1f, topLeft.Y - 1f, 2f, 2f);
			graphics.DrawRectangle(pen, topRight.X - 1f, topRight.Y - 1f, 2f, 2f);
			graphics.DrawRectangle(pen, bottomLeft.X - 1f, bottomLeft.Y - 1f, 2f, 2f);
			// This method created both the Graphics and the Pen, so it disposes of them.
			graphics.Dispose();
			pen.Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private PointF[] ReverseY(PointF[] points)
		{
			int i;
			// Swaps Y values between index i and its mirror index in place; X values stay put, and
			// the middle element of an odd-length array is untouched. The returned array is the
			// argument itself.
			for (i = 0; i < points.Count<PointF>() / 2; i++)
			{
				float y = points[i].Y;
				points[i].Y = points[points.Count<PointF>() - 1 - i].Y;
				points[points.Count<PointF>() - 1 - i].Y = y;
			}
			return points;
		}

		/// <summary>
		/// Maps X into the span from bottomLeft.X to bottomRight.X and Y upward from bottomLeft.Y to
		/// topLeft.Y, returning min X, max X, min Y, max Y.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public float[] ScalePointsToAxes(PointF[] points, ref PointF[] scaledPoints, PointF bottomLeft, PointF topLeft, PointF bottomRight, PointF topRight)
		{
			// scaledPoints must be at least as long as points; only its first points.Length
			// entries are written.
			float[] ranges = new float[4];
			float[] xValues = new float[points.Length];
			float[] xOffsets = new float[points.Length];
			int i = 0;
			while (i < xOffsets.Length)
			{
				xValues[i] = points[i].X;
				i++;
			}
			// Example: X from 0 to 100 over a 200 px span gives a scale of 0.5, so X 50 lands 100
			// px right of bottomLeft.X.
			float xScale = (xValues.Max() - xValues.Min()) / (bottomRight.X - bottomLeft.X);
			ranges[0] = xValues.Min();
			ranges[1] = xValues.Max();
			i = 0;
			while (i < xOffsets.Length)
			{
				// Pixel distance from the left edge of the plot box.
				xOffsets[i] = (points[i].X - xValues.Min()) / xScale;
				i++;
			}
			i = 0;
			while (i < xOffsets.Length)
			{
				scaledPoints[i].X = bottomLeft.X + xOffsets[i];
				i++;
			}
			float[] yValues = new float[points.Length];
			float[] yOffsets = new float[points.Length];
			i = 0;
			while (i < yOffsets.Length)
			{
				yValues[i] = points[i].Y;
				i++;
			}
			// Example: bottomLeft.Y 430 and topLeft.Y 40 give 390 px; Y from 0 to 39 gives a scale
			// of 0.1, so Y 20 has an offset of 200 px and lands at 230.
			float yScale = (yValues.Max() - yValues.Min()) / (bottomLeft.Y - topLeft.Y);
			ranges[2] = yValues.Min();
			ranges[3] = yValues.Max();
			i = 0;
			while (i < yOffsets.Length)
			{
				yOffsets[i] = (points[i].Y - yValues.Min()) / yScale;
				i++;
			}
			i = 0;
			while (i < yOffsets.Length)
			{
				// The offset is subtracted because screen Y grows downward.
				scaledPoints[i].Y = bottomLeft.Y - yOffsets[i];
				i++;
			}
			return ranges;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the fixed layout: a 288 px chart panel docked right with the Paint handler
		/// attached, and a read-only grid filling the rest, in which users cannot add, delete or
		/// resize rows or columns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DataChartForm));
			chartPanel = new Panel();
			dataPanel = new Panel();
			dataGroupBox = new GroupBox();
			dataGrid = new DataGridView();
			dataPanel.SuspendLayout();
			dataGroupBox.SuspendLayout();
			((ISupportInitialize)dataGrid).BeginInit();
			SuspendLayout();
			chartPanel.Dock = DockStyle.Right;
			chartPanel.Location = new Point(486, 0);
			chartPanel.Name = ModuleLoader.DecryptString(746);
			chartPanel.Size = new Size(288, 450);
			chartPanel.TabIndex = 1;
			chartPanel.Paint += new PaintEventHandler(ChartPanel_Paint);
			dataPanel.Controls.Add(dataGroupBox);
			dataPanel.Dock = DockStyle.Fill;
			dataPanel.Location = new Point(0, 0);
			dataPanel.Name = ModuleLoader.DecryptString(770);
			dataPanel.Size = new Size(486, 450);
			dataPanel.TabIndex = 2;
			dataGroupBox.Controls.Add(dataGrid);
			dataGroupBox.Dock = DockStyle.Fill;
			dataGroupBox.Location = new Point(0, 0);
			dataGroupBox.Name = ModuleLoader.DecryptString(786);
			dataGroupBox.Size = new Size(486, 450);
			dataGroupBox.TabIndex = 1;
			dataGroupBox.TabStop = false;
			dataGroupBox.Text = ModuleLoader.DecryptString(808);
			dataGrid.AllowUserToAddRows = false;
			dataGrid.AllowUserToDeleteRows = false;
			dataGrid.AllowUserToResizeColumns = false;
			dataGrid.AllowUserToResizeRows = false;
			dataGrid.BackgroundColor = SystemColors.Control;
			dataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGrid.Dock = DockStyle.Fill;
			dataGrid.Location = new Point(3, 17);
			dataGrid.Name = ModuleLoader.DecryptString(830);
			dataGrid.ReadOnly = true;
			dataGrid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
			dataGrid.RowHeadersWidth = 80;
			dataGrid.RowTemplate.Height = 23;
			dataGrid.Size = new Size(480, 430);
			dataGrid.TabIndex = 0;
			base.AutoScaleDimensions = new SizeF(7f, 15f);
			base.AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(774, 450);
			Controls.Add(dataPanel);
			Controls.Add(chartPanel);
			Icon = (Icon)componentResourceManager.GetObject(ModuleLoader.DecryptString(860));
			Name = ModuleLoader.DecryptString(884);
			StartPosition = FormStartPosition.CenterParent;
			Text = ModuleLoader.DecryptString(908);
			dataPanel.ResumeLayout(false);
			dataGroupBox.ResumeLayout(false);
			((ISupportInitialize)dataGrid).EndInit();
			ResumeLayout(false);
		}
	}
}
