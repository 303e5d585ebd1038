/*
 * Edits four test-case skip settings in a dialog. The caller passes the current values to the
 * constructor, the Load handler copies them into the check boxes and the day counter, and the OK
 * button copies the controls back into the public fields and closes the form. The caller reads the
 * public fields after the dialog closes. If the form is closed any other way, the fields keep the
 * values the constructor set.
 */
#region

using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace RALNOZA.QTMApplication.Dialogs
{
    public class TCSkipDetails : Form
    {
        /// <summary>
        /// These public fields are both input and output: they fill the controls on Load and are
        /// overwritten only when OK is clicked.
        /// </summary>
        public bool SkipTCOnOpenIR;
        public bool SkipTCOnOpenSetupIssues;
        public bool SkipTCOnOpenAutomationIssues;
        public int NumberOfDaysToLookUpIssues;

        private IContainer components;
        private Label tcSkipLbl;
        private CheckBox skipOnOpenIR;
        private CheckBox skipOnOpenAutomationIssues;
        private CheckBox skipOnSetupIssue;
        private Button buttonOK;
        private NumericUpDown numberOfDaysToLookUpIssues;
        private Label labelNumberOfDaysToLookUpIssues;

        /// <summary>
        /// Initialize must run first so the controls exist. The values are only stored here and
        /// reach the controls when Load fires.
        /// </summary>
        public TCSkipDetails(bool skipTCOnOpenIR, bool skipTCOnOpenSetupIssues, bool skipTCOnOpenAutomationIssues, int numberOfDaysToLookUpIssues)
        {
            Initialize();
            SkipTCOnOpenIR = skipTCOnOpenIR;
            SkipTCOnOpenSetupIssues = skipTCOnOpenSetupIssues;
            SkipTCOnOpenAutomationIssues = skipTCOnOpenAutomationIssues;
            NumberOfDaysToLookUpIssues = numberOfDaysToLookUpIssues;
        }

        /// <summary>
        /// Leaves every flag false and the day count at 0, so the dialog opens with nothing checked
        /// and a count of 0.
        /// </summary>
        public TCSkipDetails()
        {
            Initialize();
        }
        private void Initialize()
        {
            InitializeComponent();

            // Each control gets its own ToolTip, created after InitializeComponent so the target
            // controls already exist.
            var toolTip1 = new ToolTip();
            toolTip1.SetToolTip(skipOnOpenIR, "Selecting This Will Enable Skipping Test Cases If There are any IRs Open For a Given Test Case With Same Software Product as bieng executed for.");

            var toolTip2 = new ToolTip();
            toolTip2.SetToolTip(skipOnSetupIssue, "Selecting This Will Enable Skipping Test Cases If There are any Setup issues Open For a Given Test Case On The same Test Bed as bieng executed on.");

            var toolTip3 = new ToolTip();
            toolTip3.SetToolTip(skipOnOpenAutomationIssues, "Selecting This Will Enable Skipping Test Cases If There are any Automation Issues open For a Given Test Case against the same CST Core Version Bieng Executed against.");

            var toolTip4 = new ToolTip();
            toolTip4.SetToolTip(numberOfDaysToLookUpIssues, "This is the past number of days (Window) in which any open issues will be looked up against selected issue types.");

            
        }

        /// <summary>
        /// Check boxes start unchecked, so only true values need copying. The counter keeps its
        /// default 0 to 100 range, so a day count outside it makes setting Value throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void TCSkipDetails_Load(object sender, System.EventArgs e)
        {
            if (SkipTCOnOpenIR)
            {
                skipOnOpenIR.Checked = true;
            }

            if (SkipTCOnOpenSetupIssues)
            {
                skipOnSetupIssue.Checked = true;
            }

            if (SkipTCOnOpenAutomationIssues)
            {
                skipOnOpenAutomationIssues.Checked = true;
            }

            numberOfDaysToLookUpIssues.Value = NumberOfDaysToLookUpIssues;
        }

        private void skipOnOpenIR_CheckedChanged(object sender, System.EventArgs e)
        {
            
        }

        private void skipOnSetupIssue_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        private void skipOnOpenAutomationIssues_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            SkipTCOnOpenIR = skipOnOpenIR.Checked;
            SkipTCOnOpenSetupIssues = skipOnSetupIssue.Checked;
            SkipTCOnOpenAutomationIssues = skipOnOpenAutomationIssues.Checked;
            // The cast drops any fractional part of the decimal Value; within the 0 to 100 range
            // the result always fits in an int.
            NumberOfDaysToLookUpIssues = (int) numberOfDaysToLookUpIssues.Value;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();

            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            tcSkipLbl = new System.Windows.Forms.Label();
            skipOnOpenIR = new System.Windows.Forms.CheckBox();
            skipOnOpenAutomationIssues = new System.Windows.Forms.CheckBox();
            skipOnSetupIssue = new System.Windows.Forms.CheckBox();
            buttonOK = new System.Windows.Forms.Button();
            numberOfDaysToLookUpIssues = new System.Windows.Forms.NumericUpDown();
            labelNumberOfDaysToLookUpIssues = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(numberOfDaysToLookUpIssues)).BeginInit();
            SuspendLayout();
            tcSkipLbl.AutoSize = true;
            tcSkipLbl.Location = new System.Drawing.Point(10, 9);
            tcSkipLbl.Name = "tcSkipLbl";
            tcSkipLbl.Size = new System.Drawing.Size(365, 13);
            tcSkipLbl.TabIndex = 0;
            tcSkipLbl.Text = "Select Issue Types To Enable Skipping Test Cases, Based on Open Issues.";
            skipOnOpenIR.AutoSize = true;
            skipOnOpenIR.Location = new System.Drawing.Point(13, 34);
            skipOnOpenIR.Name = "skipOnOpenIR";
            skipOnOpenIR.Size = new System.Drawing.Size(224, 17);
            skipOnOpenIR.TabIndex = 1;
            skipOnOpenIR.Text = "Skip TC On Open IR ( Like : \"IR-XXXXX\")";
            skipOnOpenIR.UseVisualStyleBackColor = true;
            skipOnOpenIR.CheckedChanged += new System.EventHandler(skipOnOpenIR_CheckedChanged);
            skipOnOpenAutomationIssues.AutoSize = true;
            skipOnOpenAutomationIssues.Location = new System.Drawing.Point(12, 80);
            skipOnOpenAutomationIssues.Name = "skipOnOpenAutomationIssues";
            skipOnOpenAutomationIssues.Size = new System.Drawing.Size(354, 17);
            skipOnOpenAutomationIssues.TabIndex = 2;
            skipOnOpenAutomationIssues.Text = "Skip TC On Open Automation issue ( Like : \"CSTQSPRHLP-XXXXX\")";
            skipOnOpenAutomationIssues.UseVisualStyleBackColor = true;
            skipOnOpenAutomationIssues.CheckedChanged += new System.EventHandler(skipOnOpenAutomationIssues_CheckedChanged);
            skipOnSetupIssue.AutoSize = true;
            skipOnSetupIssue.Location = new System.Drawing.Point(13, 57);
            skipOnSetupIssue.Name = "skipOnSetupIssue";
            skipOnSetupIssue.Size = new System.Drawing.Size(315, 17);
            skipOnSetupIssue.TabIndex = 3;
            skipOnSetupIssue.Text = "Skip TC On Open Setup Issue ( Like : \"CSTSETUP-XXXXX\")";
            skipOnSetupIssue.UseVisualStyleBackColor = true;
            skipOnSetupIssue.CheckedChanged += new System.EventHandler(skipOnSetupIssue_CheckedChanged);
            buttonOK.Location = new System.Drawing.Point(153, 146);
            buttonOK.MaximumSize = new System.Drawing.Size(75, 23);
            buttonOK.MinimumSize = new System.Drawing.Size(75, 23);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(75, 23);
            buttonOK.TabIndex = 4;
            buttonOK.Text = "Ok";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new System.EventHandler(buttonOK_Click);
            numberOfDaysToLookUpIssues.Location = new System.Drawing.Point(13, 103);
            numberOfDaysToLookUpIssues.Name = "numberOfDaysToLookUpIssues";
            numberOfDaysToLookUpIssues.Size = new System.Drawing.Size(120, 20);
            numberOfDaysToLookUpIssues.TabIndex = 5;
            labelNumberOfDaysToLookUpIssues.AutoSize = true;
            labelNumberOfDaysToLookUpIssues.Location = new System.Drawing.Point(134, 105);
            labelNumberOfDaysToLookUpIssues.Name = "labelNumberOfDaysToLookUpIssues";
            labelNumberOfDaysToLookUpIssues.Size = new System.Drawing.Size(249, 13);
            labelNumberOfDaysToLookUpIssues.TabIndex = 6;
            labelNumberOfDaysToLookUpIssues.Text = "( Number Of Past Days To LookUp Issues Against )";
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(385, 176);
            Controls.Add(labelNumberOfDaysToLookUpIssues);
            Controls.Add(numberOfDaysToLookUpIssues);
            Controls.Add(buttonOK);
            Controls.Add(skipOnSetupIssue);
            Controls.Add(skipOnOpenAutomationIssues);
            Controls.Add(skipOnOpenIR);
            Controls.Add(tcSkipLbl);
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(401, 214);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(401, 214);
            Name = "TCSkipDetails";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "TC Skip Detail Configuration";
            Load += new System.EventHandler(TCSkipDetails_Load);
            ((System.ComponentModel.ISupportInitialize)(numberOfDaysToLookUpIssues)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
