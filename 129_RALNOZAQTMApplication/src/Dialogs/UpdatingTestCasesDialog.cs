/*
 * A dialog that shows progress over a known number of test cases: the constructor taking a total
 * sets the bar's maximum and starts the background worker, and callers then report each step
 * through SetCurrent from any thread.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace RALNOZA.QTMApplication.Dialogs
{
    public partial class UpdatingTestCasesDialog : Form
    {
        private int _total,_current; private string _name;
        
        public UpdatingTestCasesDialog()
        {
            InitializeComponent();
        }

        public UpdatingTestCasesDialog(int total)
        {
            InitializeComponent();
            _total = total;
            updatingTestCasesProgressBar.Maximum = total;
            backgroundWorkerUpdatingTestCases.RunWorkerAsync();            
        }

        public void SetCurrent(int current, string name)
        {
           
            // Calls from a non-UI thread are queued onto the label's UI thread with BeginInvoke
            // and return at once, before the update is applied.
            if (updatingTestCasesLabel.InvokeRequired)
            {
                updatingTestCasesLabel.BeginInvoke((MethodInvoker)delegate { SetCurrent(current, name); });
                return;
            }            

            _current = current;
            _name = name;
            updatingTestCasesLabel.Text = _name;
            // ProgressBar.Value throws when set above Maximum, so only the label changes then;
            // with a total of 10, SetCurrent(12, "x") leaves the bar where it was.
            if (updatingTestCasesProgressBar.Maximum >= _current)
            {
                updatingTestCasesProgressBar.Value = _current;
            }
            Refresh();
        }

        private void backgroundWorkerUpdatingTestCases_DoWork(object sender, DoWorkEventArgs e)
        {

        }
    }
}
