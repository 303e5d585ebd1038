namespace SELSATRO.CYNENIA.BT
{
    partial class ISOParametersUserControl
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.codecCfgTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.controllerDelayTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.codecIdTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dataPathIdTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dataPathDirectionTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.codecCfgTextBox);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.controllerDelayTextBox);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.codecIdTextBox);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.dataPathIdTextBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.dataPathDirectionTextBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(225, 150);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Setup ISO Data Path";
            //
            // codecCfgTextBox
            //
            this.codecCfgTextBox.Location = new System.Drawing.Point(114, 117);
            this.codecCfgTextBox.Name = "codecCfgTextBox";
            this.codecCfgTextBox.Size = new System.Drawing.Size(100, 20);
            this.codecCfgTextBox.TabIndex = 11;
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 124);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(62, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "Codec CFG";
            //
            // controllerDelayTextBox
            //
            this.controllerDelayTextBox.Location = new System.Drawing.Point(114, 91);
            this.controllerDelayTextBox.Name = "controllerDelayTextBox";
            this.controllerDelayTextBox.Size = new System.Drawing.Size(100, 20);
            this.controllerDelayTextBox.TabIndex = 7;
            this.controllerDelayTextBox.Text = "000000";
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 98);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Controller Delay";
            //
            // codecIdTextBox
            //
            this.codecIdTextBox.Location = new System.Drawing.Point(114, 65);
            this.codecIdTextBox.Name = "codecIdTextBox";
            this.codecIdTextBox.Size = new System.Drawing.Size(100, 20);
            this.codecIdTextBox.TabIndex = 5;
            this.codecIdTextBox.Text = "0000000000";
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Codec ID";
            //
            // dataPathIdTextBox
            //
            this.dataPathIdTextBox.Location = new System.Drawing.Point(114, 39);
            this.dataPathIdTextBox.Name = "dataPathIdTextBox";
            this.dataPathIdTextBox.Size = new System.Drawing.Size(100, 20);
            this.dataPathIdTextBox.TabIndex = 3;
            this.dataPathIdTextBox.Text = "00";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Data Path ID";
            //
            // dataPathDirectionTextBox
            //
            this.dataPathDirectionTextBox.Location = new System.Drawing.Point(114, 13);
            this.dataPathDirectionTextBox.Name = "dataPathDirectionTextBox";
            this.dataPathDirectionTextBox.Size = new System.Drawing.Size(100, 20);
            this.dataPathDirectionTextBox.TabIndex = 1;
            this.dataPathDirectionTextBox.Text = "00";
            this.dataPathDirectionTextBox.Visible = false;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Data Path Direction";
            this.label1.Visible = false;
            //
            // ISOParametersUserControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "ISOParametersUserControl";
            this.Size = new System.Drawing.Size(235, 159);
            this.Load += new System.EventHandler(this.ISOParametersUserControl_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox codecIdTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox dataPathIdTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox dataPathDirectionTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox codecCfgTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox controllerDelayTextBox;
        private System.Windows.Forms.Label label4;
    }
}
