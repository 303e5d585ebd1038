using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Collections;



namespace QRCT.GUI
{
    public class pageDCGetRxAGC: genericTestApi
    {
        #region Variables

        private System.Windows.Forms.TextBox txtRXAGC;
        private System.Windows.Forms.Button bnGetRxAGC;
        private System.ComponentModel.IContainer components;

        // The AGC_BIT_TYPE enum is used to distinguish between 10-bit and 16-bit AGC readbacks.  
        // They are both signed.  When the 16-bit readback is negative, the lower 6 bits
        // should be ignored.  Hence the setting of SIGNED16BIT...because we are doubling
        // the number of bits in the return value.  The API ignores the lower 6 bits if
        // the result is negative.
        public enum AGC_BIT_TYPE
        {
            SIGNED10BIT,
            SIGNED16BIT
        };
        private AGC_BIT_TYPE m_agcBitType;
        #endregion // Variables

        // This lets us specify either 10-bit or 16-bit RxAGC readbacks
        // The default setting is 10-bit.
        public void SetBits(pageDCGetRxAGC.AGC_BIT_TYPE bitType)
        {
            // Takes effect only if called before AddActions, which reads this field once while
            // building the output action. Changing it afterwards leaves existing actions
            // untouched.
            m_agcBitType = bitType;
        }
        public pageDCGetRxAGC()
        {
            InitializeComponent();
            m_agcBitType = AGC_BIT_TYPE.SIGNED10BIT;
        }


        /// <summary>
        /// Call once per page. Each call builds a new pair of actions and registers the text box
        /// again under the same key.
        /// </summary>
        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {
            // No separator is added, so the title should end with its own space or punctuation.
            testApiTitle = title + "Get Rx AGC";

            // controls
            txtRXAGC.Name = "RXAGC";
            // The key is "RXAGC", the name set just above, not the designer name "txtRXAGC".
            ctrlTable.Add(txtRXAGC.Name, txtRXAGC);

            {
                // action to request FTM phone to mode
                ftmValueData modeIDValue = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
                ftmAction actSetMode = new ftmAction(this);

                actSetMode.addInput(modeIDValue);
                actSetMode.apiTestName = "QLIB_FTM_SET_MODE_ID";

                // action to get rx agc
                ftmAction actGetGAGC = new ftmAction(this);

                // Select the proper output type
                // FTM_10BITSIGNED for 10-bit readbacks, and
                // FTM_SHORT for 16-bit readbacks.
                ftmCtrlData txtRXAGC_ftmAGCOutput;

                // If 10 bits desired...
                if (m_agcBitType == AGC_BIT_TYPE.SIGNED10BIT)
                {
                    // 10-bit RxAGC readbacks are FTM_10BITSIGNED
                    txtRXAGC_ftmAGCOutput = new ftmCtrlData(txtRXAGC, FTMDATASIZE.FTM_10BITSIGNED);
                }
                // If 16 bits desired...
                else if (m_agcBitType == AGC_BIT_TYPE.SIGNED16BIT)
                {
                    // 16-bit RxAGC readbacks are FTM_SHORT
                    txtRXAGC_ftmAGCOutput = new ftmCtrlData(txtRXAGC, FTMDATASIZE.FTM_SHORT);
                }
                // Default to 10 bits
                else
                {
                    // Reached only when the field holds a value cast from an integer outside the
                    // enum, so unknown values read back as 10-bit.
                    txtRXAGC_ftmAGCOutput = new ftmCtrlData(txtRXAGC, FTMDATASIZE.FTM_10BITSIGNED);
                }
                actGetGAGC.addOutput(txtRXAGC_ftmAGCOutput);
                actGetGAGC.apiTestName = "QLIB_FTM_GET_CAGC_DUAL_CARRIER_RX_AGC";
                actGetGAGC.testBriefDesp = "Get DC Rx AGC";

                // add actions for this button
                ArrayList actions = new ArrayList();
                // Order matters: the phone must be switched to modeID before the gain-control
                // read, or the read reflects whatever mode it was in before.
                actions.Add(actSetMode);
                actions.Add(actGetGAGC);

                // One click runs both actions in list order.
                Actions2Button(actions, bnGetRxAGC);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so it may be null here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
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
            // pageDCGetRxAGC
            // 
            this.Controls.Add(this.txtRXAGC);
            this.Controls.Add(this.bnGetRxAGC);
            this.Name = "pageGetRxAGC";
            this.Size = new System.Drawing.Size(232, 40);
            this.ResumeLayout(false);
        }
    }
}
