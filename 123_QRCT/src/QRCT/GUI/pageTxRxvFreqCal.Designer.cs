namespace QRCT.GUI
{
    partial class pageTxRxvFreqCal
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.bnEditFile = new System.Windows.Forms.Button();
            this.bnTxRxFileOpen = new System.Windows.Forms.Button();
            this.bnTxRxFreqCal = new System.Windows.Forms.Button();
            this.txtTxRxFileName = new System.Windows.Forms.TextBox();
            this.calLogRecord = new QRCT.GUI.logRecordHandler();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.bnEditFile);
            this.groupBox1.Controls.Add(this.bnTxRxFileOpen);
            this.groupBox1.Controls.Add(this.bnTxRxFreqCal);
            this.groupBox1.Controls.Add(this.txtTxRxFileName);
            this.groupBox1.Location = new System.Drawing.Point(8, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(504, 48);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // bnEditFile
            // 
            this.bnEditFile.Location = new System.Drawing.Point(256, 16);
            this.bnEditFile.Name = "bnEditFile";
            this.bnEditFile.Size = new System.Drawing.Size(110, 20);
            this.bnEditFile.TabIndex = 2;
            this.bnEditFile.Text = "Edit File";
            this.bnEditFile.Click += new System.EventHandler(this.bnEditFile_Click);
            // 
            // bnTxRxFileOpen
            // 
            this.bnTxRxFileOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnTxRxFileOpen.Location = new System.Drawing.Point(216, 16);
            this.bnTxRxFileOpen.Name = "bnTxRxFileOpen";
            this.bnTxRxFileOpen.Size = new System.Drawing.Size(24, 23);
            this.bnTxRxFileOpen.TabIndex = 1;
            this.bnTxRxFileOpen.Text = "...";
            // 
            // bnTxRxFreqCal
            // 
            this.bnTxRxFreqCal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnTxRxFreqCal.Location = new System.Drawing.Point(376, 16);
            this.bnTxRxFreqCal.Name = "bnTxRxFreqCal";
            this.bnTxRxFreqCal.Size = new System.Drawing.Size(110, 20);
            this.bnTxRxFreqCal.TabIndex = 3;
            this.bnTxRxFreqCal.Text = "Tx Rx v. Freq Cal";
            // 
            // txtTxRxFileName
            // 
            this.txtTxRxFileName.Location = new System.Drawing.Point(8, 16);
            this.txtTxRxFileName.Name = "txtTxRxFileName";
            this.txtTxRxFileName.Size = new System.Drawing.Size(200, 22);
            this.txtTxRxFileName.TabIndex = 0;
            this.txtTxRxFileName.Text = "";
            // 
            // calLogRecord
            // 
            this.calLogRecord.AutoScroll = true;
            this.calLogRecord.Location = new System.Drawing.Point(8, 56);
            this.calLogRecord.Name = "calLogRecord";
            this.calLogRecord.Size = new System.Drawing.Size(592, 424);
            this.calLogRecord.TabIndex = 1;
            this.calLogRecord.Title = null;
            // 
            // pageTxRxvFreqCal
            // 
            this.Controls.Add(this.calLogRecord);
            this.Controls.Add(this.groupBox1);
            this.Name = "pageTxRxvFreqCal";
            this.Size = new System.Drawing.Size(616, 496);
            this.SizeChanged += new System.EventHandler(this.pageGSMAutoCal_SizeChanged);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private logRecordHandler calLogRecord;
        private System.Windows.Forms.Button bnTxRxFileOpen;
        private System.Windows.Forms.Button bnTxRxFreqCal;
        private System.Windows.Forms.TextBox txtTxRxFileName;
        private System.Windows.Forms.Button bnEditFile;


    }
}
