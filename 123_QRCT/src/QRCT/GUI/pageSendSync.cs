/*
 * A test page that sends a request packet typed as text and shows the response. The constructor
 * registers both text boxes in ctrlTable and stores default values in the controls' Tag
 * properties. It builds one ftmAction named QLIB_SendSync_String, with a fixed value, the hex
 * checkbox and the request text as inputs and the response box as output, and binds that action to
 * the Send button. The checkbox handler switches the note label between hex and decimal wording.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using QRCT.qmsl_interface_lib;


namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageSendSync.
	/// </summary>
	public class pageSendSync : genericTestApi
    {
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button bnSendSync;
        private System.Windows.Forms.TextBox txtReqPkt;
        private System.Windows.Forms.TextBox txtRespPkt;
        private System.Windows.Forms.CheckBox chkHexFormat;
        

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		
        public pageSendSync()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            //the name of the page will be displayed as the title
            testApiTitle = "Send Sync";

            /////////////////////////////////////////////////////////////////
            // THIS IS THE BUILD INFORMATION USED TO GENERATE THE SCRIPTS  //
            /////////////////////////////////////////////////////////////////
            
            //register the widgets and their default values
            ctrlTable.Add(this.txtReqPkt.Name, this.txtReqPkt);
            // Only the two text boxes go into ctrlTable; the checkbox is used through its Tag and
            // as an action input.
            ctrlTable.Add(this.txtRespPkt.Name, this.txtRespPkt);
            // The Tag values hold the defaults: the checkbox is unchecked, so the default request
            // is written as space-delimited decimal values.
            chkHexFormat.Tag = false;
            txtReqPkt.Tag = "75 11 00 00 16 00 120";
            txtRespPkt.Tag = "The default request packet is the 'Get Synth State' FTM command.";

            //define the capture case
            ftmAction g1 = new ftmAction(this);
            // A fixed 1000 passed as an unsigned long and tied to no control, so the user cannot
            // change it.
            ftmValueData delta = new ftmValueData( 1000, FTMDATASIZE.FTM_ULONG);
            
            ftmCtrlData hex = new ftmCtrlData( this.chkHexFormat, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData req = new ftmCtrlData( this.txtReqPkt, FTMDATASIZE.FTM_STRING);
            ftmCtrlData resp = new ftmCtrlData( this.txtRespPkt, FTMDATASIZE.FTM_STRING);

            // Inputs are added in the sequence fixed value, hex flag, request text, and the
            // response box is the only output.
            g1.addInput(delta);
            g1.addInput(hex);
            g1.addInput(req);
            g1.addOutput(resp);

            g1.apiTestName = "QLIB_SendSync_String";
            g1.testBriefDesp = "Sends the packet to the phone using the QLIB_SendSync command";

            ArrayList actions = new ArrayList();
            actions.Add(g1);

            // Clicking bnSendSync runs the one action in this list.
            this.Actions2Button( actions, this.bnSendSync);
            this.Load += new System.EventHandler(this.loadDefaultValues_Load);
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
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
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkHexFormat = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtRespPkt = new System.Windows.Forms.TextBox();
            this.bnSendSync = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtReqPkt = new System.Windows.Forms.TextBox();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.chkHexFormat);
            this.groupBox5.Controls.Add(this.label2);
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.txtRespPkt);
            this.groupBox5.Controls.Add(this.bnSendSync);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.txtReqPkt);
            this.groupBox5.Location = new System.Drawing.Point(8, 8);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(624, 312);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Send Sync";
            // 
            // chkHexFormat
            // 
            this.chkHexFormat.Location = new System.Drawing.Point(8, 16);
            this.chkHexFormat.Name = "chkHexFormat";
            this.chkHexFormat.Size = new System.Drawing.Size(120, 24);
            this.chkHexFormat.TabIndex = 11;
            this.chkHexFormat.Text = "Use Hex Format";
            this.chkHexFormat.CheckedChanged += new System.EventHandler(this.chkHexFormat_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 256);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(352, 23);
            this.label2.TabIndex = 10;
            this.label2.Text = "Note: Must use space delimited decimal values";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(520, 152);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "Response Packet";
            // 
            // txtRespPkt
            // 
            this.txtRespPkt.Location = new System.Drawing.Point(8, 152);
            this.txtRespPkt.Multiline = true;
            this.txtRespPkt.Name = "txtRespPkt";
            this.txtRespPkt.ReadOnly = true;
            this.txtRespPkt.Size = new System.Drawing.Size(504, 88);
            this.txtRespPkt.TabIndex = 8;
            this.txtRespPkt.Text = "";
            // 
            // bnSendSync
            // 
            this.bnSendSync.Location = new System.Drawing.Point(8, 280);
            this.bnSendSync.Name = "bnSendSync";
            this.bnSendSync.Size = new System.Drawing.Size(110, 20);
            this.bnSendSync.TabIndex = 4;
            this.bnSendSync.Text = "Send";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(520, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 16);
            this.label4.TabIndex = 7;
            this.label4.Text = "Request Packet";
            // 
            // txtReqPkt
            // 
            this.txtReqPkt.Location = new System.Drawing.Point(8, 48);
            this.txtReqPkt.Multiline = true;
            this.txtReqPkt.Name = "txtReqPkt";
            this.txtReqPkt.Size = new System.Drawing.Size(504, 88);
            this.txtReqPkt.TabIndex = 0;
            this.txtReqPkt.Text = "";
            // 
            // pageSendSync
            // 
            this.Controls.Add(this.groupBox5);
            this.Name = "pageSendSync";
            this.Size = new System.Drawing.Size(640, 328);
            this.groupBox5.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void chkHexFormat_CheckedChanged(object sender, System.EventArgs e)
        {
            // The note text follows every change of Checked, whether made by the user or set in
            // code.
            if( chkHexFormat.Checked)
            {
                label2.Text = "Note: Enter space delimited hex values";
            }
            else
            {
                label2.Text = "Note: Enter space delimited decimal values";
            }
        }
    }
}
