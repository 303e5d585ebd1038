/*
 * Shows a borderless, topmost, screen-centered black window with a red "Stop Requested" banner
 * that closes itself after about one second. The countdown starts in the Shown handler rather than
 * the constructor, so it runs from when the form appears; hovering over the label tints its text
 * light green.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace RALNOZA.QTMApplication
{
    public class StopSignal : Form
    {
        private System.Windows.Forms.Label lblMessage;
        private System.ComponentModel.Container components;
        private System.Windows.Forms.Timer dismissTimer = new Timer();

        public StopSignal()
        {
            InitializeComponent();

            dismissTimer.Tick+=new EventHandler(dismissTimer_Tick);

        }

        private void dismissTimer_Tick(object sender, EventArgs e)
        {
            Close();   
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.Black;
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessage.Font = new System.Drawing.Font("Copperplate Gothic Light", 39.75F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(0, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(583, 64);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Stop Requested";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMessage.MouseLeave += new System.EventHandler(this.lblMessage_MouseLeave);
            this.lblMessage.MouseEnter += new System.EventHandler(lblMessage_MouseEnter);
            // 
            // StopSignal
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(25, 72);
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(583, 64);
            this.Controls.Add(this.lblMessage);
            this.Font = new Font("Monotype Corsiva", 48F, FontStyle.Italic, GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "StopSignal";
            ShowInTaskbar=false;
            StartPosition = FormStartPosition.CenterScreen;
            this.Text = "StopSignal";
            TopMost = true;
            this.ResumeLayout(false);
            Shown += new EventHandler(StopSignal_Shown);
        }

        private void StopSignal_Shown(object sender, EventArgs e)
        {
            // 1000 ms; the first Tick calls Close, so the banner stays up for roughly one second.
            dismissTimer.Interval = 1000;
            dismissTimer.Start();
        }

        private void lblMessage_MouseEnter(object sender, EventArgs e)
        {
            lblMessage.ForeColor = Color.FromArgb(192,255,192);

        }

        private void lblMessage_MouseLeave(object sender, EventArgs e)
        {
            // Restores the red set in InitializeComponent.
            lblMessage.ForeColor = Color.Red;

        }
    }
}
