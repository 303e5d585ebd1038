namespace Talvavan.GUI.Controls
{
    partial class TestPanel
    {
        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panelBottom = new System.Windows.Forms.Panel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.splitterBottomH = new System.Windows.Forms.Splitter();
            this.lblStatus = new System.Windows.Forms.Label();
            this.panelTop = new System.Windows.Forms.Panel();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.txtSerialNumber = new System.Windows.Forms.TextBox();
            this.splitterTopH = new System.Windows.Forms.Splitter();
            this.lblID = new System.Windows.Forms.Label();
            this.splitterTopV = new System.Windows.Forms.Splitter();
            this.splitterBottomV = new System.Windows.Forms.Splitter();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.panel_txtOutput = new System.Windows.Forms.Panel();
            this.txtOutput = new LogTextBox();
            this.panel_Status_Stop = new System.Windows.Forms.Panel();
            this.textBox_Stats = new System.Windows.Forms.TextBox();
            this.btnStatus = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.panelBottom.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.panel_txtOutput.SuspendLayout();
            this.panel_Status_Stop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.SystemColors.Control;
            this.panelBottom.Controls.Add(this.progressBar);
            this.panelBottom.Controls.Add(this.splitterBottomH);
            this.panelBottom.Controls.Add(this.lblStatus);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelBottom.Location = new System.Drawing.Point(0, 509);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(643, 30);
            this.panelBottom.TabIndex = 3;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar.Location = new System.Drawing.Point(3, 0);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(640, 30);
            this.progressBar.TabIndex = 2;
            // 
            // splitterBottomH
            // 
            this.splitterBottomH.BackColor = System.Drawing.SystemColors.Control;
            this.splitterBottomH.Location = new System.Drawing.Point(0, 0);
            this.splitterBottomH.Name = "splitterBottomH";
            this.splitterBottomH.Size = new System.Drawing.Size(3, 30);
            this.splitterBottomH.TabIndex = 1;
            this.splitterBottomH.TabStop = false;
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.DarkGray;
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblStatus.Location = new System.Drawing.Point(0, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(643, 30);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "Ready";
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.txtInfo);
            this.panelTop.Controls.Add(this.txtSerialNumber);
            this.panelTop.Controls.Add(this.splitterTopH);
            this.panelTop.Controls.Add(this.lblID);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(643, 27);
            this.panelTop.TabIndex = 4;
            // 
            // txtInfo
            // 
            this.txtInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInfo.Location = new System.Drawing.Point(43, 0);
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.Size = new System.Drawing.Size(600, 23);
            this.txtInfo.TabIndex = 5;
            this.txtInfo.Text = "MCN";
            this.txtInfo.Visible = false;
            this.txtInfo.Enter += new System.EventHandler(this.txtInfo_Enter);
            this.txtInfo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInfo_KeyPress);
            this.txtInfo.Leave += new System.EventHandler(this.txtInfo_Leave);
            // 
            // txtSerialNumber
            // 
            this.txtSerialNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSerialNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSerialNumber.Location = new System.Drawing.Point(43, 0);
            this.txtSerialNumber.Name = "txtSerialNumber";
            this.txtSerialNumber.Size = new System.Drawing.Size(600, 23);
            this.txtSerialNumber.TabIndex = 5;
            this.txtSerialNumber.Text = "Serial Number";
            this.txtSerialNumber.Click += new System.EventHandler(this.txtSerialNumber_Click);
            this.txtSerialNumber.Enter += new System.EventHandler(this.txtSerialNumber_Enter);
            this.txtSerialNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSerialNumber_KeyPress);
            this.txtSerialNumber.Leave += new System.EventHandler(this.txtSerialNumber_Leave);
            // 
            // splitterTopH
            // 
            this.splitterTopH.BackColor = System.Drawing.SystemColors.Control;
            this.splitterTopH.Enabled = false;
            this.splitterTopH.Location = new System.Drawing.Point(40, 0);
            this.splitterTopH.Name = "splitterTopH";
            this.splitterTopH.Size = new System.Drawing.Size(3, 27);
            this.splitterTopH.TabIndex = 4;
            this.splitterTopH.TabStop = false;
            // 
            // lblID
            // 
            this.lblID.BackColor = System.Drawing.SystemColors.Control;
            this.lblID.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblID.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblID.Font = new System.Drawing.Font("Comic Sans MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblID.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblID.Location = new System.Drawing.Point(0, 0);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(40, 27);
            this.lblID.TabIndex = 2;
            this.lblID.Text = "1";
            this.lblID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // splitterTopV
            // 
            this.splitterTopV.BackColor = System.Drawing.SystemColors.Control;
            this.splitterTopV.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterTopV.Enabled = false;
            this.splitterTopV.Location = new System.Drawing.Point(0, 27);
            this.splitterTopV.Name = "splitterTopV";
            this.splitterTopV.Size = new System.Drawing.Size(643, 3);
            this.splitterTopV.TabIndex = 5;
            this.splitterTopV.TabStop = false;
            // 
            // splitterBottomV
            // 
            this.splitterBottomV.BackColor = System.Drawing.SystemColors.Control;
            this.splitterBottomV.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterBottomV.Location = new System.Drawing.Point(0, 506);
            this.splitterBottomV.Name = "splitterBottomV";
            this.splitterBottomV.Size = new System.Drawing.Size(643, 3);
            this.splitterBottomV.TabIndex = 8;
            this.splitterBottomV.TabStop = false;
            // 
            // panelInfo
            // 
            this.panelInfo.BackColor = System.Drawing.Color.DimGray;
            this.panelInfo.Controls.Add(this.panel_txtOutput);
            this.panelInfo.Controls.Add(this.panel_Status_Stop);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInfo.Location = new System.Drawing.Point(0, 30);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(643, 476);
            this.panelInfo.TabIndex = 9;
            // 
            // panel_txtOutput
            // 
            this.panel_txtOutput.Controls.Add(this.txtOutput);
            this.panel_txtOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_txtOutput.Location = new System.Drawing.Point(0, 125);
            this.panel_txtOutput.Name = "panel_txtOutput";
            this.panel_txtOutput.Size = new System.Drawing.Size(643, 351);
            this.panel_txtOutput.TabIndex = 14;
            // 
            // txtOutput
            // 
            this.txtOutput.BackColor = System.Drawing.Color.DarkGray;
            this.txtOutput.BannerColor = System.Drawing.Color.Blue;
            this.txtOutput.BannerFontSize = 70F;
            this.txtOutput.BannerText = "";
            this.txtOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOutput.Location = new System.Drawing.Point(0, 0);
            this.txtOutput.MoveBannerVertical = false;
            this.txtOutput.Multiline = true;
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.ReadOnly = true;
            this.txtOutput.SetScrollBar = false;
            this.txtOutput.Size = new System.Drawing.Size(643, 351);
            this.txtOutput.TabIndex = 11;
            // 
            // panel_Status_Stop
            // 
            this.panel_Status_Stop.Controls.Add(this.textBox_Stats);
            this.panel_Status_Stop.Controls.Add(this.btnStatus);
            this.panel_Status_Stop.Controls.Add(this.btnStop);
            this.panel_Status_Stop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Status_Stop.Location = new System.Drawing.Point(0, 0);
            this.panel_Status_Stop.Name = "panel_Status_Stop";
            this.panel_Status_Stop.Size = new System.Drawing.Size(643, 125);
            this.panel_Status_Stop.TabIndex = 13;
            // 
            // textBox_Stats
            // 
            this.textBox_Stats.BackColor = System.Drawing.Color.DarkGray;
            this.textBox_Stats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_Stats.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_Stats.Location = new System.Drawing.Point(0, 40);
            this.textBox_Stats.Multiline = true;
            this.textBox_Stats.Name = "textBox_Stats";
            this.textBox_Stats.Size = new System.Drawing.Size(643, 54);
            this.textBox_Stats.TabIndex = 12;
            // 
            // btnStatus
            // 
            this.btnStatus.BackColor = System.Drawing.Color.Cornsilk;
            this.btnStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnStatus.Enabled = false;
            this.btnStatus.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStatus.Location = new System.Drawing.Point(0, 0);
            this.btnStatus.Name = "btnStatus";
            this.btnStatus.Size = new System.Drawing.Size(643, 40);
            this.btnStatus.TabIndex = 8;
            this.btnStatus.Text = "btnStatus";
            this.btnStatus.UseVisualStyleBackColor = false;
            // 
            // btnStop
            // 
            this.btnStop.BackColor = System.Drawing.Color.LightGray;
            this.btnStop.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStop.Location = new System.Drawing.Point(0, 94);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(643, 31);
            this.btnStop.TabIndex = 9;
            this.btnStop.Text = "Stop Testing";
            this.btnStop.UseVisualStyleBackColor = false;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // TestPanel
            // 
            this.BackColor = System.Drawing.Color.DarkGray;
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.splitterBottomV);
            this.Controls.Add(this.splitterTopV);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelBottom);
            this.Name = "TestPanel";
            this.Size = new System.Drawing.Size(643, 539);
            this.Leave += new System.EventHandler(this.txtInfo_Leave);
            this.panelBottom.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelInfo.ResumeLayout(false);
            this.panel_txtOutput.ResumeLayout(false);
            this.panel_txtOutput.PerformLayout();
            this.panel_Status_Stop.ResumeLayout(false);
            this.panel_Status_Stop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.Splitter splitterTopH;
        private System.Windows.Forms.Splitter splitterTopV;
        private System.Windows.Forms.Splitter splitterBottomH;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.TextBox txtSerialNumber;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.Splitter splitterBottomV;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Button btnStatus;
        private System.Windows.Forms.Button btnStop;
        private LogTextBox txtOutput;
        private System.Windows.Forms.TextBox textBox_Stats;
        private System.Windows.Forms.Panel panel_Status_Stop;
        private System.Windows.Forms.Panel panel_txtOutput;
    }
}
