namespace SELSATRO.CYNENIA.ZigBee
{
    partial class SendRawBytesUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonSendRawBytes;
        private System.Windows.Forms.GroupBox groupBoxRawBytesWithID;
        private System.Windows.Forms.ComboBox comboBoxRawBytes;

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
            this.buttonSendRawBytes = new System.Windows.Forms.Button();
            this.groupBoxRawBytesWithID = new System.Windows.Forms.GroupBox();
            this.comboBoxRawBytes = new System.Windows.Forms.ComboBox();
            this.groupBoxRawBytesWithID.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSendRawBytes
            // 
            this.buttonSendRawBytes.Location = new System.Drawing.Point(6, 73);
            this.buttonSendRawBytes.Name = "buttonSendRawBytes";
            this.buttonSendRawBytes.Size = new System.Drawing.Size(393, 60);
            this.buttonSendRawBytes.TabIndex = 1;
            this.buttonSendRawBytes.Text = "Send";
            this.buttonSendRawBytes.UseVisualStyleBackColor = true;
            this.buttonSendRawBytes.Click += new System.EventHandler(this.buttonSendRawBytes_Click);
            // 
            // groupBoxRawBytesWithID
            // 
            this.groupBoxRawBytesWithID.Controls.Add(this.comboBoxRawBytes);
            this.groupBoxRawBytesWithID.Controls.Add(this.buttonSendRawBytes);
            this.groupBoxRawBytesWithID.Location = new System.Drawing.Point(14, 16);
            this.groupBoxRawBytesWithID.Name = "groupBoxRawBytesWithID";
            this.groupBoxRawBytesWithID.Size = new System.Drawing.Size(413, 141);
            this.groupBoxRawBytesWithID.TabIndex = 2;
            this.groupBoxRawBytesWithID.TabStop = false;
            this.groupBoxRawBytesWithID.Text = "Send Raw Bytes";
            // 
            // comboBoxRawBytes
            // 
            this.comboBoxRawBytes.FormattingEnabled = true;
            this.comboBoxRawBytes.Items.AddRange(new object[] {
            "10000000050000000126010000"});
            this.comboBoxRawBytes.Location = new System.Drawing.Point(7, 36);
            this.comboBoxRawBytes.Name = "comboBoxRawBytes";
            this.comboBoxRawBytes.Size = new System.Drawing.Size(393, 21);
            this.comboBoxRawBytes.TabIndex = 4;
            this.comboBoxRawBytes.Text = "10000000050000000126010000";
            // 
            // SendRawBytesUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxRawBytesWithID);
            this.Name = "SendRawBytesUserControl";
            this.Size = new System.Drawing.Size(515, 356);
            this.groupBoxRawBytesWithID.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
