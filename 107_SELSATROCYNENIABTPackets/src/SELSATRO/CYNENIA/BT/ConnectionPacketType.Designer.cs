namespace SELSATRO.CYNENIA.BT
{
    partial class ConnectionPacketType
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.threeDH5CheckBox = new System.Windows.Forms.CheckBox();
            this.threeDH3CheckBox = new System.Windows.Forms.CheckBox();
            this.threeDH1CheckBox = new System.Windows.Forms.CheckBox();
            this.dh5CheckBox = new System.Windows.Forms.CheckBox();
            this.dh3CheckBox = new System.Windows.Forms.CheckBox();
            this.dh1CheckBox = new System.Windows.Forms.CheckBox();
            this.twoDH5CheckBox = new System.Windows.Forms.CheckBox();
            this.twoDH3CheckBox = new System.Windows.Forms.CheckBox();
            this.twoDH1CheckBox = new System.Windows.Forms.CheckBox();
            this.dm5CheckBox = new System.Windows.Forms.CheckBox();
            this.dm3CheckBox = new System.Windows.Forms.CheckBox();
            this.dm1CheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.hv3CheckBox = new System.Windows.Forms.CheckBox();
            this.hv2CheckBox = new System.Windows.Forms.CheckBox();
            this.hv1CheckBox = new System.Windows.Forms.CheckBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.threeDH5CheckBox);
            this.groupBox1.Controls.Add(this.threeDH3CheckBox);
            this.groupBox1.Controls.Add(this.threeDH1CheckBox);
            this.groupBox1.Controls.Add(this.dh5CheckBox);
            this.groupBox1.Controls.Add(this.dh3CheckBox);
            this.groupBox1.Controls.Add(this.dh1CheckBox);
            this.groupBox1.Controls.Add(this.twoDH5CheckBox);
            this.groupBox1.Controls.Add(this.twoDH3CheckBox);
            this.groupBox1.Controls.Add(this.twoDH1CheckBox);
            this.groupBox1.Controls.Add(this.dm5CheckBox);
            this.groupBox1.Controls.Add(this.dm3CheckBox);
            this.groupBox1.Controls.Add(this.dm1CheckBox);
            this.groupBox1.Location = new System.Drawing.Point(13, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(259, 101);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ACL Packet Type";
            // 
            // threeDH5CheckBox
            // 
            this.threeDH5CheckBox.AutoSize = true;
            this.threeDH5CheckBox.Location = new System.Drawing.Point(179, 66);
            this.threeDH5CheckBox.Name = "threeDH5CheckBox";
            this.threeDH5CheckBox.Size = new System.Drawing.Size(57, 17);
            this.threeDH5CheckBox.TabIndex = 0;
            this.threeDH5CheckBox.Text = "3-DH5";
            this.threeDH5CheckBox.UseVisualStyleBackColor = true;
            // 
            // threeDH3CheckBox
            // 
            this.threeDH3CheckBox.AutoSize = true;
            this.threeDH3CheckBox.Location = new System.Drawing.Point(179, 43);
            this.threeDH3CheckBox.Name = "threeDH3CheckBox";
            this.threeDH3CheckBox.Size = new System.Drawing.Size(57, 17);
            this.threeDH3CheckBox.TabIndex = 0;
            this.threeDH3CheckBox.Text = "3-DH3";
            this.threeDH3CheckBox.UseVisualStyleBackColor = true;
            // 
            // threeDH1CheckBox
            // 
            this.threeDH1CheckBox.AutoSize = true;
            this.threeDH1CheckBox.Location = new System.Drawing.Point(179, 20);
            this.threeDH1CheckBox.Name = "threeDH1CheckBox";
            this.threeDH1CheckBox.Size = new System.Drawing.Size(57, 17);
            this.threeDH1CheckBox.TabIndex = 0;
            this.threeDH1CheckBox.Text = "3-DH1";
            this.threeDH1CheckBox.UseVisualStyleBackColor = true;
            // 
            // dh5CheckBox
            // 
            this.dh5CheckBox.AutoSize = true;
            this.dh5CheckBox.Location = new System.Drawing.Point(62, 66);
            this.dh5CheckBox.Name = "dh5CheckBox";
            this.dh5CheckBox.Size = new System.Drawing.Size(48, 17);
            this.dh5CheckBox.TabIndex = 0;
            this.dh5CheckBox.Text = "DH5";
            this.dh5CheckBox.UseVisualStyleBackColor = true;
            // 
            // dh3CheckBox
            // 
            this.dh3CheckBox.AutoSize = true;
            this.dh3CheckBox.Location = new System.Drawing.Point(62, 43);
            this.dh3CheckBox.Name = "dh3CheckBox";
            this.dh3CheckBox.Size = new System.Drawing.Size(48, 17);
            this.dh3CheckBox.TabIndex = 0;
            this.dh3CheckBox.Text = "DH3";
            this.dh3CheckBox.UseVisualStyleBackColor = true;
            // 
            // dh1CheckBox
            // 
            this.dh1CheckBox.AutoSize = true;
            this.dh1CheckBox.Location = new System.Drawing.Point(62, 20);
            this.dh1CheckBox.Name = "dh1CheckBox";
            this.dh1CheckBox.Size = new System.Drawing.Size(48, 17);
            this.dh1CheckBox.TabIndex = 0;
            this.dh1CheckBox.Text = "DH1";
            this.dh1CheckBox.UseVisualStyleBackColor = true;
            // 
            // twoDH5CheckBox
            // 
            this.twoDH5CheckBox.AutoSize = true;
            this.twoDH5CheckBox.Location = new System.Drawing.Point(116, 66);
            this.twoDH5CheckBox.Name = "twoDH5CheckBox";
            this.twoDH5CheckBox.Size = new System.Drawing.Size(57, 17);
            this.twoDH5CheckBox.TabIndex = 0;
            this.twoDH5CheckBox.Text = "2-DH5";
            this.twoDH5CheckBox.UseVisualStyleBackColor = true;
            // 
            // twoDH3CheckBox
            // 
            this.twoDH3CheckBox.AutoSize = true;
            this.twoDH3CheckBox.Location = new System.Drawing.Point(116, 43);
            this.twoDH3CheckBox.Name = "twoDH3CheckBox";
            this.twoDH3CheckBox.Size = new System.Drawing.Size(57, 17);
            this.twoDH3CheckBox.TabIndex = 0;
            this.twoDH3CheckBox.Text = "2-DH3";
            this.twoDH3CheckBox.UseVisualStyleBackColor = true;
            // 
            // twoDH1CheckBox
            // 
            this.twoDH1CheckBox.AutoSize = true;
            this.twoDH1CheckBox.Location = new System.Drawing.Point(116, 20);
            this.twoDH1CheckBox.Name = "twoDH1CheckBox";
            this.twoDH1CheckBox.Size = new System.Drawing.Size(57, 17);
            this.twoDH1CheckBox.TabIndex = 0;
            this.twoDH1CheckBox.Text = "2-DH1";
            this.twoDH1CheckBox.UseVisualStyleBackColor = true;
            // 
            // dm5CheckBox
            // 
            this.dm5CheckBox.AutoSize = true;
            this.dm5CheckBox.Location = new System.Drawing.Point(7, 66);
            this.dm5CheckBox.Name = "dm5CheckBox";
            this.dm5CheckBox.Size = new System.Drawing.Size(49, 17);
            this.dm5CheckBox.TabIndex = 0;
            this.dm5CheckBox.Text = "DM5";
            this.dm5CheckBox.UseVisualStyleBackColor = true;
            // 
            // dm3CheckBox
            // 
            this.dm3CheckBox.AutoSize = true;
            this.dm3CheckBox.Location = new System.Drawing.Point(7, 43);
            this.dm3CheckBox.Name = "dm3CheckBox";
            this.dm3CheckBox.Size = new System.Drawing.Size(49, 17);
            this.dm3CheckBox.TabIndex = 0;
            this.dm3CheckBox.Text = "DM3";
            this.dm3CheckBox.UseVisualStyleBackColor = true;
            // 
            // dm1CheckBox
            // 
            this.dm1CheckBox.AutoSize = true;
            this.dm1CheckBox.Location = new System.Drawing.Point(7, 20);
            this.dm1CheckBox.Name = "dm1CheckBox";
            this.dm1CheckBox.Size = new System.Drawing.Size(49, 17);
            this.dm1CheckBox.TabIndex = 0;
            this.dm1CheckBox.Text = "DM1";
            this.dm1CheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.hv3CheckBox);
            this.groupBox2.Controls.Add(this.hv2CheckBox);
            this.groupBox2.Controls.Add(this.hv1CheckBox);
            this.groupBox2.Location = new System.Drawing.Point(13, 120);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(259, 50);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "SCO Packet Type";
            // 
            // hv3CheckBox
            // 
            this.hv3CheckBox.AutoSize = true;
            this.hv3CheckBox.Enabled = false;
            this.hv3CheckBox.Location = new System.Drawing.Point(206, 20);
            this.hv3CheckBox.Name = "hv3CheckBox";
            this.hv3CheckBox.Size = new System.Drawing.Size(47, 17);
            this.hv3CheckBox.TabIndex = 0;
            this.hv3CheckBox.Text = "HV3";
            this.hv3CheckBox.UseVisualStyleBackColor = true;
            // 
            // hv2CheckBox
            // 
            this.hv2CheckBox.AutoSize = true;
            this.hv2CheckBox.Enabled = false;
            this.hv2CheckBox.Location = new System.Drawing.Point(106, 20);
            this.hv2CheckBox.Name = "hv2CheckBox";
            this.hv2CheckBox.Size = new System.Drawing.Size(47, 17);
            this.hv2CheckBox.TabIndex = 0;
            this.hv2CheckBox.Text = "HV2";
            this.hv2CheckBox.UseVisualStyleBackColor = true;
            // 
            // hv1CheckBox
            // 
            this.hv1CheckBox.AutoSize = true;
            this.hv1CheckBox.Enabled = false;
            this.hv1CheckBox.Location = new System.Drawing.Point(7, 20);
            this.hv1CheckBox.Name = "hv1CheckBox";
            this.hv1CheckBox.Size = new System.Drawing.Size(47, 17);
            this.hv1CheckBox.TabIndex = 0;
            this.hv1CheckBox.Text = "HV1";
            this.hv1CheckBox.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(169, 176);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 11;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(40, 176);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 10;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // ConnectionPacketType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 212);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "ConnectionPacketType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connection Packet Type";
            this.Load += new System.EventHandler(this.ConnectionPacketType_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox threeDH5CheckBox;
        private System.Windows.Forms.CheckBox threeDH3CheckBox;
        private System.Windows.Forms.CheckBox threeDH1CheckBox;
        private System.Windows.Forms.CheckBox dh5CheckBox;
        private System.Windows.Forms.CheckBox dh3CheckBox;
        private System.Windows.Forms.CheckBox dh1CheckBox;
        private System.Windows.Forms.CheckBox twoDH5CheckBox;
        private System.Windows.Forms.CheckBox twoDH3CheckBox;
        private System.Windows.Forms.CheckBox twoDH1CheckBox;
        private System.Windows.Forms.CheckBox dm5CheckBox;
        private System.Windows.Forms.CheckBox dm3CheckBox;
        private System.Windows.Forms.CheckBox dm1CheckBox;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox hv3CheckBox;
        private System.Windows.Forms.CheckBox hv2CheckBox;
        private System.Windows.Forms.CheckBox hv1CheckBox;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
    }
}
