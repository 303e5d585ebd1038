namespace MireTor
{
    partial class QSeqPanel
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbDomain = new System.Windows.Forms.TextBox();
            this.tbTester = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.dgResources = new System.Windows.Forms.DataGridView();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.dgDevices = new System.Windows.Forms.DataGridView();
            this.lbDeviceID = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgDeviceGroups = new System.Windows.Forms.DataGridView();
            this.lbDeviceGroupID = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dgDlls = new System.Windows.Forms.DataGridView();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tbXmlLog = new System.Windows.Forms.TextBox();
            this.tbSheetLog = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbSeqLog = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgResources)).BeginInit();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDevices)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDeviceGroups)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDlls)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbDomain);
            this.groupBox1.Controls.Add(this.tbTester);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(3, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(455, 40);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "StationConfig";
            // 
            // tbDomain
            // 
            this.tbDomain.Location = new System.Drawing.Point(310, 17);
            this.tbDomain.Name = "tbDomain";
            this.tbDomain.ReadOnly = true;
            this.tbDomain.Size = new System.Drawing.Size(123, 20);
            this.tbDomain.TabIndex = 2;
            this.tbDomain.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tbDomain_MouseDoubleClick);
            // 
            // tbTester
            // 
            this.tbTester.Location = new System.Drawing.Point(82, 16);
            this.tbTester.Name = "tbTester";
            this.tbTester.ReadOnly = true;
            this.tbTester.Size = new System.Drawing.Size(123, 20);
            this.tbTester.TabIndex = 1;
            this.tbTester.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tbTester_MouseDoubleClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(231, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Domain Name";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Tester Name";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox6);
            this.panel1.Controls.Add(this.groupBox5);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox7);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Location = new System.Drawing.Point(2, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(935, 482);
            this.panel1.TabIndex = 1;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.richTextBox1);
            this.groupBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox6.ForeColor = System.Drawing.Color.Blue;
            this.groupBox6.Location = new System.Drawing.Point(748, 278);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(171, 195);
            this.groupBox6.TabIndex = 18;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Instructions";
            // 
            // richTextBox1
            // 
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox1.ForeColor = System.Drawing.Color.Blue;
            this.richTextBox1.Location = new System.Drawing.Point(18, 35);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(150, 130);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "Edit:\n\tDouble Click\nDelete:\n\tRight Click";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.dgResources);
            this.groupBox5.Location = new System.Drawing.Point(464, 147);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(455, 116);
            this.groupBox5.TabIndex = 15;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Resources";
            // 
            // dgResources
            // 
            this.dgResources.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgResources.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgResources.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgResources.Location = new System.Drawing.Point(3, 16);
            this.dgResources.Name = "dgResources";
            this.dgResources.ReadOnly = true;
            this.dgResources.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgResources.Size = new System.Drawing.Size(449, 97);
            this.dgResources.TabIndex = 0;
            this.dgResources.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgResources_CellDoubleClick);
            this.dgResources.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgResources_CellMouseDown);
            this.dgResources.SelectionChanged += new System.EventHandler(this.dgResources_SelectionChanged);
            this.dgResources.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgResources_UserDeletingRow);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.dgDevices);
            this.groupBox7.Controls.Add(this.lbDeviceID);
            this.groupBox7.Location = new System.Drawing.Point(6, 278);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(736, 195);
            this.groupBox7.TabIndex = 16;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Device";
            // 
            // dgDevices
            // 
            this.dgDevices.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgDevices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDevices.Location = new System.Drawing.Point(3, 16);
            this.dgDevices.Name = "dgDevices";
            this.dgDevices.ReadOnly = true;
            this.dgDevices.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgDevices.Size = new System.Drawing.Size(730, 176);
            this.dgDevices.TabIndex = 0;
            this.dgDevices.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDevices_CellDoubleClick);
            this.dgDevices.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgDevices_CellMouseDown);
            this.dgDevices.SelectionChanged += new System.EventHandler(this.dgDevices_SelectionChanged);
            this.dgDevices.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgDevices_UserDeletingRow);
            // 
            // lbDeviceID
            // 
            this.lbDeviceID.AutoSize = true;
            this.lbDeviceID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDeviceID.ForeColor = System.Drawing.Color.Red;
            this.lbDeviceID.Location = new System.Drawing.Point(51, 0);
            this.lbDeviceID.Name = "lbDeviceID";
            this.lbDeviceID.Size = new System.Drawing.Size(0, 16);
            this.lbDeviceID.TabIndex = 17;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgDeviceGroups);
            this.groupBox2.Controls.Add(this.lbDeviceGroupID);
            this.groupBox2.Location = new System.Drawing.Point(3, 148);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(455, 116);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "DeviceGroup";
            // 
            // dgDeviceGroups
            // 
            this.dgDeviceGroups.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgDeviceGroups.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgDeviceGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDeviceGroups.Location = new System.Drawing.Point(3, 16);
            this.dgDeviceGroups.Name = "dgDeviceGroups";
            this.dgDeviceGroups.ReadOnly = true;
            this.dgDeviceGroups.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgDeviceGroups.Size = new System.Drawing.Size(449, 97);
            this.dgDeviceGroups.TabIndex = 13;
            this.dgDeviceGroups.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDeviceGroups_CellDoubleClick);
            this.dgDeviceGroups.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgDeviceGroups_CellMouseDown);
            this.dgDeviceGroups.SelectionChanged += new System.EventHandler(this.dgDeviceGroups_SelectionChanged);
            this.dgDeviceGroups.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgDeviceGroups_UserDeletingRow);
            // 
            // lbDeviceGroupID
            // 
            this.lbDeviceGroupID.AutoSize = true;
            this.lbDeviceGroupID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDeviceGroupID.ForeColor = System.Drawing.Color.Red;
            this.lbDeviceGroupID.Location = new System.Drawing.Point(80, 0);
            this.lbDeviceGroupID.Name = "lbDeviceGroupID";
            this.lbDeviceGroupID.Size = new System.Drawing.Size(0, 16);
            this.lbDeviceGroupID.TabIndex = 17;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dgDlls);
            this.groupBox3.Location = new System.Drawing.Point(464, 1);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(455, 135);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Libraries";
            // 
            // dgDlls
            // 
            this.dgDlls.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgDlls.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgDlls.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgDlls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDlls.Location = new System.Drawing.Point(3, 16);
            this.dgDlls.Name = "dgDlls";
            this.dgDlls.ReadOnly = true;
            this.dgDlls.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgDlls.Size = new System.Drawing.Size(449, 116);
            this.dgDlls.TabIndex = 8;
            this.dgDlls.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDlls_CellDoubleClick);
            this.dgDlls.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgDlls_CellMouseDown);
            this.dgDlls.SelectionChanged += new System.EventHandler(this.dgDlls_SelectionChanged);
            this.dgDlls.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgDlls_UserDeletingRow);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.tbXmlLog);
            this.groupBox4.Controls.Add(this.tbSheetLog);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.tbSeqLog);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Location = new System.Drawing.Point(3, 50);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(455, 86);
            this.groupBox4.TabIndex = 9;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Logs";
            // 
            // tbXmlLog
            // 
            this.tbXmlLog.Location = new System.Drawing.Point(106, 61);
            this.tbXmlLog.Name = "tbXmlLog";
            this.tbXmlLog.ReadOnly = true;
            this.tbXmlLog.Size = new System.Drawing.Size(327, 20);
            this.tbXmlLog.TabIndex = 3;
            this.tbXmlLog.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tbXmlLog_MouseDoubleClick);
            // 
            // tbSheetLog
            // 
            this.tbSheetLog.Location = new System.Drawing.Point(106, 38);
            this.tbSheetLog.Name = "tbSheetLog";
            this.tbSheetLog.ReadOnly = true;
            this.tbSheetLog.Size = new System.Drawing.Size(327, 20);
            this.tbSheetLog.TabIndex = 3;
            this.tbSheetLog.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tbSheetLog_MouseDoubleClick);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 64);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Xml Log";
            // 
            // tbSeqLog
            // 
            this.tbSeqLog.Location = new System.Drawing.Point(106, 14);
            this.tbSeqLog.Name = "tbSeqLog";
            this.tbSeqLog.ReadOnly = true;
            this.tbSeqLog.Size = new System.Drawing.Size(327, 20);
            this.tbSeqLog.TabIndex = 3;
            this.tbSeqLog.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tbSeqLog_MouseDoubleClick);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Sheet Log";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Sequence Log";
            // 
            // QSeqPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "QSeqPanel";
            this.Size = new System.Drawing.Size(937, 485);
            this.Load += new System.EventHandler(this.QSeqPanel_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgResources)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDevices)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDeviceGroups)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDlls)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox tbDomain;
        private System.Windows.Forms.TextBox tbTester;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox tbSheetLog;
        private System.Windows.Forms.TextBox tbSeqLog;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.DataGridView dgResources;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dgDeviceGroups;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.DataGridView dgDevices;
        private System.Windows.Forms.TextBox tbXmlLog;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbDeviceID;
        private System.Windows.Forms.Label lbDeviceGroupID;
        private System.Windows.Forms.DataGridView dgDlls;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RichTextBox richTextBox1;
    }
}
