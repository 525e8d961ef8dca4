using System;
using System.Windows.Forms;
using System.IO;

namespace CCGDatabaseEditor
{
    public partial class Main : Form
    {
        public static Settings settings;
        private Database cardDatabase;


        public Main()
        {
            InitializeComponent();
            settings = new Settings();
            settings.load();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            selectDatabasePath();
        }

        private void selectDatabasePath()
        {
            // The open dialog starts in the last folder a database was opened from.
            openFileDialog1.InitialDirectory = settings.initial_path;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if(File.Exists(openFileDialog1.FileName))
                {
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;

                        //load the database
                        cardDatabase = new Database(File.ReadAllBytes(openFileDialog1.FileName));
                        // Binding to a list of the tables lists every table name; ValueMember and
                        // DisplayMember both use TableName.
                        tableSelectionComboBox.DataSource = new System.Collections.ArrayList(cardDatabase.GetDataSet().Tables);
                        tableSelectionComboBox.DisplayMember = "TableName";
                        tableSelectionComboBox.ValueMember = "TableName";

                        // The opened file's folder becomes the start folder for the next open and
                        // save.
                        settings.initial_path = System.IO.Path.GetDirectoryName( openFileDialog1.FileName );

                        // Card_Table is shown first, in the combo box too; if the file has no such
                        // table, the grid binds to null.
                        tableSelectionComboBox.Text = "Card_Table";
                        filterTable("Card_Table");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("An error occured while trying to open database: \n " + ex.Message, "Error!", MessageBoxButtons.OK);
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private void filterTable(string table_name)
        {
            var vSource = new BindingSource();
            vSource.DataSource = cardDatabase.GetDataSet().Tables[table_name];
            // Mono's grid cannot bind while its columns size themselves to their cells.
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dataGridView1.DataSource = vSource;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// Fires on every text change, including typed partial names that match no table.
        /// </summary>
        private void tableSelectionComboBox_TextChanged(object sender, EventArgs e)
        {
            if(cardDatabase!=null)
             filterTable(tableSelectionComboBox.Text);
        }


        /// <summary>
        /// Each edit is checked, before the grid takes it, by converting it to its column's type, so
        /// text columns take any text. A failure shows a message and keeps the cell in edit.
        /// </summary>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridViewTextBoxCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewTextBoxCell;

            if (cell != null)
            {
                try
                {
                    Convert.ChangeType(e.FormattedValue, cell.ValueType);
                }
                catch(Exception exp)
                {
                    e.Cancel = true;
                    MessageBox.Show("An error occured while trying to parse column value: \n " + exp.Message, "Error!", MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Mono's grid parses an edit before it raises CellValidating; a failure there comes here.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show("An error occured while trying to parse column value: \n " + e.Exception.Message, "Error!", MessageBoxButtons.OK);
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (cardDatabase == null)
                return;

            saveFileDialog1.InitialDirectory = settings.initial_path;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                cardDatabase.saveData(saveFileDialog1.FileName);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing the form runs FormClosed, which saves the settings.
            Close();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            if (cardDatabase == null)
                return;

            saveFileDialog1.InitialDirectory = settings.initial_path;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                cardDatabase.saveData(saveFileDialog1.FileName);

                MessageBox.Show("Saved successfully !", "Information!", MessageBoxButtons.OK);
            }
        }

        private void setInitialPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The folder is stored only when the dialog returns OK, so Cancel keeps the setting.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                settings.initial_path = folderBrowserDialog1.SelectedPath;
        }

        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Settings are written only when the form closes normally.
            settings.save();
        }

        private void setSourceFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                settings.base_path = folderBrowserDialog1.SelectedPath;
        }
    }
}
