/*
 * Builds a GSM receive on/off page with four buttons: burst receive on, burst receive off,
 * continuous receive on and continuous receive off. Each button gets a two-step chain. The shared
 * mode-setting action comes first, followed by an action that sends the slot number from the text
 * box and a fixed function code. The slot box starts at "0" and is registered in ctrlTable. The
 * constructor lays out the controls, and AddActions must come after it because it reads those
 * fields.
 */
namespace QRCT.GUI
{
    using System.Drawing;
    using System.Collections;
    using System.Windows.Forms;
    using QRCT.GUI;

    public class pageGSMRxOnOff : genericTestApi
    {
        private System.Windows.Forms.Button bnSetBurstOff;
        private System.Windows.Forms.Button bnContOn;
        private System.Windows.Forms.Button bnContOff;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtBoxSlotNum;
        private System.Windows.Forms.Button bnSetBurstOn;

        private void InitializeComponent()
        {
            this.bnSetBurstOn = new System.Windows.Forms.Button();
            this.bnSetBurstOff = new System.Windows.Forms.Button();
            this.bnContOn = new System.Windows.Forms.Button();
            this.bnContOff = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBoxSlotNum = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // bnSetBurstOn
            // 
            this.bnSetBurstOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetBurstOn.Location = new System.Drawing.Point(8, 32);
            this.bnSetBurstOn.Name = "bnSetBurstOn";
            this.bnSetBurstOn.Size = new System.Drawing.Size(110, 20);
            this.bnSetBurstOn.TabIndex = 1;
            this.bnSetBurstOn.Text = "Burst Rx On";
            // 
            // bnSetBurstOff
            // 
            this.bnSetBurstOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetBurstOff.Location = new System.Drawing.Point(8, 56);
            this.bnSetBurstOff.Name = "bnSetBurstOff";
            this.bnSetBurstOff.Size = new System.Drawing.Size(110, 20);
            this.bnSetBurstOff.TabIndex = 2;
            this.bnSetBurstOff.Text = "Burst Rx Off";
            // 
            // bnContOn
            // 
            this.bnContOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnContOn.Location = new System.Drawing.Point(120, 32);
            this.bnContOn.Name = "bnContOn";
            this.bnContOn.Size = new System.Drawing.Size(110, 20);
            this.bnContOn.TabIndex = 3;
            this.bnContOn.Text = "Cont Rx On";
            // 
            // bnContOff
            // 
            this.bnContOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnContOff.Location = new System.Drawing.Point(120, 56);
            this.bnContOff.Name = "bnContOff";
            this.bnContOff.Size = new System.Drawing.Size(110, 20);
            this.bnContOff.TabIndex = 4;
            this.bnContOff.Text = "Cont Rx Off";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(112, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "Slot Number";
            // 
            // txtBoxSlotNum
            // 
            this.txtBoxSlotNum.Location = new System.Drawing.Point(8, 8);
            this.txtBoxSlotNum.Name = "txtBoxSlotNum";
            this.txtBoxSlotNum.TabIndex = 0;
            this.txtBoxSlotNum.Text = "0";
            // 
            // pageGSMRxOnOff
            // 
            this.Controls.Add(this.txtBoxSlotNum);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bnContOff);
            this.Controls.Add(this.bnContOn);
            this.Controls.Add(this.bnSetBurstOff);
            this.Controls.Add(this.bnSetBurstOn);
            this.Name = "pageGSMRxOnOff";
            this.Size = new System.Drawing.Size(240, 88);
            this.ResumeLayout(false);

        }

        #region Constructor
        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {
            ftmValueData modeData = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
            ftmAction setModeAction = new ftmAction(this);
            setModeAction.addInput(modeData);
            setModeAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

            testApiTitle = "Rx On/Off";
            ftmAction RxOnAction = new ftmAction(this);
            RxOnAction.apiTestName = "QLIB_FTM_SET_RX_BURST";
            RxOnAction.testBriefDesp = "Start Burst Rx";
            this.ctrlTable.Add(this.txtBoxSlotNum.Name, this.txtBoxSlotNum);

            // This one ftmCtrlData is reused by all four actions. Every button therefore sends
            // whatever slot is in the box, as one unsigned byte. With the default text, that is
            // slot 0.
            ftmCtrlData rxSlotNum = new ftmCtrlData(this.txtBoxSlotNum, FTMDATASIZE.FTM_UCHAR);
            RxOnAction.addInput(rxSlotNum);
            // The second input is a constant rather than a control, so the burst-on button always
            // sends RX_FUNCTION_GET_RSSI as a short.
            ftmValueData rxData = new ftmValueData(FTMGSMRXBURST.RX_FUNCTION_GET_RSSI, FTMDATASIZE.FTM_SHORT);
            RxOnAction.addInput(rxData);
                        
            ArrayList actionList = new ArrayList();
            actionList.Add(setModeAction);
            actionList.Add(RxOnAction);
            this.Actions2Button(actionList, this.bnSetBurstOn);

            ftmAction RxOffAction = new ftmAction(this);
            RxOffAction.apiTestName = "QLIB_FTM_SET_RX_BURST";
            RxOffAction.testBriefDesp = "Stop Burst Rx";
            RxOffAction.addInput(rxSlotNum);
            // Burst off uses the same API name as burst on. Only this function code tells the two
            // buttons apart.
            ftmValueData stopData = new ftmValueData(FTMGSMRXBURST.RX_FUNCTION_STOP_CONTINOUS_RX, FTMDATASIZE.FTM_SHORT);
            RxOffAction.addInput(stopData);
                        
            actionList = new ArrayList();
            actionList.Add(setModeAction);
            actionList.Add(RxOffAction);
            this.Actions2Button(actionList, this.bnSetBurstOff);

            ftmAction contRxOnAction = new ftmAction(this);
            // The continuous buttons call a different API but keep the same inputs: the slot byte,
            // then a short function code. That code is RF_RX_HW_ON here and RF_RX_HW_OFF for the
            // off button.
            contRxOnAction.apiTestName = "QLIB_FTM_SET_RX_CONTINUOUS";
            contRxOnAction.testBriefDesp = "Set Reveiver On continuously";
            contRxOnAction.addInput(rxSlotNum);
            ftmValueData contOnData = new ftmValueData(FTMGSMRXBURST.RX_FUNCTION_RF_RX_HW_ON, FTMDATASIZE.FTM_SHORT);
            contRxOnAction.addInput(contOnData);
            
            actionList = new ArrayList();
            actionList.Add(setModeAction);
            actionList.Add(contRxOnAction);
            this.Actions2Button(actionList, this.bnContOn);

            ftmAction contRxOffAction = new ftmAction(this);
            contRxOffAction.apiTestName = "QLIB_FTM_SET_RX_CONTINUOUS";
            contRxOffAction.testBriefDesp = "Set Reveiver Off";
            contRxOffAction.addInput(rxSlotNum);
            ftmValueData contOffData = new ftmValueData(FTMGSMRXBURST.RX_FUNCTION_RF_RX_HW_OFF, FTMDATASIZE.FTM_SHORT);
            contRxOffAction.addInput(contOffData);
        
            // Each button gets its own new list, while setModeAction and rxSlotNum are the same
            // objects in all four lists.
            actionList = new ArrayList();
            actionList.Add(setModeAction);
            actionList.Add(contRxOffAction);
            this.Actions2Button(actionList, this.bnContOff);
        }

        public pageGSMRxOnOff()
        {
            InitializeComponent();
        }
        #endregion
    }
}
