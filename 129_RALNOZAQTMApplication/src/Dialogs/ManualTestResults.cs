/*
 * Shows manual tests taken from a tree view in a grid and keeps the name box bound to the selected
 * row. The tree is read in the constructor, the grid is bound in Load, and each selection change
 * rebinds the name box to the chosen row's Index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Infragistics;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;

using WIN32;
using RALNOZA.QTMApplication.Kernel;
using Infragistics.Win.Layout;

namespace RALNOZA.QTMApplication.Dialogs
{
    public partial class ManualTestResults : Form
    {
        // Private Members
        private List<TestCaseTest> _selectedManualTests = new List<TestCaseTest>();
        /// <summary>
        /// Empty placeholder so the Load binding has an object to read before any row is selected.
        /// </summary>
        private TestCaseTest selectedTest = new TestCaseTest();

        // Constructors
        public ManualTestResults()
        {
            InitializeComponent();

        }
        public ManualTestResults(TTDUltraTreeView tree)
        {
            InitializeComponent();
            // The list goes by ref, so the call may replace it; that is safe because nothing is
            // bound until Load.
            tree.RootNode.GetSelectedManualTests(ref _selectedManualTests);
        }

        private void ManualTestResults_Load(object sender, EventArgs e)
        {
            this.bindingSource1.DataSource = this._selectedManualTests;
            this.ultraGridManualTests.DataSource = this.bindingSource1;

            this.txtTestCaseName.DataBindings.Add(new Binding("Text", this.selectedTest, "Index", true, DataSourceUpdateMode.OnPropertyChanged));
            
        }

        private void ultraGridManualTests_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            // Stops when the selection is cleared, so Rows[0] is never read on an empty
            // collection.
            if (ultraGridManualTests.Selected.Rows.Count == 0) { return; }
            var gridRow = this.ultraGridManualTests.Selected.Rows[0];
            this.selectedTest = (TestCaseTest)gridRow.ListObject;
            // Binding "Text" twice on one control throws, so the old binding must go first.
            this.txtTestCaseName.DataBindings.Clear();
            this.txtTestCaseName.DataBindings.Add(new Binding("Text", this.selectedTest, "Index", true, DataSourceUpdateMode.OnPropertyChanged));
        }



    }
}
