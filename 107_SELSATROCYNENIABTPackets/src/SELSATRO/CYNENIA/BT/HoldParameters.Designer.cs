namespace SELSATRO.CYNENIA.BT
{
    partial class HoldParameters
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.valueInSlotRadioButton = new System.Windows.Forms.RadioButton();
            this.valueInSecRadioButton = new System.Windows.Forms.RadioButton();
            this.minIntervalTextBox = new System.Windows.Forms.TextBox();
            this.maxIntervalTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.valueInSlotRadioButton);
            this.groupBox1.Controls.Add(this.valueInSecRadioButton);
            this.groupBox1.Controls.Add(this.minIntervalTextBox);
            this.groupBox1.Controls.Add(this.maxIntervalTextBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(259, 165);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Intervals";
            // 
            // valueInSlotRadioButton
            // 
            this.valueInSlotRadioButton.AutoSize = true;
            this.valueInSlotRadioButton.Checked = true;
            this.valueInSlotRadioButton.Location = new System.Drawing.Point(142, 125);
            this.valueInSlotRadioButton.Name = "valueInSlotRadioButton";
            this.valueInSlotRadioButton.Size = new System.Drawing.Size(89, 17);
            this.valueInSlotRadioButton.TabIndex = 6;
            this.valueInSlotRadioButton.TabStop = true;
            this.valueInSlotRadioButton.Text = "Value in Slots";
            this.valueInSlotRadioButton.UseVisualStyleBackColor = true;
            this.valueInSlotRadioButton.CheckedChanged += new System.EventHandler(this.valueInSlotRadioButton_CheckedChanged);
            // 
            // valueInSecRadioButton
            // 
            this.valueInSecRadioButton.AutoSize = true;
            this.valueInSecRadioButton.Location = new System.Drawing.Point(16, 125);
            this.valueInSecRadioButton.Name = "valueInSecRadioButton";
            this.valueInSecRadioButton.Size = new System.Drawing.Size(108, 17);
            this.valueInSecRadioButton.TabIndex = 4;
            this.valueInSecRadioButton.Text = "Value in Seconds";
            this.valueInSecRadioButton.UseVisualStyleBackColor = true;
            this.valueInSecRadioButton.CheckedChanged += new System.EventHandler(this.valueInSecRadioButton_CheckedChanged);
            // 
            // minIntervalTextBox
            // 
            this.minIntervalTextBox.Location = new System.Drawing.Point(133, 79);
            this.minIntervalTextBox.Name = "minIntervalTextBox";
            this.minIntervalTextBox.Size = new System.Drawing.Size(107, 20);
            this.minIntervalTextBox.TabIndex = 3;
            this.minIntervalTextBox.Text = "3E80";
            this.minIntervalTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // maxIntervalTextBox
            // 
            this.maxIntervalTextBox.Location = new System.Drawing.Point(133, 30);
            this.maxIntervalTextBox.Name = "maxIntervalTextBox";
            this.maxIntervalTextBox.Size = new System.Drawing.Size(107, 20);
            this.maxIntervalTextBox.TabIndex = 2;
            this.maxIntervalTextBox.Text = "3E80";
            this.maxIntervalTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 82);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(117, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Hold Mode Min Interval";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Hold Mode Max Interval";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(29, 207);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(169, 207);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // HoldParameters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.groupBox1);
            this.Name = "HoldParameters";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Hold Mode Parameters";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox minIntervalTextBox;
        private System.Windows.Forms.TextBox maxIntervalTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton valueInSecRadioButton;
        private System.Windows.Forms.RadioButton valueInSlotRadioButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
