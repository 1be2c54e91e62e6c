/*
 * Lists the variables of a package file chosen by the user in a grid, lets the user check rows,
 * and exports them as a delimited table, a "$"-separated SPT table or a LAS file. OpenButton_Click
 * stores sourceFilePath and calls LoadVariables, which fills one row per variable. Every other
 * method reads the grid back by fixed column index: 0 check, 1 number, 2 name, 3 unit, 4 level
 * count, 5 sample count, 6 start, 7 end, 8 step. Each export reads the checked single-level rows
 * through ReadVariable and resamples them onto one common depth axis. The two text exports can
 * then write each checked multi-level row to its own file through WriteMultiDimensionalVariable.
 * selectedCount, kept by UpdateSelectedCount, decides whether the export button does anything at
 * all.
 */
namespace LasExport
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Text;
	using System.Windows.Forms;

    internal class MainForm : System.Windows.Forms.Form
    {
        #region Campos

        /// <summary>
        /// Written in place of a sample wherever a curve has no value at a given depth, in both
        /// text tables and in the LAS output. The LAS header also declares it as the null value, so
        /// the two stay in step.
        /// </summary>
        private const int NullValue = -9999;
        /// <summary>
        /// Stays null until the open dialog returns a file. It is read by every export, by the
        /// chart on double click and by the result table; the buttons that lead to those stay
        /// disabled until a load succeeds.
        /// </summary>
        private String sourceFilePath;
        /// <summary>
        /// Two bounds: index 0 is the earliest and index 1 the latest current time at which
        /// CheckValidity leaves the open button enabled.
        /// </summary>
        private DateTime[] validityPeriod;
        /// <summary>
        /// Count of checked rows at the last UpdateSelectedCount call; ExportButton_Click ignores
        /// the click while it is zero.
        /// </summary>
        private int selectedCount;

        // Estructura requerida por Visual Studio
		private System.ComponentModel.IContainer components;

        public System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.Panel gridPanel;
        private System.Windows.Forms.DataGridView variablesGrid;
        private System.Windows.Forms.Panel tablePanel;
        private System.Windows.Forms.Panel optionsPanel;
        private System.Windows.Forms.GroupBox selectionGroupBox;
        private System.Windows.Forms.Label selectedLabel;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.Button selectAllButton;
        private System.Windows.Forms.GroupBox packageGroupBox;
        private System.Windows.Forms.Label variableCountLabel;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button selectNoneButton;
        private System.Windows.Forms.Panel filePanel;
        private System.Windows.Forms.TextBox filePathTextBox;
        private System.Windows.Forms.Button openButton;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Label formatLabel;
        private System.Windows.Forms.ComboBox formatComboBox;
        private System.Windows.Forms.NumericUpDown fromDepthUpDown;
        private System.Windows.Forms.CheckBox customRangeCheckBox;
        private System.Windows.Forms.Label fromLabel;
        private System.Windows.Forms.Label toLabel;
        private System.Windows.Forms.NumericUpDown toDepthUpDown;
        private System.Windows.Forms.Button resultTableButton;
        private System.Windows.Forms.Label websiteLabel;
		
        #endregion Campos

        #region Constructor
        /// <summary>
        /// The order matters: InitializeComponent must run first because InitializeView and
        /// CheckValidity use the controls it creates. The title is set after it because
        /// ApplyResources on the form runs inside InitializeComponent and sets the form's
        /// resources, so the caller's title is applied after them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MainForm(String title)
        {
			this.sourceFilePath = null;
    		this.validityPeriod = new DateTime[2] {
				DateTime.Parse( "1 / enero / 2020" ),
				DateTime.Parse( "7 / abril / 2022" )
			};
			
			this.selectedCount = 0;
			this.components = null;

            InitializeComponent();

            this.Text = title;
			
			InitializeView();
			CheckValidity();
        }

        /// <summary>
        /// Compares the current local time with both bounds. Before index 0 or after index 1 it
        /// shows a message and disables openButton, so no file can be loaded and
        /// EnableActions(true) is never reached. Inside the window nothing changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]		
        void CheckValidity()
        {
            DateTime now = DateTime.Now;

            if (now.CompareTo(validityPeriod[0]) < 0 ||
                now.CompareTo(validityPeriod[1]) > 0)
            {
                MessageBox.Show("Esta aplicación ya no funciona." + Environment.NewLine + "Pregunta a Carlos Ruiz." + Environment.NewLine + "2021/président");
                openButton.Enabled = false;
            }
        }
        #endregion Constructor

        #region Métodos

        /// <summary>
        /// Builds the grid columns and disables the actions that need a loaded file. Selecting
        /// index 0 means an untouched format box sends ExportButton_Click to the delimited export.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		void InitializeView()
		{			
			SetupGridColumns();
			EnableActions(false);
			
			this.formatComboBox.SelectedIndex = 0;		// first line selected
		}
		
        /// <summary>
        /// The order in which the columns are added is the contract for every Cells[n] index used
        /// in this form, so inserting or reordering a column shifts all of them. Every column
        /// except the check column is read-only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void SetupGridColumns()
        {
            variablesGrid.Columns.Clear();
            variablesGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // Added first so that the check column lands at index 0, which all the selection and
            // export loops test.
            DataGridViewCheckBoxColumn ckBox = new DataGridViewCheckBoxColumn();
            ckBox.HeaderText = "";
            variablesGrid.Columns.Add(ckBox);
            variablesGrid.Columns[0].SortMode = DataGridViewColumnSortMode.Automatic;

            variablesGrid.Columns.Add(@"NUM", @"Núm.");
            variablesGrid.Columns[1].ReadOnly = true;
			
            variablesGrid.Columns.Add(@"NOM", "Nombre");
            variablesGrid.Columns[2].ReadOnly = true;
			
            variablesGrid.Columns.Add(@"UNI", @"Unidades");
            variablesGrid.Columns[3].ReadOnly = true;
			
            variablesGrid.Columns.Add(@"DIM", @"Dimensiones");
            variablesGrid.Columns[4].ReadOnly = true;
			
            variablesGrid.Columns.Add(@"TAM", @"Tamaño");
            variablesGrid.Columns[5].ReadOnly = true;
			
            variablesGrid.Columns.Add(@"MIN", @"Mínimo");
            variablesGrid.Columns[6].ReadOnly = true;
			
            variablesGrid.Columns.Add(@"MAX", @"Máximo");
            variablesGrid.Columns[7].ReadOnly = true;
			
            variablesGrid.Columns.Add(@"STP", @"Salto");
            variablesGrid.Columns[8].ReadOnly = true;
        }

        /// <summary>
        /// Called with false at start-up and with true only after LoadVariables succeeds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]		
        private void EnableActions(Boolean enabled)
        {
            // Enables or disables buttons that need an obviously first step
            selectAllButton.Enabled = enabled;
            selectNoneButton.Enabled = enabled;
            exportButton.Enabled = enabled;
            resultTableButton.Enabled = enabled;
        }
		
        /// <summary>
        /// Recounts from scratch over all rows. It reads EditedFormattedValue rather than Value so
        /// that a check box the user has just clicked, but whose edit is not yet committed, is
        /// already counted. For example, after checking the third of five rows the label reads 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]		
        private void UpdateSelectedCount()
        {
			#region content

			this.selectedCount  = 0;
			for (int i = 0; i < variablesGrid.Rows.Count; i++)
				if ((Boolean)variablesGrid.Rows[i].Cells[0].EditedFormattedValue)
					selectedCount ++;
			selectedLabel.Text = "Seleccionados: " + selectedCount.ToString() + " Gastillos";
			
			#endregion
        }
		
		/// <summary>
		/// Returns true and fills the grid on success. On any exception it closes the data file,
		/// restores the cursor, shows the exception text and returns false, and OpenButton_Click
		/// then leaves the actions as they were.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Boolean LoadVariables()
		{
			MainPanel.Cursor = Cursors.WaitCursor;
            MainPanel.Refresh();

            // Counts only the rows actually added, so the number column stays consecutive when
            // entries are skipped. For example, variables [a, null, b] give rows numbered 1 and 2.
            int rowIndex = 0;
            DataFile.Io.DataFile2 dataFile = new DataFile.Io.DataFile2();
            try
            {
                dataFile.OpenVerified( sourceFilePath, Licensing.ModuleLoader.DecryptString(0) );

                // The grid is cleared only after OpenVerified succeeds, which is why a file that
                // fails to open leaves the previous rows in place.
                variablesGrid.Rows.Clear();
                for (int i = 0; i < dataFile.Variables.Count(); i++)
                {
                    if (dataFile.Variables[i] != null)
                    {
                        variablesGrid.Rows.Add();
                        variablesGrid.Rows[rowIndex].Cells[1].Value = rowIndex + 1;
                        variablesGrid.Rows[rowIndex].Cells[2].Value = dataFile.Variables[i].Name;
                        // Keeps only the text before the first space of the unit characters, so a
                        // unit padded as "m   " shows as "m".
                        variablesGrid.Rows[rowIndex].Cells[3].Value = new String(dataFile.Variables[i].Unit).Split(' ').First();
                        variablesGrid.Rows[rowIndex].Cells[4].Value = dataFile.Variables[i].LevelCount;
                        // SampleCount is the number of samples in each column.
                        variablesGrid.Rows[rowIndex].Cells[5].Value = dataFile.Variables[i].SampleCount;
                        variablesGrid.Rows[rowIndex].Cells[6].Value = dataFile.Variables[i].Axes[0].Origin;
                        // The end depth is the origin plus (samples − 1) steps. For example,
                        // origin 100, increment 0.5 and 5 samples give 100 + 0.5 × 4 = 102.
                        variablesGrid.Rows[rowIndex].Cells[7].Value = dataFile.Variables[i].Axes[0].Origin + dataFile.Variables[i].Axes[0].Increment * (dataFile.Variables[i].SampleCount - 1);
                        variablesGrid.Rows[rowIndex].Cells[8].Value = dataFile.Variables[i].Axes[0].Increment;
                        rowIndex++;
                    }
                }
                dataFile.SaveAndClose();
            }
            catch (Exception ex)
            {
                dataFile.CloseFile();
                MainPanel.Cursor = Cursors.Default;
                System.Windows.Forms.MessageBox.Show( "Problemas detectados." + Environment.NewLine + ex.ToString() );
                return false;
            }
			
            // Shows the number of rows added, which can be lower than Variables.Count() when null
            // entries were skipped.
            variableCountLabel.Text = "Gastillos en el paquete: " + rowIndex.ToString() + " Gastillos"; 
            MainPanel.Cursor = Cursors.Default;
            return true;
        }
		
        /// <summary>
        /// Asks for a separator and then a target file. It writes one table of all checked
        /// single-level rows on a shared depth axis, then offers to write each checked multi-level
        /// row to its own file. If the picker is cancelled, nothing else happens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]		
        private void ExportDelimited()
        {
			PresetPicker.PresetPickerForm picker = new PresetPicker.PresetPickerForm();
			picker.ShowDialog( );

			if (!picker.Accepted)
				picker.Close();
			else
			{
				// Read before the picker is closed. It is placed before every column after the
				// depth column, in the header lines and in the data lines.
				String separator = picker.SelectedValue;
				picker.Close();
			
				List<float[]> values = new List<float[]>();
				List<String> names = new List<string>();
				List<String> units = new List<string>();
				List<float> starts = new List<float>();
				List<float> steps = new List<float>();
				List<float> ends = new List<float>();
	
				SaveFileDialog saveFileDialog1 = new SaveFileDialog();
				saveFileDialog1.Filter = "CSV|*.csv";
				// The default name swaps the source extension for .csv. A name with neither ".rt"
				// nor ".RT" is proposed unchanged.
				saveFileDialog1.FileName = sourceFilePath.Replace(".rt", ".csv").Replace(".RT", ".csv");

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    MainPanel.Parent.Refresh();
                    MainPanel.Cursor = Cursors.WaitCursor;
                    statusLabel.Text = "Generando datos...";
                    statusLabel.Refresh();

                    // Reading
                    String name = null;
                    String unit = null;
                    int dimensions = 0;
                    int size = 0;
                    float start = 0, end = 0, step = 0;

                    // First pass: only checked rows with a level count of 1 in column 4 are read
                    // here. Multi-level rows are skipped and handled in the second pass below.
                    for (int i = 0; i < variablesGrid.Rows.Count; i++)
                    {
                        if ((Boolean)variablesGrid.Rows[i].Cells[0].EditedFormattedValue)
                            if ((int)variablesGrid.Rows[i].Cells[4].Value > 1)
                            {
                            }
                            else
                            {
                                name = (String)variablesGrid.Rows[i].Cells[2].Value;
                                unit = (String)variablesGrid.Rows[i].Cells[3].Value;
                                dimensions = 1;
                                size = (int)variablesGrid.Rows[i].Cells[5].Value;
                                start = (float)variablesGrid.Rows[i].Cells[6].Value;
                                end = (float)variablesGrid.Rows[i].Cells[7].Value;
                                step = (float)variablesGrid.Rows[i].Cells[8].Value;
				            	
				            	// ReadVariable opens and closes the source file again for each
				            	// row, so the time this takes grows with the number of checked
				            	// rows.
				            	float[] data = ReadVariable(sourceFilePath, name, unit, dimensions, size, start, step);
	
							    values.Add(data);
							    names.Add(name);
							    units.Add(unit);
							    starts.Add(start);
							    steps.Add(step);
							    ends.Add(end);
                            }
                    }

                    // Output file
                    String outputPath = saveFileDialog1.FileName;

                    // With no single-level row checked, no table is written, but the multi-level
                    // question below is still asked.
                    if (steps.Count > 0)
                    {
					    // Rejects the export when the average step differs from the first step by
					    // more than 1e-6. For example, steps 0.5, 0.5 and 0.25 average to about
					    // 0.4167, so the export stops here with a message.
					    if (Math.Abs(steps.Average() - steps[0]) > 1e-6)
					    {
                            System.Windows.Forms.MessageBox.Show( "Hay datos con distinto salto y no se pueden exportar en formato CSV.\n\nUtilice el formato CAMPO o reformatee los datos de entrada." );
					    	MainPanel.Cursor = Cursors.Default;
                            return;
					    }
				
						// With a custom range the two up-downs decide the range. Otherwise it
						// spans the union of all curves: ranges 100–102 and 101–105 give 100 to
						// 105.
						float fromDepth = 0;
						float toDepth = 10000;
						
						if ( customRangeCheckBox.Checked )
						{
							fromDepth = (float)fromDepthUpDown.Value;
							toDepth = (float)toDepthUpDown.Value;
						}
						else
						{
							fromDepth = starts.Min();
							toDepth = ends.Max();
						}
					
                        // The second argument false makes the writer overwrite any existing file
                        // instead of appending to it.
                        StreamWriter file = new StreamWriter(outputPath, false);

                        StringBuilder line = new StringBuilder();
					    
                        // Each header line starts with a label padded to 12 characters, followed
                        // by one separator-prefixed, padded cell per curve, so the columns line up
                        // with the data rows.
                        file.Write("Nombre".PadRight(12, ' '));
                        for (int i = 0; i < values.Count; i++)
                            line.Append( separator + names[i].PadRight(12, ' '));
                        file.WriteLine(line);

                        line = new StringBuilder();
                        file.Write("Unidades".PadRight(12, ' '));
                        for (int i = 0; i < values.Count; i++)
                            line.Append(separator + units[i].PadRight(12, ' '));
                        file.WriteLine(line);

                        
                        int lineCount = 0;
					    // Steps by the average step. z is a float that accumulates, so the last
					    // depth may fall just short of toDepth or just past it.
					    for (float z = fromDepth; z <= toDepth; z += steps.Average())
					    {
                            // Updates the status text only every 100 rows so that repainting does
                            // not slow the loop.
                            if (lineCount % 100 == 0)
                            {
						        statusLabel.Text = "Proceso de generación. Profundidad actual: " + z;
                                statusLabel.Refresh();
                            }

                            line = new StringBuilder();

							line.Append(z.ToString("0.00000").PadRight(12, ' '));
                            for (int i = 0; i < values.Count; i++)
							{
							    // The cast truncates toward zero. With start 101 and step 0.5,
							    // depth 102 gives index 2 and depth 100 gives −2, which falls
							    // outside the curve and writes NullValue.
							    int index = (int)((z - starts[i]) / steps.Average());
								
							    if (index >= 0 && index < values[i].Length)
							    {
                                    line.Append(separator + values[i][index].ToString("0.00000").PadRight(12, ' '));
							    }
							    else
							    {
                                    line.Append(separator + NullValue.ToString().PadRight(12, ' '));
							    }
							}
                            file.WriteLine(line);
						    
                            lineCount++;
					    }
					
				        file.Close();
				        statusLabel.Text = "Datos generados. Proceso finalizado.";
                    }

                    // Creacion de Gastillos y Traslado de datos a Archivo
					if (System.Windows.Forms.MessageBox.Show( @"/ / / DATOS GENERADOS CON ÉXITO / / /" + Environment.NewLine + @"* * * * * * * * * * * * * * * * * * * * * * * *" + Environment.NewLine + @"¿Quieres generar un paquete de Gastillos en formato ""PuSpCaCoWa""?" +  Environment.NewLine + @"xx LOS DATOS SE ARMARÁN EN PAQUETES DE GASTILLOS DISTINTOS PARA CADA MARCO xx", @"information", System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.No)
					{
						// "No" ends the export after only the table, if any, has been written.
						System.Windows.Forms.MessageBox.Show(@"OK");
                        MainPanel.Cursor = Cursors.Default;
					}
					else
					{
                        // Second pass over the same grid: only checked rows with more than one
                        // level are written, each to its own file.
                        this.Cursor = Cursors.WaitCursor;
                        this.Refresh();

					    for (int i = 0; i < variablesGrid.Rows.Count; i++)
					    {
                            if ((Boolean)variablesGrid.Rows[i].Cells[0].EditedFormattedValue)
                                if ((int)variablesGrid.Rows[i].Cells[4].Value > 1)
                                {
                                    name = (String)variablesGrid.Rows[i].Cells[2].Value;
                                    unit = (String)variablesGrid.Rows[i].Cells[3].Value;
                                    dimensions = (int)variablesGrid.Rows[i].Cells[4].Value;
                                    size = (int)variablesGrid.Rows[i].Cells[5].Value;
                                    start = (float)variablesGrid.Rows[i].Cells[6].Value;
                                    end = (float)variablesGrid.Rows[i].Cells[7].Value;
                                    step = (float)variablesGrid.Rows[i].Cells[8].Value;
							
				                    statusLabel.Text = @"Generando Gastillo: " + name;
				                    statusLabel.Refresh();
								    // The file name comes from outputPath with "_" plus the
								    // variable name inserted before ".csv". For example, out.csv
								    // and GR give out_GR.csv.
								    WriteMultiDimensionalVariable(outputPath, @".csv" , separator, sourceFilePath, name, unit, dimensions, size, start, step);
							    }
					    }
						
                        this.Cursor = Cursors.Default;
					    statusLabel.Text = @"Datos generados. Proceso finalizado.";
					    System.Windows.Forms.MessageBox.Show(@"La generación y volcado del paquete de Gastillos ha finalizado.");
					    statusLabel.Text = "";
                        MainPanel.Cursor = Cursors.Default;
					}
				}
			}
		}
		
        /// <summary>
        /// Follows the same two passes as the delimited export, with three differences: the
        /// separator is fixed to "$", the extension is .SPT and no picker is shown. The step check
        /// here uses exact equality instead of a tolerance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]		
        private void ExportSurfer()
        {
			String separator = @"$";
			List<float[]> values = new List<float[]>();
			List<String> names = new List<string>();
			List<String> units = new List<string>();
			List<float> starts = new List<float>();
			List<float> steps = new List<float>();
			List<float> ends = new List<float>();			
				
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();		
            saveFileDialog1.Filter = @"SPT|*.SPT";
            saveFileDialog1.FileName = sourceFilePath.Replace(@".RT", @".SPT").Replace(@".rt", @".SPT");
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				MainPanel.Parent.Refresh();
                MainPanel.Cursor = Cursors.WaitCursor;
				statusLabel.Text = @"Generando datos...";
				statusLabel.Refresh();
			
				// Lectura
				String name = null;
				String unit = null;
				int dimensions = 0;
				int size = 0;
				float start = 0, end = 0, step = 0;
				
				for (int i = 0; i < variablesGrid.Rows.Count; i++)
				{
					if ((Boolean)variablesGrid.Rows[i].Cells[0].EditedFormattedValue)
						if ((int)variablesGrid.Rows[i].Cells[4].Value > 1)
						{
						}
						else
						{
							name = (String)variablesGrid.Rows[i].Cells[2].Value;
							unit = (String)variablesGrid.Rows[i].Cells[3].Value;
							dimensions = 1;
							size = (int)variablesGrid.Rows[i].Cells[5].Value;
							start = (float)variablesGrid.Rows[i].Cells[6].Value;
							end = (float)variablesGrid.Rows[i].Cells[7].Value;
							step = (float)variablesGrid.Rows[i].Cells[8].Value;
							
							float[] data = ReadVariable(sourceFilePath, name, unit, dimensions, size, start, step);

							values.Add(data);
							names.Add(name);
							units.Add(unit);
							starts.Add(start);
							ends.Add(end);
							steps.Add(step);
						}					
				}
				// Fin de Lectura
        
				// Surface Exporter
				String outputPath = saveFileDialog1.FileName;
				// As in the delimited export, the table needs a single common step, and is written
				// only when a single-column curve is checked.
				if (steps.Count > 0 && steps.Average() != steps[0])
				{
					// Reached when the average step is not exactly equal to the first step. For
					// example, steps 0.5 and 0.25 average to 0.375.
					System.Windows.Forms.MessageBox.Show( @"Hay datos con distinto salto y no se pueden exportar en formato SURFER." );
                    return;
				}
				else if (steps.Count > 0)
				{
					// The range is chosen the same way as in the delimited export: the up-downs
					// when checked, otherwise the minimum start and maximum end.
					float fromDepth = 0;
					float toDepth = 10000;
						
					if ( customRangeCheckBox.Checked )
					{
						fromDepth = (float)fromDepthUpDown.Value;
						toDepth = (float)toDepthUpDown.Value;
					}
					else
					{
						fromDepth = starts.Min();
						toDepth = ends.Max();
					}
					
					// Archivo de Salida
					StreamWriter writer = new StreamWriter(outputPath, false);
					
					// COMIENZA VOLCADO DE DATOS
					StringBuilder line = new StringBuilder();
					
					// The header labels are upper case here, the only difference from the
					// delimited header.
					writer.Write(@"NOMBRE".PadRight(12, ' '));
					for (int i = 0; i < values.Count; i++)
						line.Append(separator + names[i].PadRight(12, ' '));
					writer.WriteLine(line);
					
					line = new StringBuilder();
					writer.Write(@"UNIDADES".PadRight(12, ' '));
					for (int i = 0; i < values.Count; i++)
						line.Append(separator + units[i].PadRight(12, ' '));
					writer.WriteLine(line);
					
					int lineCount = 0;
					for (float z = fromDepth; z <= toDepth; z += steps.Average())
					{
						if (lineCount % 100 == 0)
						{
							statusLabel.Text = @"Proceso de generación. Profundidad actual: " + z;
							statusLabel.Refresh();
						}

						line = new StringBuilder();

						// The depth is the first cell of every data row and is written with five
						// decimals.
						line.Append(@"" + z.ToString("0.00000").PadRight(12, ' '));
						for (int i = 0; i < values.Count; i++)
						{
							// Truncating index, as in the delimited export: with start 101 and
							// step 0.5, depth 101.5 gives index 1.
							int index = (int)((z - starts[i]) / steps.Average());
			
							if (index >= 0 && index < values[i].Length)
							{
								line.Append(separator + values[i][index].ToString("0.00000").PadRight(12, ' '));
							}
							else
							{
								line.Append(separator + NullValue.ToString().PadRight(12, ' '));
							}
						}
						writer.WriteLine(line);
					
						lineCount++;
					}
					
					writer.Close();
					statusLabel.Text = @"Datos generados. Proceso finalizado.";
				}				
				// Fin de Surface Exporter

				// Creación de Gastillos en formato ".rt" y Traslado de datos a Archivo
		        MainPanel.Cursor = Cursors.Default;
				// The cursor is reset before the question, and the question is asked whether or
				// not a table was written, as long as the step check passed.
				if (System.Windows.Forms.MessageBox.Show( @"/ / / DATOS GENERADOS CON ÉXITO / / /" +  Environment.NewLine + @"* * * * * * * * * * * * * * * * * * * * * * * *" +  Environment.NewLine + @"¿Quieres generar un paquete de Gastillos en formato "".rt""?" +  Environment.NewLine + @"xx LOS DATOS SE ARMARÁN EN PAQUETES DE GASTILLOS DISTINTOS PARA CADA MARCO xx", @"information", System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.No)
					System.Windows.Forms.MessageBox.Show(@"OK");
				else
				{
                    this.Cursor = Cursors.WaitCursor;
                    this.Refresh();

				    for (int i = 0; i < variablesGrid.Rows.Count; i++)
				    {
                        if ((Boolean)variablesGrid.Rows[i].Cells[0].EditedFormattedValue)
                            if ((int)variablesGrid.Rows[i].Cells[4].Value > 1)
                            {
                                name = (String)variablesGrid.Rows[i].Cells[2].Value;
                                unit = (String)variablesGrid.Rows[i].Cells[3].Value;
                                dimensions = (int)variablesGrid.Rows[i].Cells[4].Value;
                                size = (int)variablesGrid.Rows[i].Cells[5].Value;
                                start = (float)variablesGrid.Rows[i].Cells[6].Value;
                                end = (float)variablesGrid.Rows[i].Cells[7].Value;
                                step = (float)variablesGrid.Rows[i].Cells[8].Value;
						
					            statusLabel.Text = @"Generando Gastillo: " + name;
					            statusLabel.Refresh();
							    // Each multi-level file is named from outputPath with "_" plus the
							    // name inserted before ".SPT", for example out.SPT and GR give
							    // out_GR.SPT.
							    WriteMultiDimensionalVariable(outputPath, @".SPT", separator, sourceFilePath, name, unit, dimensions, size, start, step);
						    }
				    }
				
				    this.Cursor = Cursors.Default;
				    statusLabel.Text = @"Datos generados. Proceso finalizado.";
				    System.Windows.Forms.MessageBox.Show(@"La generación y volcado del paquete de Gastillos ha finalizado.");
				    statusLabel.Text = "";
				}
			}
		}

		/// <summary>
		/// Writes the checked single-level rows as curves of one LAS file on a shared depth axis.
		/// Multi-level rows are never exported here, and no follow-up question is asked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExportLas()
		{
            List<float[]> values = new List<float[]>();
            List<string> names = new List<string>();
            List<string> units = new List<string>();
            List<float> starts = new List<float>();
            List<float> steps = new List<float>();
            List<float> ends = new List<float>();

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "LAS|*.las";
            // The default name swaps ".RT" or ".rt" for ".las".
            saveFileDialog1.FileName = sourceFilePath.Replace(".RT", @".las").Replace(".rt", @".las");
            
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				MainPanel.Parent.Refresh();
                MainPanel.Cursor = Cursors.WaitCursor;
				statusLabel.Text = @"Generando datos...";
				statusLabel.Refresh();
			
				// Lectura
				String name = null;
				String unit = null;
				int dimensions = 0;
				int size = 0;
				float start = 0, end = 0, step = 0;
				
				for (int i = 0; i < variablesGrid.Rows.Count; i++)
				{
					if ((Boolean)variablesGrid.Rows[i].Cells[0].EditedFormattedValue)
						if ((int)variablesGrid.Rows[i].Cells[4].Value > 1)
						{
						}
						else
						{
							name = (String)variablesGrid.Rows[i].Cells[2].Value;
							unit = (String)variablesGrid.Rows[i].Cells[3].Value;
							dimensions = 1;
							size = (int)variablesGrid.Rows[i].Cells[5].Value;
							start = (float)variablesGrid.Rows[i].Cells[6].Value;
							end = (float)variablesGrid.Rows[i].Cells[7].Value;
							step = (float)variablesGrid.Rows[i].Cells[8].Value;
							
							float[] data = ReadVariable(sourceFilePath, name, unit, dimensions, size, start, step);

							values.Add(data);
							names.Add(name);
							units.Add(unit);
							starts.Add(start);
							steps.Add(step);
							ends.Add(end);
						}					
				}
				// Fin de Lectura
        
				// Exportador de datos
				if (steps.Count > 0 && steps.Average() != steps[0])
				{
					// Uses the same exact step comparison as the SPT export. Returning here skips
					// the file dialog's result entirely, so no file is created.
					System.Windows.Forms.MessageBox.Show( @"Hay datos con distinto salto y no se pueden exportar en formato LAS." );
					return;
				}
				else if (steps.Count > 0)
				{
					// The range found here feeds both the well header and every curve loop, so all
					// of them share one start and stop.
					float fromDepth = 0;
					float toDepth = 10000;
						
					if ( customRangeCheckBox.Checked )
					{
						fromDepth = (float)fromDepthUpDown.Value;
						toDepth = (float)toDepthUpDown.Value;
					}
					else
					{
						fromDepth = starts.Min();
						toDepth = ends.Max();
					}
				
					// Archivo de Salida
					String outputPath = saveFileDialog1.FileName;
					
					// Comienzo del registro
					WIS2ASCII.Las20IO las = new WIS2ASCII.Las20IO(outputPath, WIS2ASCII.OpenMode.Create);
					// The well header takes start, stop, the common step and the null value.
					// These match the depths and NullValue used for the curve samples below.
					las.SetWellInformation
					(	Licensing.ModuleLoader.DecryptString(4876),
						fromDepth,
						toDepth,
						steps.Average(),
						NullValue,
						"",
						"",
						DateTime.Now,
                        0,
                        0,
                        "",
                        "",
                        "",
                        "",
                        0
                    );

					// Each curve is resampled over the same loop bounds, so every list has the
					// same length and lines up with the start, stop and step declared in the
					// header.
					for (int i = 0; i < values.Count; i++)
					{								
                        List<float> curveValues = new List<float>();
						
				        for (float z = fromDepth; z <= toDepth; z += steps.Average())
				        {
							// Same truncating index as the text exports; depths outside a curve's
							// own range get NullValue.
							int index = (int)((z - starts[i]) / steps.Average());
			
							if (index >= 0 && index < values[i].Length)
							{
                                curveValues.Add(values[i][index]);
							}
							else
							{
                                curveValues.Add(NullValue);
							}
                        }
                        // Curves are collected first and written together by WriteFile once all of
                        // them have been added.
                        las.AddCurve( names[i], units[i], curveValues );
					}
                    las.WriteFile();

				    statusLabel.Text = @"Datos generados. Proceso finalizado.";
                    MainPanel.Cursor = Cursors.Default;
				}
			}
		}
		
        /// <summary>
        /// Reopens the source file, reads all levels of one variable and writes them to a separate
        /// text file. That file holds a key line, a column header with one numbered column per
        /// level, and one row per sample.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]		
        private void WriteMultiDimensionalVariable(String outputPath, String extension, String separator, String sourcePath, String name, String unit, int dimensions, int size, float start, float step)
        {
            DataFile.Io.DataFile2 dataFile = new DataFile.Io.DataFile2();
			dataFile.OpenVerified(sourcePath, Licensing.ModuleLoader.DecryptString(0));
			
			// Holds every level of every sample. The count passed by ref starts at the full buffer
			// length, dimensions × size.
			float[] values = new float[dimensions * size];
			int count = values.Count();
			dataFile.ReadSingles(name, 1, size, ref values, ref count);
			dataFile.SaveAndClose();
			
            // Replace changes every occurrence of the extension text in the path, not only the
            // ending. out.csv with name GR becomes out_GR.csv.
            StreamWriter file = new StreamWriter(outputPath.Replace(extension, "_" + name + extension));
			file.WriteLine( Licensing.ModuleLoader.DecryptString(4942) + separator + name + separator + Licensing.ModuleLoader.DecryptString(4962) + separator + unit + separator + Licensing.ModuleLoader.DecryptString(4978) + separator + start + separator + Licensing.ModuleLoader.DecryptString(4998) + separator + step );
			
			file.Write("Nombre".PadRight(12, ' '));
			for (int i = 0; i < dimensions; i++)
			{
		    	// Level columns are numbered from 1, so a three-level variable gets three headers
		    	// ending in 1, 2 and 3.
		    	file.Write(separator + (Licensing.ModuleLoader.DecryptString(5024) + (i + 1)).PadRight(12, ' '));
			}
		    file.Write(Environment.NewLine);
			
			// Depth is start + z × step. For example, start 100, step 0.5 and z = 4 give 102. It
			// is written with the default float format, not five fixed decimals.
			for (int z = 0; z < size; z++)
			{
		        StringBuilder line = new StringBuilder();

				line.Append((start + z * step).ToString().PadRight(12, ' '));
				for (int i = 0; i < dimensions; i++)
				{
					// Values are read as interleaved by sample: level i of sample z sits at i +
					// dimensions × z. With 3 levels, sample 2, level 1 is element 7.
					line.Append(separator + values[i + dimensions * z].ToString("0.00000").PadRight(12, ' '));
				}
                file.WriteLine(line);
			}
			file.Close();			
		}
		
        /// <summary>
        /// Opens the file, reads the named variable into a new buffer of dimensions × size floats
        /// and closes the file again. Callers pass dimensions 1, so the buffer holds one value per
        /// sample.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]		
        private float[] ReadVariable(String filePath, String name, String unit, int dimensions, int size, float start, float step) 
		{
			// Obtiene un rt de valores desde uno en binario.
			DataFile.Io.DataFile2 dataFile = new DataFile.Io.DataFile2();
			dataFile.OpenVerified(filePath, Licensing.ModuleLoader.DecryptString(0));
			
			float[] values = new float[dimensions * size];
			// size is passed by ref, so the call may change it, but only this method's copy
			// changes; the returned array keeps its allocated length.
			dataFile.ReadSingles(name, 1, size, ref values, ref size);
			dataFile.SaveAndClose();
			
			return values;
		}
        #endregion Métodos

        #region Eventos

        /// <summary>
        /// Loading replaces the whole grid with the new file's variables. The export, select and
        /// table buttons are enabled only when LoadVariables returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]		
		private void OpenButton_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			
			openFileDialog1.Filter = "Gastillo|*.rt";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				sourceFilePath = openFileDialog1.FileName;
				filePathTextBox.Text = sourceFilePath;

                if (LoadVariables())
                    EnableActions(true);
            }
        }
		
        [MethodImpl(MethodImplOptions.NoInlining)]		
        private void VariablesGrid_DoubleClick( object sender, EventArgs e )	// doble clic sobre una linea con funcionindad asociada
		{
			// Plots the row holding the current cell, with its name, unit, shape and depth axis
			// taken from the grid. With no current cell (no file listed yet) there is nothing to plot.
			if (variablesGrid.CurrentCell == null)
				return;
			int rowIndex = variablesGrid.CurrentCell.RowIndex;
		    String name = (String)variablesGrid.Rows[rowIndex].Cells[2].Value;
		    String unit = (String)variablesGrid.Rows[rowIndex].Cells[3].Value;
		    int dimensions = (int)variablesGrid.Rows[rowIndex].Cells[4].Value;
		    int size = (int)variablesGrid.Rows[rowIndex].Cells[5].Value;
		    float start = (float)variablesGrid.Rows[rowIndex].Cells[6].Value;
		    float step = (float)variablesGrid.Rows[rowIndex].Cells[8].Value;
		    DataCharting.ChartLauncher.ShowChart( sourceFilePath, name, unit, dimensions, start, size, step, statusLabel);
		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]		
        private void SelectAllButton_Click(object sender, EventArgs e)
		{
			// Setting Value commits the check directly, so UpdateSelectedCount sees every row as
			// checked.
			for (int i = 0; i < variablesGrid.Rows.Count; i++)	variablesGrid.Rows[i].Cells[0].Value = true;
			UpdateSelectedCount();
		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]		
        private void SelectNoneButton_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < variablesGrid.Rows.Count; i++)	variablesGrid.Rows[i].Cells[0].Value = false;
			UpdateSelectedCount();
		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]		
        private void CloseButton_Click(object sender, EventArgs e)
		{
            Close();
        }
		
        [MethodImpl(MethodImplOptions.NoInlining)]		
        private void ExportButton_Click(object sender, EventArgs e)
		{
            // With nothing checked the click does nothing, and no message is shown.
            if (this.selectedCount  == 0)
            {
            }
            else
            {
                // The indices follow the order of formatComboBox's items: 0 delimited, 1 SPT, 2
                // LAS.
                switch (this.formatComboBox.SelectedIndex)
                {
                    case 0: ExportDelimited(); break;
                    case 1: ExportSurfer(); break;
                    case 2: ExportLas(); break;
                }
            }
		}
		
        /// <summary>
        /// Reads the default value of the open command under the classes root and returns the text
        /// between its first two double quotes. For example, "prog.exe" "%1" gives prog.exe.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]		
        public String GetDefaultProgramPath()
		{
    		String path = string.Empty;
			
			Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot;
			key = key.OpenSubKey( "wis2ascii\\shell\\open\\command" );
			
			path = key.GetValue("").ToString();
			String[] parts = path.Split('"');
			path = parts[1];
    		return path;			
		}
		
        /// <summary>
        /// Header clicks arrive with RowIndex −1 and are ignored. Only clicks in the check column
        /// trigger a recount, which reads the uncommitted state through EditedFormattedValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]		
        private void VariablesGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
				if (variablesGrid.CurrentCell.ColumnIndex == 0)
				{
					UpdateSelectedCount();
				}
        }
		
        /// <summary>
        /// The up-downs are editable only while the custom range is on; the exports read them only
        /// in that case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]		
        private void CustomRangeCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (customRangeCheckBox.Checked)
			{
				fromDepthUpDown.Enabled = true;
				toDepthUpDown.Enabled = true;
			}
			else
			{
				fromDepthUpDown.Enabled = false;
				toDepthUpDown.Enabled = false;
			}
        }		
		
        /// <summary>
        /// Passes the path of the file last chosen. The button is enabled only after a successful
        /// load, so the path is set by then.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]		
        private void ResultTableButton_Click(object sender, EventArgs e)
		{
            WIS2ASCII.ResultTable myResultTable = new WIS2ASCII.ResultTable( sourceFilePath );
            myResultTable.ShowDialog();
        }
        #endregion Eventos

		#region Tareas
		
        [MethodImpl(MethodImplOptions.NoInlining)]		
		private void MainForm_Resize(object sender, EventArgs e)
		{
            // Keeps the path box at half the form's width on every resize.
            filePathTextBox.Width = this.Width / 2;
		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]		
		private void MainForm_Load(object sender, EventArgs e)
		{					 
			// Hidden as soon as the form loads.
			websiteLabel.Hide();
		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]		
		private void WebsiteLabel_Click(object sender, EventArgs e)
        {
            // Tries the first address and opens the second only if starting the first throws.
            try
            {
                System.Diagnostics.Process.Start("https://wis2ascii.example/", "");
			}
			catch
			{
				System.Diagnostics.Process.Start("https://support.example/", "");
			}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void StatusLabel_Click(object sender, EventArgs e)
		{
		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]		
		private void OptionsPanel_Paint(object sender, PaintEventArgs e)
		{
        }		
        #endregion Tareas

        #region Código generado por el Diseñador de Windows Forms
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]		
        protected override void Dispose( bool disposing )
        {
            // components stays null unless the designer code assigns it, in which case only the
            // base disposal runs.
            if( disposing && (this.components != null) )
            {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }
		
		/// <summary>
		/// Creates every control, nests them in their panels and wires all event handlers; layout
		/// and text for each control come from ApplyResources. Rows cannot be added by the user, so
		/// Rows.Count equals the loaded variables and every row has filled cells for the export
		/// casts. Both up-downs are capped at 10000, and toDepth starts at 10000.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			
			this.MainPanel = new System.Windows.Forms.Panel();
			this.gridPanel = new System.Windows.Forms.Panel();
			this.variablesGrid = new System.Windows.Forms.DataGridView();
			this.tablePanel = new System.Windows.Forms.Panel();
			this.resultTableButton = new System.Windows.Forms.Button();
			this.optionsPanel = new System.Windows.Forms.Panel();
			this.fromLabel = new System.Windows.Forms.Label();
			this.toLabel = new System.Windows.Forms.Label();
			this.toDepthUpDown = new System.Windows.Forms.NumericUpDown();
			this.customRangeCheckBox = new System.Windows.Forms.CheckBox();
			this.fromDepthUpDown = new System.Windows.Forms.NumericUpDown();
			this.formatLabel = new System.Windows.Forms.Label();
			this.formatComboBox = new System.Windows.Forms.ComboBox();
			this.selectionGroupBox = new System.Windows.Forms.GroupBox();
			this.selectedLabel = new System.Windows.Forms.Label();
			this.exportButton = new System.Windows.Forms.Button();
			this.selectAllButton = new System.Windows.Forms.Button();
			this.packageGroupBox = new System.Windows.Forms.GroupBox();
			this.variableCountLabel = new System.Windows.Forms.Label();
			this.closeButton = new System.Windows.Forms.Button();
			this.selectNoneButton = new System.Windows.Forms.Button();
			this.filePanel = new System.Windows.Forms.Panel();
			this.websiteLabel = new System.Windows.Forms.Label();
			this.statusLabel = new System.Windows.Forms.Label();
			this.filePathTextBox = new System.Windows.Forms.TextBox();
			this.openButton = new System.Windows.Forms.Button();
			
			MainPanel.SuspendLayout();
			gridPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(variablesGrid)).BeginInit();
			tablePanel.SuspendLayout();
			optionsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(toDepthUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(fromDepthUpDown)).BeginInit();
			selectionGroupBox.SuspendLayout();
			packageGroupBox.SuspendLayout();
			filePanel.SuspendLayout();
			this.SuspendLayout();

			this.MainPanel.Controls.Add(this.gridPanel);
			this.MainPanel.Controls.Add(this.tablePanel);
			this.MainPanel.Controls.Add(this.optionsPanel);
			this.MainPanel.Controls.Add(this.filePanel);
			resources.ApplyResources(this.MainPanel, "MainPanel");
			this.MainPanel.Name = "MainPanel";
			
			this.gridPanel.Controls.Add(this.variablesGrid);
			resources.ApplyResources(this.gridPanel, "gridPanel");
			this.gridPanel.Name = "gridPanel";

            this.variablesGrid.AllowUserToAddRows = false;
            this.variablesGrid.AllowUserToDeleteRows = false;
            this.variablesGrid.AllowUserToResizeRows = false;
			dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
			this.variablesGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.variablesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			resources.ApplyResources(this.variablesGrid, "variablesGrid");
			this.variablesGrid.Name = "variablesGrid";
            this.variablesGrid.RowHeadersVisible = false;
            this.variablesGrid.RowTemplate.Height = 23;
            this.variablesGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.variablesGrid.CellContentClick += new DataGridViewCellEventHandler(VariablesGrid_CellContentClick);
            this.variablesGrid.DoubleClick += new EventHandler(VariablesGrid_DoubleClick);

			this.tablePanel.Controls.Add(this.resultTableButton);
			resources.ApplyResources(this.tablePanel, "tablePanel");
			this.tablePanel.Name = "tablePanel";
			resources.ApplyResources(this.resultTableButton, "resultTableButton");
			this.resultTableButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.resultTableButton.Name = "resultTableButton";
            this.resultTableButton.UseVisualStyleBackColor = true;
            this.resultTableButton.Click += new EventHandler(ResultTableButton_Click);

			this.optionsPanel.Controls.Add(this.fromLabel);
			this.optionsPanel.Controls.Add(this.toLabel);
			this.optionsPanel.Controls.Add(this.toDepthUpDown);
			this.optionsPanel.Controls.Add(this.customRangeCheckBox);
			this.optionsPanel.Controls.Add(this.fromDepthUpDown);
			this.optionsPanel.Controls.Add(this.formatLabel);
			this.optionsPanel.Controls.Add(this.formatComboBox);
			this.optionsPanel.Controls.Add(this.selectionGroupBox);
			this.optionsPanel.Controls.Add(this.exportButton);
			this.optionsPanel.Controls.Add(this.selectAllButton);
			this.optionsPanel.Controls.Add(this.packageGroupBox);
			this.optionsPanel.Controls.Add(this.closeButton);
			this.optionsPanel.Controls.Add(this.selectNoneButton);
			resources.ApplyResources(this.optionsPanel, "optionsPanel");
			this.optionsPanel.Name = "optionsPanel";
			this.optionsPanel.Paint += new PaintEventHandler(OptionsPanel_Paint);
			
			resources.ApplyResources(this.fromLabel, "fromLabel");
			this.fromLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.fromLabel.Name = "fromLabel";

			resources.ApplyResources(this.toLabel, "toLabel");
			this.toLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.toLabel.Name = "toLabel";

            System.Decimal decimalMaximo1 = new System.Decimal(new int[] {10000, 0, 0, 0});
            System.Decimal decimalValor1 = new System.Decimal(new int[] {10000, 0, 0, 0});
			
			resources.ApplyResources(this.toDepthUpDown, "toDepthUpDown");
            this.toDepthUpDown.Maximum = decimalMaximo1;
			this.toDepthUpDown.Name = "toDepthUpDown";
            this.toDepthUpDown.Value = decimalValor1;

			resources.ApplyResources(this.customRangeCheckBox, "customRangeCheckBox");
			this.customRangeCheckBox.Name = "customRangeCheckBox";
			this.customRangeCheckBox.UseVisualStyleBackColor = true;
            this.customRangeCheckBox.CheckedChanged += new EventHandler(CustomRangeCheckBox_CheckedChanged);

			resources.ApplyResources(this.fromDepthUpDown, "fromDepthUpDown");
            this.fromDepthUpDown.Maximum = decimalMaximo1;
			this.fromDepthUpDown.Name = "fromDepthUpDown";
			
			resources.ApplyResources(this.formatLabel, "formatLabel");
			this.formatLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.formatLabel.Name = "formatLabel";

			resources.ApplyResources(this.formatComboBox, "formatComboBox");
			this.formatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.formatComboBox.FormattingEnabled = true;
			this.formatComboBox.Items.AddRange(new object[] {"Paquete de Gastillos (.RT)", "Exportador a SURFER (Es un ASCII)", "LAS"});
			this.formatComboBox.Name = "formatComboBox";

			this.selectionGroupBox.Controls.Add(this.selectedLabel);
			resources.ApplyResources(this.selectionGroupBox, "selectionGroupBox");
			this.selectionGroupBox.Name = "selectionGroupBox";
			this.selectionGroupBox.TabStop = false;
			resources.ApplyResources(this.selectedLabel, "selectedLabel");
			this.selectedLabel.ForeColor = System.Drawing.Color.Red;
			this.selectedLabel.Name = "selectedLabel";

			resources.ApplyResources(this.exportButton, "exportButton");
			this.exportButton.Name = "exportButton";
			this.exportButton.UseVisualStyleBackColor = true;
			this.exportButton.Click += new EventHandler(ExportButton_Click);

			resources.ApplyResources(this.selectAllButton, "selectAllButton");
			this.selectAllButton.Name = "selectAllButton";
			this.selectAllButton.UseVisualStyleBackColor = true;
			this.selectAllButton.Click += new EventHandler(SelectAllButton_Click);

			this.packageGroupBox.Controls.Add(this.variableCountLabel);
			resources.ApplyResources(this.packageGroupBox, "packageGroupBox");
			this.packageGroupBox.Name = "packageGroupBox";
			this.packageGroupBox.TabStop = false;
			resources.ApplyResources(this.variableCountLabel, "variableCountLabel");
			this.variableCountLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.variableCountLabel.Name = "variableCountLabel";

			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.Name = "closeButton";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new EventHandler(CloseButton_Click);

			resources.ApplyResources(this.selectNoneButton, "selectNoneButton");
			this.selectNoneButton.Name = "selectNoneButton";
			this.selectNoneButton.UseVisualStyleBackColor = true;
			this.selectNoneButton.Click += new EventHandler(SelectNoneButton_Click);

			this.filePanel.Controls.Add(this.websiteLabel);
			this.filePanel.Controls.Add(this.statusLabel);
			this.filePanel.Controls.Add(this.filePathTextBox);
			this.filePanel.Controls.Add(this.openButton);
			resources.ApplyResources(this.filePanel, "filePanel");
			this.filePanel.Name = "filePanel";
			
			resources.ApplyResources(this.websiteLabel, "websiteLabel");
			this.websiteLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.websiteLabel.ForeColor = System.Drawing.Color.Red;
			this.websiteLabel.Name = "websiteLabel";
			this.websiteLabel.Click += new EventHandler(WebsiteLabel_Click);

			resources.ApplyResources(this.statusLabel, "statusLabel");
			this.statusLabel.ForeColor = System.Drawing.Color.Red;
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Click += new EventHandler(StatusLabel_Click);

			this.filePathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.filePathTextBox, "filePathTextBox");
			this.filePathTextBox.Name = "filePathTextBox";
			this.filePathTextBox.ReadOnly = true;
			
			resources.ApplyResources(this.openButton, "openButton");
			this.openButton.Name = "openButton";
			this.openButton.UseVisualStyleBackColor = true;
			this.openButton.Click += new EventHandler(OpenButton_Click);

			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

			this.Controls.Add(this.MainPanel);
			this.Name = "MainForm";
			this.ShowIcon = false;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new EventHandler(MainForm_Load);
			this.Resize += new EventHandler(MainForm_Resize);
			
			MainPanel.ResumeLayout(false);
			gridPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(variablesGrid)).EndInit();
			tablePanel.ResumeLayout(false);
			optionsPanel.ResumeLayout(false);
			optionsPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(toDepthUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(fromDepthUpDown)).EndInit();
			selectionGroupBox.ResumeLayout(false);
			selectionGroupBox.PerformLayout();
			packageGroupBox.ResumeLayout(false);
			packageGroupBox.PerformLayout();
			filePanel.ResumeLayout(false);
			filePanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
    }
}
