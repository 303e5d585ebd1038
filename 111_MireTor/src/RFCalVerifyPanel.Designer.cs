namespace MireTor
{
    partial class RFCalVerifyPanel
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
            this.components = new System.ComponentModel.Container();
            this.lb_cp_ip = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cb_cp_sad = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cb_cp_pad = new System.Windows.Forms.ComboBox();
            this.lb_cp = new System.Windows.Forms.Label();
            this.cb_ps = new System.Windows.Forms.CheckBox();
            this.cb_ps_pad = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cb_cp_name = new System.Windows.Forms.ComboBox();
            this.cb_cp_remote = new System.Windows.Forms.ComboBox();
            this.cb_ps_name = new System.Windows.Forms.ComboBox();
            this.cb_ps_remote = new System.Windows.Forms.ComboBox();
            this.pl_sad = new System.Windows.Forms.Panel();
            this.pl_ip = new System.Windows.Forms.Panel();
            this.tb_cp_ip = new System.Windows.Forms.CustomizedTextBox();
            this.pl_pad = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pl_ps = new System.Windows.Forms.Panel();
            this.pl_sad.SuspendLayout();
            this.pl_ip.SuspendLayout();
            this.pl_pad.SuspendLayout();
            this.pl_ps.SuspendLayout();
            this.SuspendLayout();
            // 
            // lb_cp_ip
            // 
            this.lb_cp_ip.AutoSize = true;
            this.lb_cp_ip.Location = new System.Drawing.Point(3, 2);
            this.lb_cp_ip.Name = "lb_cp_ip";
            this.lb_cp_ip.Size = new System.Drawing.Size(55, 13);
            this.lb_cp_ip.TabIndex = 19;
            this.lb_cp_ip.Text = "ip address";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(24, 13);
            this.label5.TabIndex = 17;
            this.label5.Text = "sad";
            // 
            // cb_cp_sad
            // 
            this.cb_cp_sad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_cp_sad.FormattingEnabled = true;
            this.cb_cp_sad.Location = new System.Drawing.Point(0, 18);
            this.cb_cp_sad.Name = "cb_cp_sad";
            this.cb_cp_sad.Size = new System.Drawing.Size(54, 21);
            this.cb_cp_sad.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(293, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "remote";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(2, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(25, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "pad";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(149, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "name";
            // 
            // cb_cp_pad
            // 
            this.cb_cp_pad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_cp_pad.FormattingEnabled = true;
            this.cb_cp_pad.Location = new System.Drawing.Point(1, 18);
            this.cb_cp_pad.Name = "cb_cp_pad";
            this.cb_cp_pad.Size = new System.Drawing.Size(51, 21);
            this.cb_cp_pad.TabIndex = 7;
            // 
            // lb_cp
            // 
            this.lb_cp.AutoSize = true;
            this.lb_cp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_cp.Location = new System.Drawing.Point(16, 79);
            this.lb_cp.Name = "lb_cp";
            this.lb_cp.Size = new System.Drawing.Size(110, 20);
            this.lb_cp.TabIndex = 10;
            this.lb_cp.Text = "Call Processor";
            // 
            // cb_ps
            // 
            this.cb_ps.AutoSize = true;
            this.cb_ps.Checked = true;
            this.cb_ps.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_ps.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ps.Location = new System.Drawing.Point(2, 37);
            this.cb_ps.Name = "cb_ps";
            this.cb_ps.Size = new System.Drawing.Size(124, 24);
            this.cb_ps.TabIndex = 1;
            this.cb_ps.Text = "Power Supply";
            this.toolTip1.SetToolTip(this.cb_ps, "Select only when programmable power supply connected ");
            this.cb_ps.UseVisualStyleBackColor = true;
            this.cb_ps.CheckedChanged += new System.EventHandler(this.cb_ps_CheckedChanged);
            // 
            // cb_ps_pad
            // 
            this.cb_ps_pad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ps_pad.FormattingEnabled = true;
            this.cb_ps_pad.Location = new System.Drawing.Point(231, 24);
            this.cb_ps_pad.Name = "cb_ps_pad";
            this.cb_ps_pad.Size = new System.Drawing.Size(51, 21);
            this.cb_ps_pad.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(2, 7);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(33, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "name";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(231, 7);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(25, 13);
            this.label8.TabIndex = 14;
            this.label8.Text = "pad";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(146, 8);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(39, 13);
            this.label9.TabIndex = 15;
            this.label9.Text = "remote";
            // 
            // cb_cp_name
            // 
            this.cb_cp_name.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_cp_name.FormattingEnabled = true;
            this.cb_cp_name.Location = new System.Drawing.Point(147, 79);
            this.cb_cp_name.Name = "cb_cp_name";
            this.cb_cp_name.Size = new System.Drawing.Size(125, 21);
            this.cb_cp_name.TabIndex = 5;
            this.cb_cp_name.SelectedIndexChanged += new System.EventHandler(this.UpdateUI);
            // 
            // cb_cp_remote
            // 
            this.cb_cp_remote.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_cp_remote.FormattingEnabled = true;
            this.cb_cp_remote.Location = new System.Drawing.Point(296, 79);
            this.cb_cp_remote.Name = "cb_cp_remote";
            this.cb_cp_remote.Size = new System.Drawing.Size(62, 21);
            this.cb_cp_remote.TabIndex = 6;
            this.cb_cp_remote.SelectedIndexChanged += new System.EventHandler(this.UpdateUI);
            // 
            // cb_ps_name
            // 
            this.cb_ps_name.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ps_name.FormattingEnabled = true;
            this.cb_ps_name.Location = new System.Drawing.Point(2, 24);
            this.cb_ps_name.Name = "cb_ps_name";
            this.cb_ps_name.Size = new System.Drawing.Size(124, 21);
            this.cb_ps_name.TabIndex = 2;
            // 
            // cb_ps_remote
            // 
            this.cb_ps_remote.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ps_remote.FormattingEnabled = true;
            this.cb_ps_remote.Location = new System.Drawing.Point(148, 24);
            this.cb_ps_remote.Name = "cb_ps_remote";
            this.cb_ps_remote.Size = new System.Drawing.Size(62, 21);
            this.cb_ps_remote.TabIndex = 3;
            // 
            // pl_sad
            // 
            this.pl_sad.Controls.Add(this.label5);
            this.pl_sad.Controls.Add(this.cb_cp_sad);
            this.pl_sad.Location = new System.Drawing.Point(452, 61);
            this.pl_sad.Name = "pl_sad";
            this.pl_sad.Size = new System.Drawing.Size(80, 48);
            this.pl_sad.TabIndex = 22;
            // 
            // pl_ip
            // 
            this.pl_ip.Controls.Add(this.tb_cp_ip);
            this.pl_ip.Controls.Add(this.lb_cp_ip);
            this.pl_ip.Location = new System.Drawing.Point(532, 62);
            this.pl_ip.Name = "pl_ip";
            this.pl_ip.Size = new System.Drawing.Size(128, 46);
            this.pl_ip.TabIndex = 23;
            // 
            // tb_cp_ip
            // 
            this.tb_cp_ip.Location = new System.Drawing.Point(3, 18);
            this.tb_cp_ip.Masked = System.Windows.Forms.Mask.IpAddress;
            this.tb_cp_ip.Name = "tb_cp_ip";
            this.tb_cp_ip.Size = new System.Drawing.Size(94, 20);
            this.tb_cp_ip.TabIndex = 9;
            // 
            // pl_pad
            // 
            this.pl_pad.Controls.Add(this.label4);
            this.pl_pad.Controls.Add(this.cb_cp_pad);
            this.pl_pad.Location = new System.Drawing.Point(378, 61);
            this.pl_pad.Name = "pl_pad";
            this.pl_pad.Size = new System.Drawing.Size(72, 47);
            this.pl_pad.TabIndex = 24;
            // 
            // pl_ps
            // 
            this.pl_ps.Controls.Add(this.label9);
            this.pl_ps.Controls.Add(this.label8);
            this.pl_ps.Controls.Add(this.label7);
            this.pl_ps.Controls.Add(this.cb_ps_pad);
            this.pl_ps.Controls.Add(this.cb_ps_remote);
            this.pl_ps.Controls.Add(this.cb_ps_name);
            this.pl_ps.Location = new System.Drawing.Point(147, 12);
            this.pl_ps.Name = "pl_ps";
            this.pl_ps.Size = new System.Drawing.Size(439, 49);
            this.pl_ps.TabIndex = 25;
            // 
            // RFCalVerifyPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pl_ps);
            this.Controls.Add(this.pl_pad);
            this.Controls.Add(this.pl_ip);
            this.Controls.Add(this.pl_sad);
            this.Controls.Add(this.cb_ps);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cb_cp_remote);
            this.Controls.Add(this.cb_cp_name);
            this.Controls.Add(this.lb_cp);
            this.Name = "RFCalVerifyPanel";
            this.Size = new System.Drawing.Size(664, 136);
            this.Load += new System.EventHandler(this.RFCalVerifyPanel_Load);
            this.pl_sad.ResumeLayout(false);
            this.pl_sad.PerformLayout();
            this.pl_ip.ResumeLayout(false);
            this.pl_ip.PerformLayout();
            this.pl_pad.ResumeLayout(false);
            this.pl_pad.PerformLayout();
            this.pl_ps.ResumeLayout(false);
            this.pl_ps.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label lb_cp_ip;
        public System.Windows.Forms.Label label5;
        public System.Windows.Forms.ComboBox cb_cp_sad;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.ComboBox cb_cp_pad;
        public System.Windows.Forms.ComboBox comboBox1;
        public System.Windows.Forms.Label lb_cp;
        public System.Windows.Forms.CheckBox cb_ps;
        public System.Windows.Forms.ComboBox cb_ps_pad;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.Label label8;
        public System.Windows.Forms.Label label9;
        public System.Windows.Forms.ComboBox cb_cp_name;
        public System.Windows.Forms.ComboBox cb_cp_remote;
        public System.Windows.Forms.ComboBox cb_ps_name;
        public System.Windows.Forms.ComboBox cb_ps_remote;
        private System.Windows.Forms.Panel pl_sad;
        private System.Windows.Forms.Panel pl_ip;
        private System.Windows.Forms.Panel pl_pad;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel pl_ps;
        public System.Windows.Forms.CustomizedTextBox tb_cp_ip;
    }
}
