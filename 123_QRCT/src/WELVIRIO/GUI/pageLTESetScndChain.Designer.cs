using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
    public class pageLTESetScndChain : genericTestApi
    {
        public pageLTESetScndChain()
        {
            InitializeComponent();
        }

        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {
            testApiTitle = "Set Secondary Chain";

            AddControl(cboSndMode, 0, "Enable Secondary Chain");
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            list.Add(new CFtmDataPair("Enable", FTM_STATE.FTM_ON));
            list.Add(new CFtmDataPair("Disable", FTM_STATE.FTM_OFF));
            ComboDataBind(cboSndMode, list);
            ctrlTable.Add(cboSndMode.Name, cboSndMode);

            ftmValueData modeValue = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
            ftmAction modeAction = new ftmAction(this);
            modeAction.addInput(modeValue);
            modeAction.apiTestName = "QLIB_FTM_SET_MODE_ID";          

            ftmAction SetSecondaryChain = new ftmAction(this);
            SetSecondaryChain.apiTestName = "QLIB_FTM_SET_SECONDARY_CHAIN";
            ftmCtrlData scndChainData = new ftmCtrlData(cboSndMode, FTMDATASIZE.FTM_USHORT);
            SetSecondaryChain.addInput(scndChainData);
            SetSecondaryChain.testBriefDesp = "Enable/disable the secondary chain";
            
            System.Collections.ArrayList modeList = new System.Collections.ArrayList();

            modeList.Add(modeAction);                     
            modeList.Add(SetSecondaryChain);

            Actions2Control_OnEnter(modeList, cboSndMode);
            Actions2ComboBox(modeList, cboSndMode);
        }
        private ComboBox cboSndMode;
        private Label labelSecChain;

        private IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.cboSndMode = new System.Windows.Forms.ComboBox();
            this.labelSecChain = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cboSndMode
            // 
            this.cboSndMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSndMode.ItemHeight = 13;
            this.cboSndMode.Location = new System.Drawing.Point(8, 8);
            this.cboSndMode.Name = "cboSndMode";
            this.cboSndMode.Size = new System.Drawing.Size(100, 21);
            this.cboSndMode.TabIndex = 4;
            // 
            // labelSecChain
            // 
            this.labelSecChain.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelSecChain.Location = new System.Drawing.Point(112, 10);
            this.labelSecChain.Name = "labelSecChain";
            this.labelSecChain.Size = new System.Drawing.Size(68, 16);
            this.labelSecChain.TabIndex = 5;
            this.labelSecChain.Text = "Sec Chain";
            this.labelSecChain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pageLTESetScndChain
            // 
            this.Controls.Add(this.labelSecChain);
            this.Controls.Add(this.cboSndMode);
            this.Name = "pageLTESetScndChain";
            this.Size = new System.Drawing.Size(184, 40);
            this.ResumeLayout(false);

        }
    }
}
