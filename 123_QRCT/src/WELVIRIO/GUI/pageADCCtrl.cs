/*
 * Builds a small page with a channel entry box, a read-only result box and a Get ADC button. The
 * constructor only lays out the controls. AddActions must be called afterwards to wire them: it
 * registers both boxes in ctrlTable by name and wraps them as sized data items. It then hands
 * Actions2Button a list in which a set-mode step carrying modeID comes before the ADC read step.
 * The channel box is the read step's input and the result box its output.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WELVIRIO.Controls;

namespace QRCT.GUI
{
    /// <summary>
    /// Testbrowser control for Get ADC button functionality.
    /// </summary>
    public class pageADCCtrl : genericTestApi
    {
        private System.Windows.Forms.TextBox txtBoxChannel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bnGetADC;
        private System.Windows.Forms.TextBox txtTxADC;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #region zero-argument Constructor
        public pageADCCtrl()
        {

            InitializeComponent();

        }
        #endregion


       #region Actions
        /// <summary>
        /// Add actions to the page
        /// </summary>
        /// <param name="modeID">mode id</param>
        /// <param name="title">title</param>
        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {



            const string INITFTM = "QLIB_FTM_SET_MODE_ID";
            const string GETADC = "QLIB_FTM_GET_ADC_VAL";

            // The caller's title is joined directly to "Get ADC", so any separator must already be
            // in title; for example "LTE " gives "LTE Get ADC".
            testApiTitle = title + "Get ADC";

            // The result box is renamed before the table entry below, so it is registered under
            // "TxADC" rather than its designer name "txtTxADC".
            txtTxADC.Name = "TxADC";

            //add digit only for channel edit box
            txtBoxChannel.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);

            // add edit boxes txtBoxChannel and txtTxADC to table
            ctrlTable.Add(txtBoxChannel.Name, txtBoxChannel);
            ctrlTable.Add(txtTxADC.Name, txtTxADC);

            


            // The mode is a fixed value taken from modeID rather than read from a control, and it
            // is sized as an unsigned int.
            ftmValueData TxMode = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
            ftmAction initFtm = new ftmAction(this);
            initFtm.addInput(TxMode);
            initFtm.apiTestName = INITFTM;

            //add ch ctrlData 
            ftmCtrlData chData = new ftmCtrlData(txtBoxChannel, FTMDATASIZE.FTM_USHORT);
            // Channel input and ADC output are both sized as FTM_USHORT.
            ftmCtrlData txAdc = new ftmCtrlData(txtTxADC, FTMDATASIZE.FTM_USHORT);

            ftmAction getTxADC = new ftmAction(this);
            getTxADC.addInput(chData);
            getTxADC.addOutput(txAdc);
            getTxADC.apiTestName = GETADC;
            getTxADC.testBriefDesp = "Get ADC value of the specified channel";

            // Add actions to layer.
            ArrayList actions = new ArrayList();
            // List order puts the set-mode action ahead of the ADC read.
            actions.Add(initFtm);
            actions.Add(getTxADC);

            Actions2Button(actions, this.bnGetADC);
        }
        #endregion

        #region Standard Constructors and Destructors
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on explicit disposal, while the base call
            // below runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtBoxChannel = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTxADC = new System.Windows.Forms.TextBox();
            this.bnGetADC = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtBoxChannel
            // 
            this.txtBoxChannel.Location = new System.Drawing.Point(8, 8);
            this.txtBoxChannel.Name = "txtBoxChannel";
            this.txtBoxChannel.TabIndex = 0;
            this.txtBoxChannel.Text = "";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(112, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Channel";
            // 
            // txtTxADC
            // 
            this.txtTxADC.BackColor = System.Drawing.SystemColors.Info;
            this.txtTxADC.Location = new System.Drawing.Point(8, 32);
            this.txtTxADC.Name = "txtTxADC";
            this.txtTxADC.ReadOnly = true;
            this.txtTxADC.TabIndex = 2;
            this.txtTxADC.TabStop = false;
            this.txtTxADC.Text = "";
            // 
            // bnGetADC
            // 
            this.bnGetADC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnGetADC.Location = new System.Drawing.Point(112, 32);
            this.bnGetADC.Name = "bnGetADC";
            this.bnGetADC.Size = new System.Drawing.Size(110, 20);
            this.bnGetADC.TabIndex = 1;
            this.bnGetADC.Text = "Get ADC";
            // 
            // pageADCCtrl
            // 
            this.Controls.Add(this.bnGetADC);
            this.Controls.Add(this.txtTxADC);
            this.Controls.Add(this.txtBoxChannel);
            this.Controls.Add(this.label1);
            this.Name = "pageADCCtrl";
            this.Size = new System.Drawing.Size(232, 64);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
