namespace RALNOZA.QTMApplication.Dialogs
{
    partial class ManualTestResults
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint1 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint2 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint3 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint4 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint5 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint6 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint7 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint8 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint9 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint10 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint11 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint12 = new Infragistics.Win.Layout.GridBagConstraint();
            this.ultraGridBagLayoutManager1 = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
            this.txtTestCaseName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraGridBagLayoutPanel1 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.ultraGridManualTests = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.lblNotes = new Infragistics.Win.Misc.UltraLabel();
            this.txtNotes = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblErrorMessage = new Infragistics.Win.Misc.UltraLabel();
            this.txtErrorMessage = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraCombo1 = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.lblStatus = new Infragistics.Win.Misc.UltraLabel();
            this.lblTestCaseType = new Infragistics.Win.Misc.UltraLabel();
            this.lblTestCaseName = new Infragistics.Win.Misc.UltraLabel();
            this.txtTestCaseType = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraControlContainerEditor1 = new Infragistics.Win.UltraWinEditors.UltraControlContainerEditor(this.components);
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTestCaseName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel1)).BeginInit();
            this.ultraGridBagLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridManualTests)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtErrorMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCombo1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTestCaseType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraControlContainerEditor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGridBagLayoutManager1
            // 
            this.ultraGridBagLayoutManager1.ContainerControl = this;
            // 
            // txtTestCaseName
            // 
            gridBagConstraint1.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint1.OriginX = 1;
            gridBagConstraint1.OriginY = 1;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.txtTestCaseName, gridBagConstraint1);
            this.txtTestCaseName.Location = new System.Drawing.Point(71, 211);
            this.txtTestCaseName.Name = "txtTestCaseName";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.txtTestCaseName, new System.Drawing.Size(191, 21));
            this.txtTestCaseName.Size = new System.Drawing.Size(241, 21);
            this.txtTestCaseName.TabIndex = 0;
            // 
            // ultraGridBagLayoutPanel1
            // 
            this.ultraGridBagLayoutPanel1.Controls.Add(this.ultraGridManualTests);
            this.ultraGridBagLayoutPanel1.Controls.Add(this.btnOK);
            this.ultraGridBagLayoutPanel1.Controls.Add(this.lblNotes);
            this.ultraGridBagLayoutPanel1.Controls.Add(this.txtNotes);
            this.ultraGridBagLayoutPanel1.Controls.Add(this.lblErrorMessage);
            this.ultraGridBagLayoutPanel1.Controls.Add(this.txtErrorMessage);
            this.ultraGridBagLayoutPanel1.Controls.Add(this.ultraCombo1);
            this.ultraGridBagLayoutPanel1.Controls.Add(this.lblStatus);
            this.ultraGridBagLayoutPanel1.Controls.Add(this.lblTestCaseType);
            this.ultraGridBagLayoutPanel1.Controls.Add(this.lblTestCaseName);
            this.ultraGridBagLayoutPanel1.Controls.Add(this.txtTestCaseType);
            this.ultraGridBagLayoutPanel1.Controls.Add(this.txtTestCaseName);
            this.ultraGridBagLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanel1.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanel1.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.ultraGridBagLayoutPanel1.Name = "ultraGridBagLayoutPanel1";
            this.ultraGridBagLayoutPanel1.Size = new System.Drawing.Size(623, 439);
            this.ultraGridBagLayoutPanel1.TabIndex = 1;
            // 
            // ultraGridManualTests
            // 
            gridBagConstraint2.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint2.OriginX = 0;
            gridBagConstraint2.OriginY = 0;
            gridBagConstraint2.SpanX = 4;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.ultraGridManualTests, gridBagConstraint2);
            this.ultraGridManualTests.Location = new System.Drawing.Point(0, 0);
            this.ultraGridManualTests.Name = "ultraGridManualTests";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.ultraGridManualTests, new System.Drawing.Size(623, 187));
            this.ultraGridManualTests.Size = new System.Drawing.Size(623, 211);
            this.ultraGridManualTests.TabIndex = 10;
            this.ultraGridManualTests.Text = "Test Case Results";
            this.ultraGridManualTests.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGridManualTests_AfterSelectChange);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            gridBagConstraint3.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint3.OriginX = 3;
            gridBagConstraint3.OriginY = 9;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.btnOK, gridBagConstraint3);
            this.btnOK.Location = new System.Drawing.Point(383, 412);
            this.btnOK.Name = "btnOK";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.btnOK, new System.Drawing.Size(191, 23));
            this.btnOK.Size = new System.Drawing.Size(240, 27);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            // 
            // lblNotes
            // 
            gridBagConstraint4.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint4.OriginX = 0;
            gridBagConstraint4.OriginY = 8;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.lblNotes, gridBagConstraint4);
            this.lblNotes.Location = new System.Drawing.Point(0, 348);
            this.lblNotes.Name = "lblNotes";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.lblNotes, new System.Drawing.Size(80, 23));
            this.lblNotes.Size = new System.Drawing.Size(71, 64);
            this.lblNotes.TabIndex = 8;
            this.lblNotes.Text = "Notes:";
            // 
            // txtNotes
            // 
            gridBagConstraint5.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint5.OriginX = 1;
            gridBagConstraint5.OriginY = 4;
            gridBagConstraint5.SpanY = 5;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.txtNotes, gridBagConstraint5);
            this.txtNotes.Location = new System.Drawing.Point(71, 348);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.txtNotes, new System.Drawing.Size(272, 57));
            this.txtNotes.Size = new System.Drawing.Size(241, 64);
            this.txtNotes.TabIndex = 7;
            // 
            // lblErrorMessage
            // 
            gridBagConstraint6.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint6.OriginX = 2;
            gridBagConstraint6.OriginY = 1;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.lblErrorMessage, gridBagConstraint6);
            this.lblErrorMessage.Location = new System.Drawing.Point(312, 211);
            this.lblErrorMessage.Name = "lblErrorMessage";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.lblErrorMessage, new System.Drawing.Size(80, 23));
            this.lblErrorMessage.Size = new System.Drawing.Size(71, 26);
            this.lblErrorMessage.TabIndex = 6;
            this.lblErrorMessage.Text = "Error Message:";
            // 
            // txtErrorMessage
            // 
            gridBagConstraint7.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint7.OriginX = 3;
            gridBagConstraint7.OriginY = 1;
            gridBagConstraint7.SpanY = 2;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.txtErrorMessage, gridBagConstraint7);
            this.txtErrorMessage.Location = new System.Drawing.Point(383, 211);
            this.txtErrorMessage.Multiline = true;
            this.txtErrorMessage.Name = "txtErrorMessage";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.txtErrorMessage, new System.Drawing.Size(272, 74));
            this.txtErrorMessage.Size = new System.Drawing.Size(240, 84);
            this.txtErrorMessage.TabIndex = 2;
            // 
            // ultraCombo1
            // 
            gridBagConstraint8.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint8.OriginX = 1;
            gridBagConstraint8.OriginY = 3;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.ultraCombo1, gridBagConstraint8);
            this.ultraCombo1.LimitToList = true;
            this.ultraCombo1.Location = new System.Drawing.Point(71, 295);
            this.ultraCombo1.Name = "ultraCombo1";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.ultraCombo1, new System.Drawing.Size(191, 47));
            this.ultraCombo1.Size = new System.Drawing.Size(241, 22);
            this.ultraCombo1.TabIndex = 5;
            // 
            // lblStatus
            // 
            gridBagConstraint9.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint9.OriginX = 0;
            gridBagConstraint9.OriginY = 3;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.lblStatus, gridBagConstraint9);
            this.lblStatus.Location = new System.Drawing.Point(0, 295);
            this.lblStatus.Name = "lblStatus";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.lblStatus, new System.Drawing.Size(80, 47));
            this.lblStatus.Size = new System.Drawing.Size(71, 53);
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "Status:";
            // 
            // lblTestCaseType
            // 
            gridBagConstraint10.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint10.OriginX = 0;
            gridBagConstraint10.OriginY = 2;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.lblTestCaseType, gridBagConstraint10);
            this.lblTestCaseType.Location = new System.Drawing.Point(0, 237);
            this.lblTestCaseType.Name = "lblTestCaseType";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.lblTestCaseType, new System.Drawing.Size(80, 51));
            this.lblTestCaseType.Size = new System.Drawing.Size(71, 58);
            this.lblTestCaseType.TabIndex = 3;
            this.lblTestCaseType.Text = "Type:";
            // 
            // lblTestCaseName
            // 
            gridBagConstraint11.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint11.OriginX = 0;
            gridBagConstraint11.OriginY = 1;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.lblTestCaseName, gridBagConstraint11);
            this.lblTestCaseName.Location = new System.Drawing.Point(0, 211);
            this.lblTestCaseName.Name = "lblTestCaseName";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.lblTestCaseName, new System.Drawing.Size(80, 23));
            this.lblTestCaseName.Size = new System.Drawing.Size(71, 26);
            this.lblTestCaseName.TabIndex = 2;
            this.lblTestCaseName.Text = "Name:";
            // 
            // txtTestCaseType
            // 
            gridBagConstraint12.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint12.OriginX = 1;
            gridBagConstraint12.OriginY = 2;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.txtTestCaseType, gridBagConstraint12);
            this.txtTestCaseType.Location = new System.Drawing.Point(71, 237);
            this.txtTestCaseType.Name = "txtTestCaseType";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.txtTestCaseType, new System.Drawing.Size(191, 51));
            this.txtTestCaseType.Size = new System.Drawing.Size(241, 21);
            this.txtTestCaseType.TabIndex = 1;
            // 
            // ultraControlContainerEditor1
            // 
            this.ultraControlContainerEditor1.ContainingControl = this;
            this.ultraControlContainerEditor1.Name = "ultraControlContainerEditor1";
            // 
            // ManualTestResults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(623, 439);
            this.Controls.Add(this.ultraGridBagLayoutPanel1);
            this.Name = "ManualTestResults";
            this.Text = "ManualTestResults";
            this.Load += new System.EventHandler(this.ManualTestResults_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTestCaseName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel1)).EndInit();
            this.ultraGridBagLayoutPanel1.ResumeLayout(false);
            this.ultraGridBagLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridManualTests)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtErrorMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCombo1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTestCaseType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraControlContainerEditor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);

        }

        private Infragistics.Win.Misc.UltraGridBagLayoutManager ultraGridBagLayoutManager1;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanel1;
        private Infragistics.Win.Misc.UltraButton btnOK;
        private Infragistics.Win.Misc.UltraLabel lblNotes;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtNotes;
        private Infragistics.Win.Misc.UltraLabel lblErrorMessage;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtErrorMessage;
        private Infragistics.Win.UltraWinGrid.UltraCombo ultraCombo1;
        private Infragistics.Win.Misc.UltraLabel lblStatus;
        private Infragistics.Win.Misc.UltraLabel lblTestCaseType;
        private Infragistics.Win.Misc.UltraLabel lblTestCaseName;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtTestCaseType;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtTestCaseName;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridManualTests;
        private Infragistics.Win.UltraWinEditors.UltraControlContainerEditor ultraControlContainerEditor1;
        private System.Windows.Forms.BindingSource bindingSource1;
    }
}
