namespace QRCT.GUI
{
    partial class pageGSMPolarTxDetectorCal
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.label1 = new System.Windows.Forms.Label();
            this.txtVga = new System.Windows.Forms.TextBox();
            this.bnExecute = new System.Windows.Forms.Button();
            this.txtTolerance = new System.Windows.Forms.TextBox();
            this.txtDetValue = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chkStoreResult = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDetectorOutput = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(112, 82);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 7;
            this.label1.Text = "VGA";
            // 
            // txtVga
            // 
            this.txtVga.Location = new System.Drawing.Point(8, 80);
            this.txtVga.Name = "txtVga";
            this.txtVga.ReadOnly = true;
            this.txtVga.TabIndex = 3;
            this.txtVga.TabStop = false;
            this.txtVga.Text = "";
            // 
            // bnExecute
            // 
            this.bnExecute.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnExecute.Location = new System.Drawing.Point(8, 160);
            this.bnExecute.Name = "bnExecute";
            this.bnExecute.Size = new System.Drawing.Size(110, 20);
            this.bnExecute.TabIndex = 6;
            this.bnExecute.Text = "Execute Cal";
            // 
            // txtTolerance
            // 
            this.txtTolerance.Location = new System.Drawing.Point(8, 32);
            this.txtTolerance.Name = "txtTolerance";
            this.txtTolerance.TabIndex = 1;
            this.txtTolerance.Text = "";
            // 
            // txtDetValue
            // 
            this.txtDetValue.Location = new System.Drawing.Point(8, 8);
            this.txtDetValue.Name = "txtDetValue";
            this.txtDetValue.TabIndex = 0;
            this.txtDetValue.Text = "";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(112, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 16);
            this.label2.TabIndex = 9;
            this.label2.Text = "Detector Value";
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(112, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 16);
            this.label3.TabIndex = 10;
            this.label3.Text = "Tolerance";
            // 
            // chkStoreResult
            // 
            this.chkStoreResult.Location = new System.Drawing.Point(8, 56);
            this.chkStoreResult.Name = "chkStoreResult";
            this.chkStoreResult.Size = new System.Drawing.Size(93, 20);
            this.chkStoreResult.TabIndex = 2;
            this.chkStoreResult.Text = "Store Result";
            // 
            // label4
            // 
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(112, 106);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 16);
            this.label4.TabIndex = 13;
            this.label4.Text = "Detector Output";
            // 
            // txtDetectorOutput
            // 
            this.txtDetectorOutput.Location = new System.Drawing.Point(8, 104);
            this.txtDetectorOutput.Name = "txtDetectorOutput";
            this.txtDetectorOutput.ReadOnly = true;
            this.txtDetectorOutput.TabIndex = 4;
            this.txtDetectorOutput.TabStop = false;
            this.txtDetectorOutput.Text = "";
            // 
            // label5
            // 
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label5.Location = new System.Drawing.Point(112, 130);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 16);
            this.label5.TabIndex = 15;
            this.label5.Text = "Status";
            // 
            // txtStatus
            // 
            this.txtStatus.Location = new System.Drawing.Point(8, 128);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.TabIndex = 5;
            this.txtStatus.TabStop = false;
            this.txtStatus.Text = "";
            // 
            // pageGSMPolarTxDetectorCal
            // 
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtDetectorOutput);
            this.Controls.Add(this.chkStoreResult);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDetValue);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtVga);
            this.Controls.Add(this.bnExecute);
            this.Controls.Add(this.txtTolerance);
            this.Name = "pageGSMPolarTxDetectorCal";
            this.Size = new System.Drawing.Size(192, 184);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
