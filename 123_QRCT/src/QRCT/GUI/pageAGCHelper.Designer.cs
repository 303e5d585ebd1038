namespace QRCT.GUI
{
    partial class pageAGCHelper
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
            this.cboModeAGC = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtAGCPower = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtAGCValue = new System.Windows.Forms.TextBox();
            this.txtPowerOut = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAGCIn = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cboModeAGC
            // 
            this.cboModeAGC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModeAGC.Location = new System.Drawing.Point(8, 24);
            this.cboModeAGC.Name = "cboModeAGC";
            this.cboModeAGC.Size = new System.Drawing.Size(100, 24);
            this.cboModeAGC.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "RF Mode";
            // 
            // txtAGCPower
            // 
            this.txtAGCPower.Location = new System.Drawing.Point(8, 72);
            this.txtAGCPower.Name = "txtAGCPower";
            this.txtAGCPower.TabIndex = 3;
            this.txtAGCPower.Text = "";
            // 
            // label5
            // 
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label5.Location = new System.Drawing.Point(112, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 16);
            this.label5.TabIndex = 4;
            this.label5.Text = "Rx AGC";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(16, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Power(dBm)";
            // 
            // txtAGCValue
            // 
            this.txtAGCValue.Location = new System.Drawing.Point(112, 72);
            this.txtAGCValue.Name = "txtAGCValue";
            this.txtAGCValue.ReadOnly = true;
            this.txtAGCValue.TabIndex = 5;
            this.txtAGCValue.Text = "";            
            // 
            // txtPowerOut
            // 
            this.txtPowerOut.Location = new System.Drawing.Point(112, 120);
            this.txtPowerOut.Name = "txtPowerOut";
            this.txtPowerOut.ReadOnly = true;
            this.txtPowerOut.TabIndex = 9;
            this.txtPowerOut.Text = "";
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(16, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "Rx AGC";
            // 
            // txtAGCIn
            // 
            this.txtAGCIn.Location = new System.Drawing.Point(8, 120);
            this.txtAGCIn.Name = "txtAGCIn";
            this.txtAGCIn.TabIndex = 7;
            this.txtAGCIn.Text = "";
            // 
            // label4
            // 
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(112, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 16);
            this.label4.TabIndex = 8;
            this.label4.Text = "Power(dBm)";
            // 
            // pageAGCHelper
            // 
            this.Controls.Add(this.txtPowerOut);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtAGCIn);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtAGCValue);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtAGCPower);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboModeAGC);
            this.Name = "pageAGCHelper";
            this.Size = new System.Drawing.Size(224, 152);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
