using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
    /// <summary>
    /// Summary description for pageCommonMainControls.
    /// </summary>
    public partial class pageCommonMainControls : genericTestApi
    {
        public pageCommonMainControls()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // AddAction must come after InitializeComponent, because the tune-code child page it
            // calls is created there.
            AddAction();
            testApiTitle = "Main Controls";
        }
        public void AddAction()
        {
            this.pageTunerTuneCodeOverride1.AddActions();
        }
        private void pageCommonMainControls_Load(object sender, EventArgs e)
        {

        }

    }
}
