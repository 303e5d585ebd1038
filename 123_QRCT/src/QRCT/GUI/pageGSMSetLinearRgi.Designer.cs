namespace QRCT.GUI
{
    partial class pageGSMSetLinearRgi
    {
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtRgiIndex;
        private System.Windows.Forms.Label labelSlotNum;
        private System.Windows.Forms.TextBox txtSlotNum;
        private System.Windows.Forms.Button bnSetLinearRgi;
        private System.Windows.Forms.ComboBox cboModType;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.bnSetLinearRgi = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRgiIndex = new System.Windows.Forms.TextBox();
            this.labelSlotNum = new System.Windows.Forms.Label();
            this.txtSlotNum = new System.Windows.Forms.TextBox();
            this.cboModType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(112, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "Mod Type";
            // 
            // bnSetLinearRgi
            // 
            this.bnSetLinearRgi.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetLinearRgi.Location = new System.Drawing.Point(8, 80);
            this.bnSetLinearRgi.Name = "bnSetLinearRgi";
            this.bnSetLinearRgi.Size = new System.Drawing.Size(112, 20);
            this.bnSetLinearRgi.TabIndex = 3;
            this.bnSetLinearRgi.Text = "Set Linear RGI";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(112, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "RGI Index";
            // 
            // txtRgiIndex
            // 
            this.txtRgiIndex.Location = new System.Drawing.Point(8, 32);
            this.txtRgiIndex.Name = "txtRgiIndex";
            this.txtRgiIndex.TabIndex = 1;
            this.txtRgiIndex.Text = "";
            // 
            // labelSlotNum
            // 
            this.labelSlotNum.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelSlotNum.Location = new System.Drawing.Point(112, 10);
            this.labelSlotNum.Name = "labelSlotNum";
            this.labelSlotNum.Size = new System.Drawing.Size(80, 16);
            this.labelSlotNum.TabIndex = 4;
            this.labelSlotNum.Text = "Slot Num";
            // 
            // txtSlotNum
            // 
            this.txtSlotNum.Location = new System.Drawing.Point(8, 8);
            this.txtSlotNum.Name = "txtSlotNum";
            this.txtSlotNum.TabIndex = 0;
            this.txtSlotNum.Text = "";
            // 
            // cboModType
            // 
            this.cboModType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModType.Location = new System.Drawing.Point(8, 56);
            this.cboModType.Name = "cboModType";
            this.cboModType.Size = new System.Drawing.Size(100, 21);
            this.cboModType.TabIndex = 2;
            // 
            // pageGSMSetLinearRgi
            // 
            this.Controls.Add(this.cboModType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.bnSetLinearRgi);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtRgiIndex);
            this.Controls.Add(this.labelSlotNum);
            this.Controls.Add(this.txtSlotNum);
            this.Name = "pageGSMSetLinearRgi";
            this.Size = new System.Drawing.Size(200, 104);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
