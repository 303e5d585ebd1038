using System.Data;
using System.Windows.Forms;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Edits a data-table parameter's rows in a grid. OK keeps the edits; Cancel gives back the
    /// table as it came in.
    /// </summary>
    public class TTDDataTableParamEdit : InputDialog
    {
        private readonly DataGridView grid = new DataGridView { Height = 300 };
        private DataTable original;

        public TTDDataTableParamEdit() : base("Edit Table")
        {
            ClientSize = new System.Drawing.Size(600, 60);
            AddField(null, grid);
            AddButtons("OK");
        }

        public DataTable ParamDataTable
        {
            get { return DialogResult == DialogResult.OK ? (DataTable)grid.DataSource : original; }
            set
            {
                original = value;
                grid.DataSource = value == null ? null : value.Copy();
            }
        }
    }
}
