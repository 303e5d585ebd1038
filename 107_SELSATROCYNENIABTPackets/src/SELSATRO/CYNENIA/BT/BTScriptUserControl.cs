/*
 * Lists script files in a grid, lets the user add, remove and drag rows into a new order, and
 * starts or stops a script from the image cell in column 3. Start and finish arrive as observer
 * notifications from the CombinedScripter handed to SetCombinedScripter; they set scriptRunning
 * and swap the Run, Stop and Disallow images. The row and column of a script launched here are
 * kept until the finish notification resets them to -1. GetConfiguration and SetConfiguration save
 * and restore the rows under numbered keys starting at 1.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT
{
    public partial class BTScriptUserControl : UserControlBase, SELSATRO.Framework.IObserver<ScriptStartedInfo>, SELSATRO.Framework.IObserver<ScriptFinishedInfo>, IConfigurable
    {
        /// <summary>
        /// Null until SetCombinedScripter is called, and the cell click handler uses it without a
        /// check, so that call must come before any run cell is clicked.
        /// </summary>
        protected CombinedScripter combinedScripter;

        /// <summary>
        /// A box of SystemInformation.DragSize centred on the mouse-down point; Rectangle.Empty
        /// means the press was not on a row and no drag may start.
        /// </summary>
        private Rectangle dragBoxFromMouseDown;
        /// <summary>
        /// Row hit at mouse down, -1 off the rows; the drop handler removes this index, so it must
        /// still name the dragged row.
        /// </summary>
        private int rowIndexFromMouseDown;
        private int rowIndexOfItemUnderMouseToDrop;

        /// <summary>
        /// -1 in both means no script was launched from this grid; both are set only by a column 3
        /// click, so the column is 3 whenever it is set.
        /// </summary>
        private int rowIndexofCurrentScript = -1;
        private int columnIndexofCurrentScript = -1;

        /// <summary>
        /// Set only by the start and finish notifications, not by the click that requests a run.
        /// </summary>
        private bool scriptRunning;
        public bool ScriptRunning
        {
            get { return scriptRunning; }
        }

        public BTScriptUserControl() : base("BT Script List")
        {
            InitializeComponent();
        }

        ~BTScriptUserControl()
        {
            // Both observers are removed only if SetCombinedScripter was ever called.
            if( combinedScripter != null )
            {
                combinedScripter.UnregisterScriptStartedObserver(this);
                combinedScripter.UnregisterScriptFinishedObserver(this);
            }
        }

        private void addScriptButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Jallanor Files (*.jallanor)|*.jallanor|All Files (*.*)|*.*";

            if (dialog.ShowDialog() != DialogResult.OK) return;

            string fileFullName = dialog.FileName;
            string fileName = dialog.SafeFileName;
            string fileLocation = System.IO.Path.GetDirectoryName(fileFullName);
            // The description is taken from the text between the first and second '#'. For
            // "ab#Hello#rest" the first '#' is at 2, the tail is "Hello#rest", and the description
            // is "Hello".
            string fileContent = System.IO.File.ReadAllText(fileFullName, System.Text.Encoding.UTF8);

            int Location = fileContent.IndexOf("#");
            string tempString = null;
            string fileDescription = "No Description";
            // A '#' at index 0 fails this test and keeps "No Description"; with no second '#' the
            // whole tail after the first is used.
            if (Location > 0)
            {
                tempString = fileContent.Substring(Location + 1);
                int Location2 = tempString.IndexOf("#");
                fileDescription = Location2 >= 0 ? tempString.Substring(0, Location2) : tempString;
            }

            // Values fill the first three columns in order; the Start column shows its default Run
            // image.
            btScriptDataGridView.Rows.Add(fileName, fileLocation, fileDescription);
        }

        private void deleteScriptButton_Click(object sender, EventArgs e)
        {
            if( btScriptDataGridView.SelectedRows.Count > 0 )
            {
                // Only the first selected row is removed.
                btScriptDataGridView.Rows.RemoveAt(btScriptDataGridView.SelectedRows[0].Index);
            }
        }

        private void BTScriptUserControl_Load(object sender, EventArgs e)
        {

        }

        private void btScriptDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if( e.ColumnIndex == 3 )
            {
                // When idle a click starts this row's script; while busy it stops the script only
                // if that script was launched from this grid.
                if( !scriptRunning )
                {
                    string fileName = btScriptDataGridView.Rows[e.RowIndex].Cells["FileNameColumn"].Value.ToString();
                    string fileLocation = btScriptDataGridView.Rows[e.RowIndex].Cells["FileLocationColumn"].Value.ToString();

                    // Joins with a backslash, and the folder also gets a trailing backslash before
                    // being passed as the second argument.
                    string fileFullName = fileLocation + "\\" + fileName;

                    fileLocation += "\\";

                    // Remembered so the start notification can put the Stop image on this row.
                    rowIndexofCurrentScript = e.RowIndex;
                    columnIndexofCurrentScript = e.ColumnIndex;
                    
                    combinedScripter.CombineOverrideVariableList();
                    combinedScripter.RunScriptAsync(fileFullName, fileLocation);
                }
                else if( rowIndexofCurrentScript != -1 && columnIndexofCurrentScript != -1 )
                {
                    combinedScripter.StopScript();
                }
            }
        }

        private void btScriptDataGridView_MouseMove(object sender, MouseEventArgs e)
        {
            // Dragging begins only while the left button is held and the pointer has left the drag
            // box set at mouse down.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left &&
                dragBoxFromMouseDown != Rectangle.Empty &&
                !dragBoxFromMouseDown.Contains(e.X, e.Y))
            {
                // The row object itself is the drag data; the drop handler reads it back by type
                // DataGridViewRow.
                btScriptDataGridView.DoDragDrop(btScriptDataGridView.Rows[rowIndexFromMouseDown], DragDropEffects.Move);
            }
        }

        private void btScriptDataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            rowIndexFromMouseDown = btScriptDataGridView.HitTest(e.X, e.Y).RowIndex;
            if( rowIndexFromMouseDown != -1 )
            {
                Size dragSize = SystemInformation.DragSize;
                // With a 4x4 drag size and a press at (100, 50), the box is at (98, 48) with size
                // 4x4.
                dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
            }
            else
            {
                dragBoxFromMouseDown = Rectangle.Empty;
            }
        }

        private void btScriptDataGridView_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private void btScriptDataGridView_DragDrop(object sender, DragEventArgs e)
        {
            // Drag coordinates are on screen and must be converted before hit testing.
            Point clientPoint = btScriptDataGridView.PointToClient(new Point(e.X, e.Y));
            rowIndexOfItemUnderMouseToDrop = btScriptDataGridView.HitTest(clientPoint.X, clientPoint.Y).RowIndex;

            // A drop below the last row hits -1 and leaves the order unchanged.
            if (e.Effect == DragDropEffects.Move && rowIndexOfItemUnderMouseToDrop != -1)
            {
                DataGridViewRow rowToMove = e.Data.GetData(typeof(DataGridViewRow)) as DataGridViewRow;
                // Removing first shifts later rows up, so the insert index counts in the shortened
                // list: with rows A B C D, dropping A on C gives B C A D.
                btScriptDataGridView.Rows.RemoveAt(rowIndexFromMouseDown);
                btScriptDataGridView.Rows.Insert(rowIndexOfItemUnderMouseToDrop, rowToMove);
            }
        }

        public void SetCombinedScripter(CombinedScripter CombinedScripter)
        {
            combinedScripter = CombinedScripter;
            combinedScripter.RegisterScriptStartedObserver(this);
            combinedScripter.RegisterScriptFinishedObserver(this);
        }

        /// <summary>
        /// Writes into the inherited configuration field; rows 0..n-1 go under keys 1..n, so two
        /// rows give BTScriptNumber 2 and BTScriptFileName1 and BTScriptFileName2, and so on.
        /// </summary>
        public Configuration GetConfiguration()
        {
            int rowNumber;
            rowNumber = btScriptDataGridView.RowCount;
            configuration.SetInt("BTScriptNumber", rowNumber);

            if( rowNumber != 0 )
            {
                for (int i = 1; i <= rowNumber; i++)
                {
                    string configFileName, configFileLocation, configFileDescription;
                    configFileName = string.Format("BTScriptFileName{0}", i);
                    configFileLocation = string.Format("BTScriptFileLocation{0}", i);
                    configFileDescription = string.Format("BTScriptDescription{0}", i);

                    configuration.SetString(configFileName, btScriptDataGridView.Rows[i-1].Cells["FileNameColumn"].Value.ToString());
                    configuration.SetString(configFileLocation, btScriptDataGridView.Rows[i-1].Cells["FileLocationColumn"].Value.ToString());
                    configuration.SetString(configFileDescription, btScriptDataGridView.Rows[i-1].Cells["DescriptionColumn"].Value.ToString());
                }
            }
            return configuration;
        }

        /// <summary>
        /// The parameter hides the inherited field, and loaded rows are appended after any rows
        /// already in the grid.
        /// </summary>
        public void SetConfiguration(Configuration configuration)
        {
            int rowNumber;
            rowNumber = configuration.GetInt("BTScriptNumber", 0);
            // A missing or zero count leaves the grid unchanged; a missing name, location or
            // description key gives a null cell.
            if (rowNumber == 0) return;

            for (int i = 1; i <= rowNumber; i++)
            {
                string configFileName, configFileLocation, configFileDescription;
                configFileName = string.Format("BTScriptFileName{0}", i);
                string fileName = configuration.GetString(configFileName, null);

                configFileLocation = string.Format("BTScriptFileLocation{0}", i);
                string fileLocation = configuration.GetString(configFileLocation, null);

                configFileDescription = string.Format("BTScriptDescription{0}", i);
                string description = configuration.GetString(configFileDescription, null);

                btScriptDataGridView.Rows.Add(fileName, fileLocation, description);
            }
        }

        public void NotifyObserver(ScriptStartedInfo scriptStartedInfo)
        {
            scriptRunning = true;

            // A run launched here shows Stop on its own row and Disallow on every other row; a run
            // from elsewhere marks every row Disallow.
            if( rowIndexofCurrentScript != -1 && columnIndexofCurrentScript != -1 )
            {
                btScriptDataGridView.Rows[rowIndexofCurrentScript].Cells[columnIndexofCurrentScript].Value = Properties.Resources.Stop;

                for( int i = 0; i < btScriptDataGridView.RowCount; i++ )
                {
                    if (i != rowIndexofCurrentScript)
                    {
                        btScriptDataGridView.Rows[i].Cells[columnIndexofCurrentScript].Value = Properties.Resources.Disallow;
                    }
                }
            }
            else
            {
                for (int i = 0; i < btScriptDataGridView.RowCount; i++ )
                {
                    btScriptDataGridView.Rows[i].Cells[3].Value = Properties.Resources.Disallow;
                }
            }
        }

        public void NotifyObserver(ScriptFinishedInfo scriptFinishedInfo)
        {
            scriptRunning = false;
            // Every Start cell goes back to Run, and clearing both indices lets the next click
            // start a new script.
            for( int i = 0; i < btScriptDataGridView.RowCount; i++ )
            {
                btScriptDataGridView.Rows[i].Cells[3].Value = Properties.Resources.Run;
            }

            rowIndexofCurrentScript = -1;
            columnIndexofCurrentScript = -1;
        }
    }
}
