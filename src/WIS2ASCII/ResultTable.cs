/*
 * A Windows Forms window that opens a data file and lets the user view and export two kinds of
 * content from it: category-3 entries, read as text blobs, and a fixed series of named tables. The
 * constructor and the Open button both run the same sequence: LoadBlobs, then LoadTables, then
 * RefreshView. The loaders fill shared collections. RefreshView copies their names into the two
 * combo boxes, and selecting an item makes ShowSelectedBlob or ShowSelectedTable draw it. The
 * option checkbox reloads only the tables with its flag, and Save exports whatever the active tab
 * shows.
 */
using DataFile.Io;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Documents;
using Licensing;

namespace WIS2ASCII
{
    public class ResultTable : Form
    {
        /// <summary>
        /// The call order matters here. InitializeComponent must create the controls before
        /// RefreshView writes to them, and wisPath is set before both loaders read from it.
        /// </summary>
        public ResultTable(string wispath)
        {
            InitializeComponent();
            wisPath = wispath;
            LoadBlobs(wisPath);
            LoadTables(wisPath, false);
            RefreshView();
        }

        /// <summary>
        /// Rebuilds every table collection from scratch and passes the option flag to all seven
        /// reads. Each read sits in its own try, so one failure shows a message box and the
        /// remaining reads still run. A read that returns null rows adds nothing, so the combo box
        /// shows only the tables that were found. OpenVerified is outside any try, so if it throws,
        /// the exception leaves this method.
        /// </summary>
        private void LoadTables(string path, bool option)
        {
            tables.Clear();
            tableNames.Clear();
            tableHeaders.Clear();
            tableTitles.Clear();
            DataFile2 file = new DataFile2();
            file.OpenVerified(path, ModuleLoader.DecryptString(7382));
            List<List<string>> rows;
            string caption, header;
            try
            {
                file.ReadLabeledTable(ModuleLoader.DecryptString(7414), out rows, out caption, out header, option);
                // The four adds sit together, so index i of tableNames, tableTitles and
                // tableHeaders describes one table. The dictionary key comes from a separate
                // string from the displayed name. ShowSelectedTable and SaveTable look tables up
                // by the displayed name, so the two strings must agree.
                if (rows != null)
                {
                    tableNames.Add(ModuleLoader.DecryptString(7436));
                    tables.Add(ModuleLoader.DecryptString(7458), rows);
                    tableTitles.Add(caption);
                    tableHeaders.Add(header);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ModuleLoader.DecryptString(7480) + Environment.NewLine + ex.ToString());
            }
            try
            {
                file.ReadSplitLabelTable(ModuleLoader.DecryptString(7528), out rows, out caption, out header, option);
                if (rows != null)
                {
                    tableNames.Add(ModuleLoader.DecryptString(7546));
                    tables.Add(ModuleLoader.DecryptString(7564), rows);
                    tableTitles.Add(caption);
                    tableHeaders.Add(header);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ModuleLoader.DecryptString(7582) + Environment.NewLine + ex.ToString());
            }
            try
            {
                file.ReadLabeledTable(ModuleLoader.DecryptString(7644), out rows, out caption, out header, option);
                if (rows != null)
                {
                    tableNames.Add(ModuleLoader.DecryptString(7668));
                    tables.Add(ModuleLoader.DecryptString(7692), rows);
                    tableTitles.Add(caption);
                    tableHeaders.Add(header);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ModuleLoader.DecryptString(7716) + Environment.NewLine + ex.ToString());
            }
            try
            {
                file.ReadSplitLabelTable(ModuleLoader.DecryptString(7766), out rows, out caption, out header, option);
                if (rows != null)
                {
                    tableNames.Add(ModuleLoader.DecryptString(7786));
                    tables.Add(ModuleLoader.DecryptString(7806), rows);
                    tableTitles.Add(caption);
                    tableHeaders.Add(header);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ModuleLoader.DecryptString(7826) + Environment.NewLine + ex.ToString());
            }
            try
            {
                file.ReadCoordinateTable(ModuleLoader.DecryptString(7876), out rows, out caption, out header, option);
                if (rows != null)
                {
                    tableNames.Add(ModuleLoader.DecryptString(7894));
                    tables.Add(ModuleLoader.DecryptString(7912), rows);
                    tableTitles.Add(caption);
                    tableHeaders.Add(header);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ModuleLoader.DecryptString(7930) + Environment.NewLine + ex.ToString());
            }
            try
            {
                file.ReadValueTable(ModuleLoader.DecryptString(7974), out rows, out caption, out header, option);
                if (rows != null)
                {
                    tableNames.Add(ModuleLoader.DecryptString(7992));
                    tables.Add(ModuleLoader.DecryptString(8010), rows);
                    tableTitles.Add(caption);
                    tableHeaders.Add(header);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ModuleLoader.DecryptString(8028) + Environment.NewLine + ex.ToString());
            }
            try
            {
                file.ReadMatrixTable(ModuleLoader.DecryptString(8072), out rows, out caption, out header, option);
                if (rows != null)
                {
                    tableNames.Add(ModuleLoader.DecryptString(8094));
                    tables.Add(ModuleLoader.DecryptString(8116), rows);
                    tableTitles.Add(caption);
                    tableHeaders.Add(header);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ModuleLoader.DecryptString(8138) + Environment.NewLine + ex.ToString());
            }
            file.SaveAndClose();
        }
        /// <summary>
        /// Works in two passes over one open file. The first pass collects distinct, non-blank
        /// titles of category-3 entries in file order. The second pass reads each blob's bytes and
        /// decodes them with Encoding.Default. Unlike LoadTables, nothing here is wrapped in try,
        /// so a failed read propagates to the caller.
        /// </summary>
        private void LoadBlobs(string path)
        {
            blobNames.Clear();
            blobTexts.Clear();
            DataFile2 file = new DataFile2();
            file.OpenVerified(path, ModuleLoader.DecryptString(8186));
            for (var i = 0; i < file.Entries.Count(); i++)
            {
                if (file.Entries[i] != null)
                {
                    // This strips a substring from each entry's title in place, before the
                    // category and blank checks. For example, titles "A", "A" and " " on
                    // category-3 entries give blobNames = ["A"].
                    file.Entries[i].Title = file.Entries[i].Title.Replace(ModuleLoader.DecryptString(8218), "");
                    if (file.Entries[i].Category == 3 && file.Entries[i].Title.Trim() != "")
                    {
                        if (!blobNames.Contains(file.Entries[i].Title))
                            blobNames.Add(file.Entries[i].Title);
                    }
                }
            }
            // The names are distinct, so blobTexts.Add cannot meet a duplicate key.
            for (var i = 0; i < blobNames.Count; i++)
            {
                byte[] data;
                int length;
                file.ReadBlobAttribute(blobNames[i].Replace(ModuleLoader.DecryptString(8224), ""), out data, out length);

                StreamReader sr = new StreamReader(new MemoryStream(data), Encoding.Default);
                string text = sr.ReadToEnd();
                blobTexts.Add(blobNames[i], text);
            }
            file.SaveAndClose();

        }
        /// <summary>
        /// Clears every view and refills both combo boxes in the order of blobNames and tableNames.
        /// Setting SelectedIndex to 0 fires the SelectedIndexChanged handlers, which draw the first
        /// blob and the first table. With an empty list, the combo box is left without a selection
        /// and its view stays empty.
        /// </summary>
        private void RefreshView()
        {
            pathTextBox.Text = wisPath;
            blobComboBox.Items.Clear();
            tableComboBox.Items.Clear();
            contentTextBox.Clear();
            tableGridView.Rows.Clear();
            tableGridView.Columns.Clear();
            for (int i = 0; i < blobNames.Count; i++)
            {
                blobComboBox.Items.Add(blobNames[i]);
            }
            if (blobComboBox.Items.Count > 0)
            {
                blobComboBox.SelectedIndex = 0;
            }
            for (int i = 0; i < tableNames.Count; i++)
            {
                tableComboBox.Items.Add(tableNames[i]);
            }
            if (tableComboBox.Items.Count > 0)
            {
                tableComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Keeps a fixed 130-pixel difference between the panel width and the path box width as the
        /// window resizes.
        /// </summary>
        private void pathPanel_Resize(object sender, EventArgs e)
        {
            pathTextBox.Width = pathPanel.Width - 130;
        }
        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void saveButton_Click(object sender, EventArgs e)
        {
            // Tab 0 is the text page and tab 1 is the table page, following the order in which
            // InitializeComponent adds them to tabControl.
            if (tabControl.SelectedIndex == 0)
            {
                SaveBlob();
            }
            else if (tabControl.SelectedIndex == 1)
            {
                SaveTable();
            }
        }
        private void ShowSelectedBlob()
        {
            contentTextBox.Clear();
            if (blobComboBox.Items.Count > 0)
            {
                // The combo box items are exactly the keys of blobTexts, so the selected text
                // always finds its blob.
                contentTextBox.Text = blobTexts[blobComboBox.SelectedItem.ToString()];
            }
        }
        /// <summary>
        /// Looks up rows by the selected name, but looks up the header by the selected index. This
        /// relies on RefreshView keeping the combo box order equal to tableNames. The header is
        /// split on any character of the separator string, and empty pieces are dropped, so
        /// repeated separators do not create blank columns.
        /// </summary>
        private void ShowSelectedTable()
        {
            tableGridView.Columns.Clear();
            tableGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            if (tableComboBox.Items.Count > 0)
            {
                List<List<string>> rows = tables[tableComboBox.SelectedItem.ToString()];
                string[] columns = tableHeaders[tableComboBox.SelectedIndex].Split(ModuleLoader.DecryptString(8230).ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < columns.Length; i++)
                {
                    tableGridView.Columns.Add(columns[i], columns[i]);
                    tableGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                for (int i = 0; i < rows.Count; i++)
                {
                    // Rows.Add appends at the end of a grid that starts empty, so the new row's
                    // index equals i.
                    tableGridView.Rows.Add();
                    // A row with more values than header columns throws at Cells[j]. The selection
                    // handler swallows that exception, leaving the grid filled up to that row.
                    for (int j = 0; j < rows[i].Count; j++)
                    {
                        tableGridView.Rows[i].Cells[j].Value = rows[i][j];
                    }
                }
            }
        }

        /// <summary>
        /// blobNames gives the display order, and blobTexts maps each name to its decoded text.
        /// </summary>
        List<string> blobNames = new List<string>();
        Dictionary<string, string> blobTexts = new Dictionary<string, string>();

        /// <summary>
        /// tableNames, tableTitles and tableHeaders are parallel by index, and tables maps a name
        /// to its rows of cell strings.
        /// </summary>
        List<string> tableNames = new List<string>();
        List<string> tableTitles = new List<string>();
        List<string> tableHeaders = new List<string>();
        Dictionary<string, List<List<string>>> tables = new Dictionary<string, List<List<string>>>();

        /// <summary>
        /// Writes the text box contents, which RefreshView and ShowSelectedBlob set to the selected
        /// blob's text. It does nothing when no blob is selected.
        /// </summary>
        private void SaveBlob()
        {
            if (blobComboBox.SelectedItem == null)
                return;
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = ModuleLoader.DecryptString(8236);
            // The suggested name swaps the last path segment for the blob name plus a suffix. For
            // example, a blob "log" in "C:\data\run.wis" gives "C:\data\log" followed by the
            // suffix, so the export lands beside the source file.
            dialog.FileName = wisPath.Replace(wisPath.Split('\\').Last(), blobComboBox.SelectedItem.ToString() + ModuleLoader.DecryptString(8260));
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                File.WriteAllText(dialog.FileName, contentTextBox.Text);
                MessageBox.Show(ModuleLoader.DecryptString(8272));
            }
        }
        /// <summary>
        /// Writes the title line, then the raw header line, then one line per row, using
        /// Encoding.Default. Every value, including the last in a row, is followed by the separator
        /// string.
        /// </summary>
        private void SaveTable()
        {
            if (tableComboBox.SelectedItem == null)
                return;
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = ModuleLoader.DecryptString(8284);
            dialog.FilterIndex = 0;
            dialog.FileName = wisPath.Replace(wisPath.Split('\\').Last(), tableComboBox.SelectedItem.ToString() + ModuleLoader.DecryptString(8330));
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                StreamWriter sw = new StreamWriter(dialog.FileName, false, Encoding.Default);
                sw.WriteLine(tableTitles[tableComboBox.SelectedIndex]);
                sw.WriteLine(tableHeaders[tableComboBox.SelectedIndex]);
                for (int i = 0; i < tables[tableComboBox.SelectedItem.ToString()].Count; i++)
                {
                    for (int j = 0; j < tables[tableComboBox.SelectedItem.ToString()][i].Count; j++)
                    {
                        sw.Write(tables[tableComboBox.SelectedItem.ToString()][i][j] + ModuleLoader.DecryptString(8342));
                    }
                    sw.Write(Environment.NewLine);
                }
                sw.Close();
                MessageBox.Show(ModuleLoader.DecryptString(8352));
            }
        }

        /// <summary>
        /// Empty until the constructor or the Open button sets it. Both loaders, the path box and
        /// the suggested save names read it.
        /// </summary>
        string wisPath = string.Empty;

        /// <summary>
        /// Repeats the constructor's load sequence for a newly chosen file. It always loads tables
        /// with the flag false, whatever the option checkbox shows.
        /// </summary>
        private void openButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = ModuleLoader.DecryptString(8364);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                wisPath = dialog.FileName;
                LoadBlobs(wisPath);
                LoadTables(wisPath, false);
                RefreshView();
            }
        }
        /// <summary>
        /// The empty catch discards any failure while drawing the grid, so a malformed table leaves
        /// a partial or empty grid instead of an error.
        /// </summary>
        private void tableComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ShowSelectedTable();
            }
            catch { }
        }
        /// <summary>
        /// Only the tables are reloaded, but RefreshView also clears and refills the blob combo
        /// box, so the blob view resets to the first entry.
        /// </summary>
        private void optionCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (optionCheckBox.Checked)
            {
                LoadTables(wisPath, true);
                RefreshView();
            }
            else
            {
                LoadTables(wisPath, false);
                RefreshView();
            }
        }
        private void blobComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowSelectedBlob();
        }
        private void mainGroupBox_Enter(object sender, EventArgs e)
        {

        }
        private void ResultTable_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// components is never assigned in this class, so in practice only the base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the control tree: path bar on top, a two-page tab control in the middle, and
        /// Save, Close and hint label at the bottom. It wires each event handler to its control.
        /// Layout is suspended on every container while properties are set and resumed at the end,
        /// so docking is computed once. The page order sets the tab indices that saveButton_Click
        /// relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainPanel = new Panel();
            this.mainGroupBox = new GroupBox();
            this.contentPanel = new Panel();
            this.tabControl = new TabControl();
            this.textTabPage = new TabPage();
            this.textPanel = new Panel();
            this.textGroupBox = new GroupBox();
            this.contentTextBox = new TextBox();
            this.textSelectPanel = new Panel();
            this.blobComboBox = new ComboBox();
            this.tableTabPage = new TabPage();
            this.tableGroupBox = new GroupBox();
            this.tableGridView = new DataGridView();
            this.tableSelectPanel = new Panel();
            this.optionCheckBox = new CheckBox();
            this.warningLabel = new Label();
            this.tableComboBox = new ComboBox();
            this.bottomPanel = new Panel();
            this.hintLabel = new Label();
            this.closeButton = new Button();
            this.saveButton = new Button();
            this.topPanel = new Panel();
            this.pathPanel = new Panel();
            this.pathTextBox = new TextBox();
            this.openButton = new Button();
            this.mainPanel.SuspendLayout();
            this.mainGroupBox.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.textTabPage.SuspendLayout();
            this.textPanel.SuspendLayout();
            this.textGroupBox.SuspendLayout();
            this.textSelectPanel.SuspendLayout();
            this.tableTabPage.SuspendLayout();
            this.tableGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.tableGridView)).BeginInit();
            this.tableSelectPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.pathPanel.SuspendLayout();
            this.SuspendLayout();
            this.mainPanel.Controls.Add(this.mainGroupBox);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = ModuleLoader.DecryptString(8408);
            this.mainPanel.Size = new System.Drawing.Size(695, 514);
            this.mainPanel.TabIndex = 0;
            this.mainGroupBox.Controls.Add(this.contentPanel);
            this.mainGroupBox.Controls.Add(this.bottomPanel);
            this.mainGroupBox.Controls.Add(this.topPanel);
            this.mainGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainGroupBox.Location = new System.Drawing.Point(0, 0);
            this.mainGroupBox.Name = ModuleLoader.DecryptString(8424);
            this.mainGroupBox.Size = new System.Drawing.Size(695, 514);
            this.mainGroupBox.TabIndex = 0;
            this.mainGroupBox.TabStop = false;
            this.mainGroupBox.Text = ModuleLoader.DecryptString(8446);
            this.mainGroupBox.Enter += new System.EventHandler(this.mainGroupBox_Enter);
            this.contentPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.contentPanel.Controls.Add(this.tabControl);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(3, 60);
            this.contentPanel.Name = ModuleLoader.DecryptString(8466);
            this.contentPanel.Size = new System.Drawing.Size(689, 416);
            this.contentPanel.TabIndex = 4;
            this.tabControl.Controls.Add(this.textTabPage);
            this.tabControl.Controls.Add(this.tableTabPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ItemSize = new System.Drawing.Size(156, 32);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = ModuleLoader.DecryptString(8482);
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(687, 414);
            this.tabControl.TabIndex = 1;
            this.textTabPage.Controls.Add(this.textPanel);
            this.textTabPage.Controls.Add(this.textSelectPanel);
            this.textTabPage.Location = new System.Drawing.Point(4, 36);
            this.textTabPage.Name = ModuleLoader.DecryptString(8508);
            this.textTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.textTabPage.Size = new System.Drawing.Size(679, 374);
            this.textTabPage.TabIndex = 0;
            this.textTabPage.Text = ModuleLoader.DecryptString(8528);
            this.textTabPage.UseVisualStyleBackColor = true;
            this.textPanel.Controls.Add(this.textGroupBox);
            this.textPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textPanel.Location = new System.Drawing.Point(3, 30);
            this.textPanel.Name = ModuleLoader.DecryptString(8552);
            this.textPanel.Size = new System.Drawing.Size(673, 341);
            this.textPanel.TabIndex = 1;
            this.textGroupBox.Controls.Add(this.contentTextBox);
            this.textGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textGroupBox.Location = new System.Drawing.Point(0, 0);
            this.textGroupBox.Name = ModuleLoader.DecryptString(8568);
            this.textGroupBox.Size = new System.Drawing.Size(673, 341);
            this.textGroupBox.TabIndex = 3;
            this.textGroupBox.TabStop = false;
            this.textGroupBox.Text = ModuleLoader.DecryptString(8590);
            this.contentTextBox.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.contentTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentTextBox.Font = new Font(ModuleLoader.DecryptString(8608), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.contentTextBox.Location = new System.Drawing.Point(3, 17);
            this.contentTextBox.Multiline = true;
            this.contentTextBox.Name = ModuleLoader.DecryptString(8616);
            this.contentTextBox.ReadOnly = true;
            this.contentTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.contentTextBox.Size = new System.Drawing.Size(667, 321);
            this.contentTextBox.TabIndex = 6;
            this.contentTextBox.WordWrap = false;
            this.textSelectPanel.Controls.Add(this.blobComboBox);
            this.textSelectPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.textSelectPanel.Location = new System.Drawing.Point(3, 3);
            this.textSelectPanel.Name = ModuleLoader.DecryptString(8636);
            this.textSelectPanel.Size = new System.Drawing.Size(673, 27);
            this.textSelectPanel.TabIndex = 0;
            this.blobComboBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            this.blobComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.blobComboBox.FormattingEnabled = true;
            this.blobComboBox.Location = new System.Drawing.Point(516, 4);
            this.blobComboBox.Name = ModuleLoader.DecryptString(8652);
            this.blobComboBox.Size = new System.Drawing.Size(154, 20);
            this.blobComboBox.TabIndex = 1;
            this.blobComboBox.SelectedIndexChanged += new System.EventHandler(this.blobComboBox_SelectedIndexChanged);
            this.tableTabPage.Controls.Add(this.tableGroupBox);
            this.tableTabPage.Controls.Add(this.tableSelectPanel);
            this.tableTabPage.Location = new System.Drawing.Point(4, 36);
            this.tableTabPage.Name = ModuleLoader.DecryptString(8674);
            this.tableTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.tableTabPage.Size = new System.Drawing.Size(679, 374);
            this.tableTabPage.TabIndex = 1;
            this.tableTabPage.Text = ModuleLoader.DecryptString(8694);
            this.tableTabPage.UseVisualStyleBackColor = true;
            this.tableGroupBox.Controls.Add(this.tableGridView);
            this.tableGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableGroupBox.Location = new System.Drawing.Point(3, 30);
            this.tableGroupBox.Name = ModuleLoader.DecryptString(8718);
            this.tableGroupBox.Size = new System.Drawing.Size(673, 341);
            this.tableGroupBox.TabIndex = 4;
            this.tableGroupBox.TabStop = false;
            this.tableGroupBox.Text = ModuleLoader.DecryptString(8740);
            this.tableGridView.AllowUserToAddRows = false;
            this.tableGridView.AllowUserToDeleteRows = false;
            this.tableGridView.AllowUserToResizeColumns = false;
            this.tableGridView.AllowUserToResizeRows = false;
            this.tableGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableGridView.Location = new System.Drawing.Point(3, 17);
            this.tableGridView.Name = ModuleLoader.DecryptString(8758);
            this.tableGridView.ReadOnly = true;
            this.tableGridView.RowHeadersVisible = false;
            this.tableGridView.RowTemplate.Height = 24;
            this.tableGridView.Size = new System.Drawing.Size(667, 321);
            this.tableGridView.TabIndex = 0;
            this.tableSelectPanel.Controls.Add(this.optionCheckBox);
            this.tableSelectPanel.Controls.Add(this.warningLabel);
            this.tableSelectPanel.Controls.Add(this.tableComboBox);
            this.tableSelectPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableSelectPanel.Location = new System.Drawing.Point(3, 3);
            this.tableSelectPanel.Name = ModuleLoader.DecryptString(8788);
            this.tableSelectPanel.Size = new System.Drawing.Size(673, 27);
            this.tableSelectPanel.TabIndex = 1;
            this.optionCheckBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            this.optionCheckBox.AutoSize = true;
            this.optionCheckBox.Location = new System.Drawing.Point(381, 8);
            this.optionCheckBox.Name = ModuleLoader.DecryptString(8804);
            this.optionCheckBox.Size = new System.Drawing.Size(108, 16);
            this.optionCheckBox.TabIndex = 3;
            this.optionCheckBox.Text = ModuleLoader.DecryptString(8826);
            this.optionCheckBox.UseVisualStyleBackColor = true;
            this.optionCheckBox.CheckedChanged += new System.EventHandler(this.optionCheckBox_CheckedChanged);
            this.warningLabel.AutoSize = true;
            this.warningLabel.ForeColor = System.Drawing.Color.Red;
            this.warningLabel.Location = new System.Drawing.Point(21, 8);
            this.warningLabel.Name = ModuleLoader.DecryptString(8844);
            this.warningLabel.Size = new System.Drawing.Size(317, 12);
            this.warningLabel.TabIndex = 2;
            this.warningLabel.Text = ModuleLoader.DecryptString(8860);
            this.tableComboBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            this.tableComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tableComboBox.FormattingEnabled = true;
            this.tableComboBox.Location = new System.Drawing.Point(517, 4);
            this.tableComboBox.Name = ModuleLoader.DecryptString(8924);
            this.tableComboBox.Size = new System.Drawing.Size(154, 20);
            this.tableComboBox.TabIndex = 1;
            this.tableComboBox.SelectedIndexChanged += new System.EventHandler(this.tableComboBox_SelectedIndexChanged);
            this.bottomPanel.Controls.Add(this.hintLabel);
            this.bottomPanel.Controls.Add(this.closeButton);
            this.bottomPanel.Controls.Add(this.saveButton);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(3, 476);
            this.bottomPanel.Name = ModuleLoader.DecryptString(8946);
            this.bottomPanel.Size = new System.Drawing.Size(689, 35);
            this.bottomPanel.TabIndex = 3;
            this.hintLabel.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left));
            this.hintLabel.ForeColor = System.Drawing.Color.ForestGreen;
            this.hintLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.hintLabel.Location = new System.Drawing.Point(16, 12);
            this.hintLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.hintLabel.Name = ModuleLoader.DecryptString(8962);
            this.hintLabel.Size = new System.Drawing.Size(377, 16);
            this.hintLabel.TabIndex = 30;
            this.hintLabel.Text = ModuleLoader.DecryptString(8978);
            this.closeButton.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            this.closeButton.Location = new System.Drawing.Point(607, 9);
            this.closeButton.Name = ModuleLoader.DecryptString(9082);
            this.closeButton.Size = new System.Drawing.Size(64, 20);
            this.closeButton.TabIndex = 4;
            this.closeButton.Text = ModuleLoader.DecryptString(9100);
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            this.saveButton.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            this.saveButton.Location = new System.Drawing.Point(505, 9);
            this.saveButton.Name = ModuleLoader.DecryptString(9108);
            this.saveButton.Size = new System.Drawing.Size(64, 20);
            this.saveButton.TabIndex = 2;
            this.saveButton.Text = ModuleLoader.DecryptString(9126);
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            this.topPanel.Controls.Add(this.pathPanel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(3, 17);
            this.topPanel.Name = ModuleLoader.DecryptString(9134);
            this.topPanel.Size = new System.Drawing.Size(689, 43);
            this.topPanel.TabIndex = 2;
            this.pathPanel.Controls.Add(this.pathTextBox);
            this.pathPanel.Controls.Add(this.openButton);
            this.pathPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pathPanel.Location = new System.Drawing.Point(0, 0);
            this.pathPanel.Name = ModuleLoader.DecryptString(9150);
            this.pathPanel.Size = new System.Drawing.Size(689, 43);
            this.pathPanel.TabIndex = 5;
            this.pathPanel.Resize += new System.EventHandler(this.pathPanel_Resize);
            this.pathTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.pathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pathTextBox.Location = new System.Drawing.Point(87, 12);
            this.pathTextBox.Name = ModuleLoader.DecryptString(9166);
            this.pathTextBox.Size = new System.Drawing.Size(483, 21);
            this.pathTextBox.TabIndex = 5;
            this.openButton.Location = new System.Drawing.Point(8, 11);
            this.openButton.Name = ModuleLoader.DecryptString(9186);
            this.openButton.Size = new System.Drawing.Size(64, 20);
            this.openButton.TabIndex = 4;
            this.openButton.Text = ModuleLoader.DecryptString(9204);
            this.openButton.UseVisualStyleBackColor = true;
            this.openButton.Click += new System.EventHandler(this.openButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(695, 514);
            this.Controls.Add(this.mainPanel);
            this.Name = ModuleLoader.DecryptString(9216);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = ModuleLoader.DecryptString(9242);
            this.Load += new System.EventHandler(this.ResultTable_Load);
            this.mainPanel.ResumeLayout(false);
            this.mainGroupBox.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.textTabPage.ResumeLayout(false);
            this.textPanel.ResumeLayout(false);
            this.textGroupBox.ResumeLayout(false);
            this.textGroupBox.PerformLayout();
            this.textSelectPanel.ResumeLayout(false);
            this.tableTabPage.ResumeLayout(false);
            this.tableGroupBox.ResumeLayout(false);
            ((ISupportInitialize)(this.tableGridView)).EndInit();
            this.tableSelectPanel.ResumeLayout(false);
            this.tableSelectPanel.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.pathPanel.ResumeLayout(false);
            this.pathPanel.PerformLayout();
            this.ResumeLayout(false);
        }



        /// <summary>
        /// Stays null because nothing adds components to a container, which is why Dispose skips
        /// it.
        /// </summary>
        IContainer components = null;

        Panel mainPanel;
        GroupBox mainGroupBox;
        Panel contentPanel;
        Panel bottomPanel;
        Button saveButton;
        Panel topPanel;
        Panel pathPanel;
        TextBox pathTextBox;
        Button openButton;
        Button closeButton;
        Label hintLabel;
        TabControl tabControl;
        TabPage textTabPage;
        Panel textPanel;
        GroupBox textGroupBox;
        TextBox contentTextBox;
        Panel textSelectPanel;
        TabPage tableTabPage;
        ComboBox blobComboBox;
        GroupBox tableGroupBox;
        DataGridView tableGridView;
        Panel tableSelectPanel;
        ComboBox tableComboBox;
        Label warningLabel;
        CheckBox optionCheckBox;
    }
}
