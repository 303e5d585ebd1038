/*
 * A small page with a read-only text box and a button, which AddActions wires to two FTM actions
 * in sequence: set the mode id, then read the Rx AGC into the box. SetBits picks the width used to
 * decode the reading, and the default is signed 10-bit. It must be called before AddActions,
 * because the width is fixed when the response data is built.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Table = System.Collections.Hashtable;

namespace QRCT.GUI
{
	public class pageGetRxAGC : genericTestApi 
	{
        public enum AGC_BIT_TYPE 
        {
            SIGNED10BIT = 0,
            SIGNED16BIT = 1
        };

		private System.Windows.Forms.TextBox txtRXAGC;
		private System.Windows.Forms.Button bnGetRxAGC;
		private System.ComponentModel.IContainer components = null;
        private AGC_BIT_TYPE m_agcBitType;

        public void SetBits(AGC_BIT_TYPE bitType) 
        {
            m_agcBitType = bitType;
        }
		public pageGetRxAGC()
		{
			InitializeComponent();
            m_agcBitType = AGC_BIT_TYPE.SIGNED10BIT;
		}

		public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
		{
			this.testApiTitle = title + "Get Rx AGC";

			// This name, not the designer's "txtRXAGC", is the key the box is stored under in
			// ctrlTable.
			this.txtRXAGC.Name = "RXAGC";
			this.ctrlTable.Add(this.txtRXAGC.Name, txtRXAGC);

			// set mode id before reading rx agc
			ftmValueData reqData1 = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);

			ftmAction act1 = new ftmAction(this);
			act1.addInput(reqData1);
			act1.apiTestName = "QLIB_FTM_SET_MODE_ID";

			// get agc
            ftmAction act2 = new ftmAction(this);

            ftmCtrlData respData;
            // An AGC_BIT_TYPE value outside the two declared members falls back to 10-bit signed,
            // the same as the constructor default.
            if (m_agcBitType == AGC_BIT_TYPE.SIGNED10BIT)
            {
                respData = new ftmCtrlData(txtRXAGC, FTMDATASIZE.FTM_10BITSIGNED);
            }
            else if (m_agcBitType == AGC_BIT_TYPE.SIGNED16BIT)
            {
                respData = new ftmCtrlData(txtRXAGC, FTMDATASIZE.FTM_SHORT);
            }
            else
            {
                respData = new ftmCtrlData(txtRXAGC, FTMDATASIZE.FTM_10BITSIGNED);
            }
			
			act2.addOutput(respData);
			act2.apiTestName = "QLIB_FTM_GET_RX_AGC";
			act2.testBriefDesp = "Get RX AGC loop output";

			// The list order is the run order, so the mode id is set before the AGC is read.
			ArrayList getActionCDMA0 = new ArrayList();
			getActionCDMA0.Add(act1);
			getActionCDMA0.Add(act2);

			Actions2Button(getActionCDMA0, bnGetRxAGC);
		}

		#region Component Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.txtRXAGC = new System.Windows.Forms.TextBox();
			this.bnGetRxAGC = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtRXAGC
			// 
			this.txtRXAGC.BackColor = System.Drawing.SystemColors.Info;
			this.txtRXAGC.Location = new System.Drawing.Point(8, 8);
			this.txtRXAGC.Name = "txtRXAGC";
			this.txtRXAGC.ReadOnly = true;
			this.txtRXAGC.TabIndex = 1;
			this.txtRXAGC.TabStop = false;
			this.txtRXAGC.Text = "";
			// 
			// bnGetRxAGC
			// 
			this.bnGetRxAGC.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnGetRxAGC.Location = new System.Drawing.Point(112, 8);
			this.bnGetRxAGC.Name = "bnGetRxAGC";
			this.bnGetRxAGC.Size = new System.Drawing.Size(110, 20);
			this.bnGetRxAGC.TabIndex = 0;
			this.bnGetRxAGC.Text = "Get Rx AGC";
			// 
			// pageGetRxAGC
			// 
			this.Controls.Add(this.txtRXAGC);
			this.Controls.Add(this.bnGetRxAGC);
			this.Name = "pageGetRxAGC";
			this.Size = new System.Drawing.Size(232, 40);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
