using System.Windows.Forms;

namespace QRCT.GUI
{
    /// <summary>
    /// The dialog the Tx sweep page shows the HDET values of a sweep in: a grid titled by
    /// AddLogTitle, one row for each AddLogItems line ("Index,Value").
    /// </summary>
    public class hdetArrayDlg : Form
    {
        private readonly dataGridHandler logGrid = new dataGridHandler();

        public hdetArrayDlg()
        {
            Text = "HDET Array";
            logGrid.Dock = DockStyle.Fill;
            Controls.Add(logGrid);
        }

        public void AddLogTitle(string title)
        {
            logGrid.SetTitle(title);
        }

        public void AddLogItems(string items)
        {
            logGrid.DataLog(items);
        }
    }
}
