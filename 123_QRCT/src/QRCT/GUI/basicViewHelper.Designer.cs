namespace QRCT.GUI
{
    partial class basicViewHelper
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
            this.txtRxFreq = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pageAGCHelper1 = new QRCT.GUI.pageAGCHelper();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pageBandHelper1 = new QRCT.GUI.pageBandHelper();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pageMFBandHelper1 = new QRCT.GUI.pageMFBandHelper();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pageTDSCDMABCConfig = new QRCT.GUI.pageBCConfigHelper();
            this.pageLTEBCConfig = new QRCT.GUI.pageBCConfigHelper();
            this.pageDivBCConfig = new QRCT.GUI.pageBCConfigHelper();
            this.pageBCConfigHelper1 = new QRCT.GUI.pageBCConfigHelper();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabRFBCConfig = new System.Windows.Forms.TabPage();
            this.tabRFDivBCConfig = new System.Windows.Forms.TabPage();
            this.tabRFLTEBCConfig = new System.Windows.Forms.TabPage();
            this.tabTDSCDMABCConfig = new System.Windows.Forms.TabPage();
            this.tabC2RFBCConfig = new System.Windows.Forms.TabPage();
            this.tabTDSCDMADivBCConfig = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.pageC2BCConfigHelper = new QRCT.GUI.pageBCConfigHelper();
            this.pageTDSCDMADivBCConfigHelper = new QRCT.GUI.pageBCConfigHelper();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabRFBCConfig.SuspendLayout();
            this.tabRFDivBCConfig.SuspendLayout();
            this.tabRFLTEBCConfig.SuspendLayout();
            this.tabTDSCDMABCConfig.SuspendLayout();
            this.tabC2RFBCConfig.SuspendLayout();
            this.tabTDSCDMADivBCConfig.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtRxFreq
            // 
            this.txtRxFreq.Location = new System.Drawing.Point(0, 0);
            this.txtRxFreq.Name = "txtRxFreq";
            this.txtRxFreq.Size = new System.Drawing.Size(100, 20);
            this.txtRxFreq.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pageAGCHelper1);
            this.groupBox3.Location = new System.Drawing.Point(256, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(240, 240);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Power -> AGC";
            // 
            // pageAGCHelper1
            // 
            this.pageAGCHelper1.AutoScroll = true;
            this.pageAGCHelper1.Location = new System.Drawing.Point(8, 24);
            this.pageAGCHelper1.Name = "pageAGCHelper1";
            this.pageAGCHelper1.Size = new System.Drawing.Size(216, 152);
            this.pageAGCHelper1.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pageBandHelper1);
            this.groupBox2.Location = new System.Drawing.Point(8, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(240, 128);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Channel -> Frequency";
            // 
            // pageBandHelper1
            // 
            this.pageBandHelper1.AutoScroll = true;
            this.pageBandHelper1.Location = new System.Drawing.Point(8, 16);
            this.pageBandHelper1.Name = "pageBandHelper1";
            this.pageBandHelper1.Size = new System.Drawing.Size(216, 104);
            this.pageBandHelper1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pageMFBandHelper1);
            this.groupBox1.Location = new System.Drawing.Point(8, 144);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(240, 176);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "MediaFlo Channel-> Frequency";
            // 
            // pageMFBandHelper1
            // 
            this.pageMFBandHelper1.AutoScroll = true;
            this.pageMFBandHelper1.Location = new System.Drawing.Point(8, 16);
            this.pageMFBandHelper1.Name = "pageMFBandHelper1";
            this.pageMFBandHelper1.Size = new System.Drawing.Size(224, 96);
            this.pageMFBandHelper1.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.textBox1);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Location = new System.Drawing.Point(256, 256);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(240, 64);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "GPS Frequency";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(16, 24);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(100, 20);
            this.textBox1.TabIndex = 6;
            this.textBox1.Text = "1575.42";
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(120, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "Frequency (MHz)";
            // 
            // pageTDSCDMABCConfig
            // 
            this.pageTDSCDMABCConfig.AutoScroll = true;
            this.pageTDSCDMABCConfig.Location = new System.Drawing.Point(39, 24);
            this.pageTDSCDMABCConfig.Name = "pageTDSCDMABCConfig";
            this.pageTDSCDMABCConfig.Size = new System.Drawing.Size(252, 361);
            this.pageTDSCDMABCConfig.TabIndex = 4;
            // 
            // pageLTEBCConfig
            // 
            this.pageLTEBCConfig.AutoScroll = true;
            this.pageLTEBCConfig.Location = new System.Drawing.Point(59, 37);
            this.pageLTEBCConfig.Name = "pageLTEBCConfig";
            this.pageLTEBCConfig.Size = new System.Drawing.Size(252, 361);
            this.pageLTEBCConfig.TabIndex = 4;
            // 
            // pageDivBCConfig
            // 
            this.pageDivBCConfig.AutoScroll = true;
            this.pageDivBCConfig.Location = new System.Drawing.Point(24, 20);
            this.pageDivBCConfig.Name = "pageDivBCConfig";
            this.pageDivBCConfig.Size = new System.Drawing.Size(252, 361);
            this.pageDivBCConfig.TabIndex = 4;
            // 
            // pageBCConfigHelper1
            // 
            this.pageBCConfigHelper1.AutoScroll = true;
            this.pageBCConfigHelper1.Location = new System.Drawing.Point(38, 27);
            this.pageBCConfigHelper1.Name = "pageBCConfigHelper1";
            this.pageBCConfigHelper1.Size = new System.Drawing.Size(252, 361);
            this.pageBCConfigHelper1.TabIndex = 4;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabRFBCConfig);
            this.tabControl1.Controls.Add(this.tabRFDivBCConfig);
            this.tabControl1.Controls.Add(this.tabRFLTEBCConfig);
            this.tabControl1.Controls.Add(this.tabTDSCDMABCConfig);
            this.tabControl1.Controls.Add(this.tabC2RFBCConfig);
            this.tabControl1.Controls.Add(this.tabTDSCDMADivBCConfig);
            this.tabControl1.Location = new System.Drawing.Point(36, 31);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(609, 458);
            this.tabControl1.TabIndex = 8;
            // 
            // tabRFBCConfig
            // 
            this.tabRFBCConfig.Controls.Add(this.pageBCConfigHelper1);
            this.tabRFBCConfig.Location = new System.Drawing.Point(4, 22);
            this.tabRFBCConfig.Name = "tabRFBCConfig";
            this.tabRFBCConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tabRFBCConfig.Size = new System.Drawing.Size(601, 432);
            this.tabRFBCConfig.TabIndex = 0;
            this.tabRFBCConfig.Text = "Primary (1877)";
            this.tabRFBCConfig.UseVisualStyleBackColor = true;
            // 
            // tabRFDivBCConfig
            // 
            this.tabRFDivBCConfig.Controls.Add(this.pageDivBCConfig);
            this.tabRFDivBCConfig.Location = new System.Drawing.Point(4, 22);
            this.tabRFDivBCConfig.Name = "tabRFDivBCConfig";
            this.tabRFDivBCConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tabRFDivBCConfig.Size = new System.Drawing.Size(601, 432);
            this.tabRFDivBCConfig.TabIndex = 1;
            this.tabRFDivBCConfig.Text = "Diversity (4548)";
            this.tabRFDivBCConfig.UseVisualStyleBackColor = true;
            // 
            // tabRFLTEBCConfig
            // 
            this.tabRFLTEBCConfig.Controls.Add(this.pageLTEBCConfig);
            this.tabRFLTEBCConfig.Location = new System.Drawing.Point(4, 22);
            this.tabRFLTEBCConfig.Name = "tabRFLTEBCConfig";
            this.tabRFLTEBCConfig.Size = new System.Drawing.Size(601, 432);
            this.tabRFLTEBCConfig.TabIndex = 2;
            this.tabRFLTEBCConfig.Text = "LTE (6828)";
            this.tabRFLTEBCConfig.UseVisualStyleBackColor = true;
            // 
            // tabTDSCDMABCConfig
            // 
            this.tabTDSCDMABCConfig.Controls.Add(this.pageTDSCDMABCConfig);
            this.tabTDSCDMABCConfig.Location = new System.Drawing.Point(4, 22);
            this.tabTDSCDMABCConfig.Name = "tabTDSCDMABCConfig";
            this.tabTDSCDMABCConfig.Size = new System.Drawing.Size(601, 432);
            this.tabTDSCDMABCConfig.TabIndex = 3;
            this.tabTDSCDMABCConfig.Text = "TDSCDMA (22605)";
            this.tabTDSCDMABCConfig.UseVisualStyleBackColor = true;
            // 
            // tabC2RFBCConfig
            // 
            this.tabC2RFBCConfig.Controls.Add(this.pageC2BCConfigHelper);
            this.tabC2RFBCConfig.Location = new System.Drawing.Point(4, 22);
            this.tabC2RFBCConfig.Name = "tabC2RFBCConfig";
            this.tabC2RFBCConfig.Size = new System.Drawing.Size(601, 432);
            this.tabC2RFBCConfig.TabIndex = 4;
            this.tabC2RFBCConfig.Text = "C2 Primary (22131)";
            this.tabC2RFBCConfig.UseVisualStyleBackColor = true;
            // 
            // tabTDSCDMADivBCConfig
            // 
            this.tabTDSCDMADivBCConfig.Controls.Add(this.pageTDSCDMADivBCConfigHelper);
            this.tabTDSCDMADivBCConfig.Location = new System.Drawing.Point(4, 22);
            this.tabTDSCDMADivBCConfig.Name = "tabTDSCDMADivBCConfig";
            this.tabTDSCDMADivBCConfig.Size = new System.Drawing.Size(601, 432);
            this.tabTDSCDMADivBCConfig.TabIndex = 5;
            this.tabTDSCDMADivBCConfig.Text = "TDSCDMA Div (24203) ";
            this.tabTDSCDMADivBCConfig.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.tabControl1);
            this.groupBox5.Location = new System.Drawing.Point(502, 8);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(676, 506);
            this.groupBox5.TabIndex = 9;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "RF Band Class Configuration NV Items";
            // 
            // pageC2BCConfigHelper
            // 
            this.pageC2BCConfigHelper.AutoScroll = true;
            this.pageC2BCConfigHelper.Location = new System.Drawing.Point(40, 29);
            this.pageC2BCConfigHelper.Name = "pageC2BCConfigHelper";
            this.pageC2BCConfigHelper.Size = new System.Drawing.Size(252, 361);
            this.pageC2BCConfigHelper.TabIndex = 5;
            // 
            // pageTDSCDMADivBCConfigHelper
            // 
            this.pageTDSCDMADivBCConfigHelper.AutoScroll = true;
            this.pageTDSCDMADivBCConfigHelper.Location = new System.Drawing.Point(39, 31);
            this.pageTDSCDMADivBCConfigHelper.Name = "pageTDSCDMADivBCConfigHelper";
            this.pageTDSCDMADivBCConfigHelper.Size = new System.Drawing.Size(252, 361);
            this.pageTDSCDMADivBCConfigHelper.TabIndex = 5;
            // 
            // basicViewHelper
            // 
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Name = "basicViewHelper";
            this.Size = new System.Drawing.Size(1181, 737);
            this.Load += new System.EventHandler(this.basicViewHelper_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabRFBCConfig.ResumeLayout(false);
            this.tabRFDivBCConfig.ResumeLayout(false);
            this.tabRFLTEBCConfig.ResumeLayout(false);
            this.tabTDSCDMABCConfig.ResumeLayout(false);
            this.tabC2RFBCConfig.ResumeLayout(false);
            this.tabTDSCDMADivBCConfig.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
