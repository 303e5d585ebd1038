/*
 * Builds a page that sends one factory-test command, QLIB_FTM_XPT_TXAGC_OVERRIDE, with twelve
 * inputs read from its controls. These are the device and xPT type; a Skip/Override/Default action
 * plus a value for each of IQ gain, envelope scale and delay; and RGI, PA bias, PA state and PA
 * current. The constructor creates the controls, binds combo lists, registers defaults, and wraps
 * each control with its wire size. It then attaches the single action to the Execute button and to
 * each input's Enter event, and finally calls loadDefaultValues_V2.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QLib2K;

namespace QRCT.GUI
{
    /// <summary>
    /// Follows the same genericTestApi pattern as the DPD load page, with more inputs and no file
    /// browsing.
    /// </summary>
    public class pageXptTxAgcOverride : genericTestApi
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboDevice;
        private System.Windows.Forms.Button bnTxAgcOverride;
        private System.Windows.Forms.ComboBox cboXptType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtIqGain;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtEnvScale;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtRgi;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPaCurr;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtPaBias;
        private System.Windows.Forms.ComboBox cboPaState;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtDelay;
        private System.Windows.Forms.ComboBox cboIqGainOvrType;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cboEnvScaleOvrType;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cboDelayOvrType;
        private System.Windows.Forms.Label label12;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The steps run in a fixed order: controls are created before any binding, and
        /// loadDefaultValues_V2 runs only after all twelve controls are registered.
        /// </summary>
        public pageXptTxAgcOverride()
            : base()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            testApiTitle = "Tx AGC Override";     // Set this to your UI page title.

            #region Build data source for combo box
            // Build a data source for your combo box, and make one CFtmDataPair object for each entry.
            ArrayList mylist = new ArrayList();

            mylist.Add(new CFtmDataPair("DEV0", 0));
            mylist.Add(new CFtmDataPair("DEV1", 1));
            mylist.Add(new CFtmDataPair("DEV2", 2));
            mylist.Add(new CFtmDataPair("DEV3", 3));
            mylist.Add(new CFtmDataPair("DEV4", 4));

            ComboDataBind(cboDevice, mylist);

            mylist = new ArrayList();
            // There are three xPT types here, one more than on the DPD load page, where EPT is 0
            // rather than 1.
            mylist.Add(new CFtmDataPair("APT", 0));
            mylist.Add(new CFtmDataPair("EPT", 1));
            mylist.Add(new CFtmDataPair("ET", 2));

            ComboDataBind(cboXptType, mylist);

            mylist = new ArrayList();
            // One list object is bound to all three action combos, so they offer the same codes:
            // Skip 0, Override 1, Default 2.
            mylist.Add(new CFtmDataPair("Skip", 0));
            mylist.Add(new CFtmDataPair("Override", 1));
            mylist.Add(new CFtmDataPair("Default", 2));

            ComboDataBind(cboIqGainOvrType, mylist);
            ComboDataBind(cboEnvScaleOvrType, mylist);
            ComboDataBind(cboDelayOvrType, mylist);

            mylist = new ArrayList();
            // PA states run from 0 to 7, with display text equal to the value sent.
            mylist.Add(new CFtmDataPair("0", 0));
            mylist.Add(new CFtmDataPair("1", 1));
            mylist.Add(new CFtmDataPair("2", 2));
            mylist.Add(new CFtmDataPair("3", 3));
            mylist.Add(new CFtmDataPair("4", 4));
            mylist.Add(new CFtmDataPair("5", 5));
            mylist.Add(new CFtmDataPair("6", 6));
            mylist.Add(new CFtmDataPair("7", 7));

            ComboDataBind(cboPaState, mylist);

            #endregion

            // Initialize your controls below.
            #region Controls Initialization

            //   Common syntax: "AddControl(reference_handle, default_value, help_guide)"

            AddControl(cboDevice, 0, "");
            AddControl(cboXptType, 1, "");   // 0 for APT, 1 for EPT, 2 for ET
            // All three action combos default to 1 (Override); IQ gain starts at 622 and envelope
            // scale at 1024.
            AddControl(cboIqGainOvrType, 1, "");
            AddControl(txtIqGain, "622", "");
            AddControl(cboEnvScaleOvrType, 1, "");
            AddControl(txtEnvScale, "1024", "");
            // RGI starts at 90, PA bias at 3400 and PA current at 0; all three go out as
            // FTM_USHORT.
            AddControl(txtRgi, "90", "");
            AddControl(txtPaBias, "3400", "");
            AddControl(cboPaState, 0, "");
            AddControl(txtPaCurr, "0", "");
            AddControl(cboDelayOvrType, 1, "");
            // The delay is in tenths of a nanosecond, so entering 25 means 2.5 ns.
            AddControl(txtDelay, "0", "Delay is in units of 0.1ns");   // Unit is 0.1nS

            #endregion

            #region ftmActions creation

            ftmAction action = new ftmAction(this);

            #region Controls Initialization

            ftmCtrlData Qinput1;
            Qinput1 = new ftmCtrlData(cboDevice, FTMDATASIZE.FTM_UCHAR);

            ftmCtrlData Qinput2;
            // The xPT type is the only selector sent as a signed FTM_CHAR; device, PA state and
            // the three action codes use FTM_UCHAR.
            Qinput2 = new ftmCtrlData(cboXptType, FTMDATASIZE.FTM_CHAR);

            ftmCtrlData Qinput3;
            Qinput3 = new ftmCtrlData(cboIqGainOvrType, FTMDATASIZE.FTM_UCHAR);

            ftmCtrlData Qinput4;
            // IQ gain, envelope scale and delay are the only inputs sent as FTM_LONG.
            Qinput4 = new ftmCtrlData(txtIqGain, FTMDATASIZE.FTM_LONG);

            ftmCtrlData Qinput5;
            Qinput5 = new ftmCtrlData(cboEnvScaleOvrType, FTMDATASIZE.FTM_UCHAR);

            ftmCtrlData Qinput6;
            Qinput6 = new ftmCtrlData(txtEnvScale, FTMDATASIZE.FTM_LONG);

            ftmCtrlData Qinput7;
            Qinput7 = new ftmCtrlData(txtRgi, FTMDATASIZE.FTM_USHORT);

            ftmCtrlData Qinput8;
            Qinput8 = new ftmCtrlData(txtPaBias, FTMDATASIZE.FTM_USHORT);

            ftmCtrlData Qinput9;
            Qinput9 = new ftmCtrlData(cboPaState, FTMDATASIZE.FTM_UCHAR);

            ftmCtrlData Qinput10;
            Qinput10 = new ftmCtrlData(txtPaCurr, FTMDATASIZE.FTM_USHORT);

            ftmCtrlData Qinput11;
            Qinput11 = new ftmCtrlData(cboDelayOvrType, FTMDATASIZE.FTM_UCHAR);

            ftmCtrlData Qinput12;
            Qinput12 = new ftmCtrlData(txtDelay, FTMDATASIZE.FTM_LONG);

            // Inputs are added in the same order as the tab order: device, xPT type, then each
            // action before its value, with RGI, PA bias, PA state and PA current placed between
            // envelope scale and delay.
            action.addInput(Qinput1);
            action.addInput(Qinput2);
            action.addInput(Qinput3);
            action.addInput(Qinput4);
            action.addInput(Qinput5);
            action.addInput(Qinput6);
            action.addInput(Qinput7);
            action.addInput(Qinput8);
            action.addInput(Qinput9);
            action.addInput(Qinput10);
            action.addInput(Qinput11);
            action.addInput(Qinput12);
            #endregion

            action.apiTestName = "QLIB_FTM_XPT_TXAGC_OVERRIDE";
            action.testBriefDesp = "Performs xPT Tx AGC Override";

            #endregion

            #region Buttons and Events
            ArrayList q = new ArrayList();

            q.Add(action);

            // The Execute button and every input's Enter event share the one-action list q.
            Actions2Button(q, bnTxAgcOverride);

            Actions2Control_OnEnter(q, cboDevice);
            Actions2Control_OnEnter(q, cboXptType);
            Actions2Control_OnEnter(q, cboIqGainOvrType);
            Actions2Control_OnEnter(q, txtIqGain);
            Actions2Control_OnEnter(q, cboEnvScaleOvrType);
            Actions2Control_OnEnter(q, txtEnvScale);
            Actions2Control_OnEnter(q, txtRgi);
            Actions2Control_OnEnter(q, txtPaBias);
            Actions2Control_OnEnter(q, cboPaState);
            Actions2Control_OnEnter(q, txtPaCurr);
            Actions2Control_OnEnter(q, cboDelayOvrType);
            Actions2Control_OnEnter(q, txtDelay);

            #endregion
            #region Load Value File
            // Runs after AddControl has given every control its default.
            loadDefaultValues_V2();
            #endregion
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only when called with disposing true, not from a
            // finalizer; base cleanup runs either way.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.cboPaState = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPaCurr = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtPaBias = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtRgi = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtEnvScale = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtIqGain = new System.Windows.Forms.TextBox();
            this.cboXptType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboDevice = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bnTxAgcOverride = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtDelay = new System.Windows.Forms.TextBox();
            this.cboIqGainOvrType = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cboEnvScaleOvrType = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cboDelayOvrType = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cboPaState
            // 
            this.cboPaState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPaState.Location = new System.Drawing.Point(4, 216);
            this.cboPaState.Name = "cboPaState";
            this.cboPaState.Size = new System.Drawing.Size(100, 21);
            this.cboPaState.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(108, 244);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 16);
            this.label2.TabIndex = 31;
            this.label2.Text = "PA Current";
            // 
            // txtPaCurr
            // 
            this.txtPaCurr.Location = new System.Drawing.Point(4, 242);
            this.txtPaCurr.Name = "txtPaCurr";
            this.txtPaCurr.Size = new System.Drawing.Size(100, 20);
            this.txtPaCurr.TabIndex = 9;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(108, 192);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 16);
            this.label7.TabIndex = 27;
            this.label7.Text = "PA Bias";
            // 
            // txtPaBias
            // 
            this.txtPaBias.Location = new System.Drawing.Point(4, 190);
            this.txtPaBias.Name = "txtPaBias";
            this.txtPaBias.Size = new System.Drawing.Size(100, 20);
            this.txtPaBias.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(108, 166);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 16);
            this.label5.TabIndex = 25;
            this.label5.Text = "RGI";
            // 
            // txtRgi
            // 
            this.txtRgi.Location = new System.Drawing.Point(4, 164);
            this.txtRgi.Name = "txtRgi";
            this.txtRgi.Size = new System.Drawing.Size(100, 20);
            this.txtRgi.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(108, 140);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 16);
            this.label4.TabIndex = 23;
            this.label4.Text = "Env Scale";
            // 
            // txtEnvScale
            // 
            this.txtEnvScale.Location = new System.Drawing.Point(4, 138);
            this.txtEnvScale.Name = "txtEnvScale";
            this.txtEnvScale.Size = new System.Drawing.Size(100, 20);
            this.txtEnvScale.TabIndex = 5;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(108, 87);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(43, 16);
            this.label8.TabIndex = 19;
            this.label8.Text = "IQ Gain";
            // 
            // txtIqGain
            // 
            this.txtIqGain.Location = new System.Drawing.Point(4, 85);
            this.txtIqGain.Name = "txtIqGain";
            this.txtIqGain.Size = new System.Drawing.Size(100, 20);
            this.txtIqGain.TabIndex = 3;
            // 
            // cboXptType
            // 
            this.cboXptType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboXptType.Location = new System.Drawing.Point(4, 31);
            this.cboXptType.Name = "cboXptType";
            this.cboXptType.Size = new System.Drawing.Size(100, 21);
            this.cboXptType.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(108, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "xPT Type";
            // 
            // cboDevice
            // 
            this.cboDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDevice.Location = new System.Drawing.Point(4, 4);
            this.cboDevice.Name = "cboDevice";
            this.cboDevice.Size = new System.Drawing.Size(100, 21);
            this.cboDevice.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(108, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Device";
            // 
            // bnTxAgcOverride
            // 
            this.bnTxAgcOverride.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnTxAgcOverride.Location = new System.Drawing.Point(3, 321);
            this.bnTxAgcOverride.Name = "bnTxAgcOverride";
            this.bnTxAgcOverride.Size = new System.Drawing.Size(110, 20);
            this.bnTxAgcOverride.TabIndex = 12;
            this.bnTxAgcOverride.Text = "Execute";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(108, 218);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(51, 16);
            this.label6.TabIndex = 32;
            this.label6.Text = "PA State";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(110, 298);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 16);
            this.label9.TabIndex = 34;
            this.label9.Text = "Delay (0.1nS)";
            // 
            // txtDelay
            // 
            this.txtDelay.Location = new System.Drawing.Point(4, 295);
            this.txtDelay.Name = "txtDelay";
            this.txtDelay.Size = new System.Drawing.Size(100, 20);
            this.txtDelay.TabIndex = 11;
            // 
            // cboIqGainOvrType
            // 
            this.cboIqGainOvrType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIqGainOvrType.Location = new System.Drawing.Point(4, 58);
            this.cboIqGainOvrType.Name = "cboIqGainOvrType";
            this.cboIqGainOvrType.Size = new System.Drawing.Size(100, 21);
            this.cboIqGainOvrType.TabIndex = 2;
            // 
            // label10
            // 
            this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label10.Location = new System.Drawing.Point(108, 60);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(91, 16);
            this.label10.TabIndex = 36;
            this.label10.Text = "IQ Gain Action";
            // 
            // cboEnvScaleOvrType
            // 
            this.cboEnvScaleOvrType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEnvScaleOvrType.Location = new System.Drawing.Point(4, 111);
            this.cboEnvScaleOvrType.Name = "cboEnvScaleOvrType";
            this.cboEnvScaleOvrType.Size = new System.Drawing.Size(100, 21);
            this.cboEnvScaleOvrType.TabIndex = 4;
            // 
            // label11
            // 
            this.label11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label11.Location = new System.Drawing.Point(108, 113);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(103, 16);
            this.label11.TabIndex = 38;
            this.label11.Text = "Env Scale Action";
            // 
            // cboDelayOvrType
            // 
            this.cboDelayOvrType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDelayOvrType.Location = new System.Drawing.Point(4, 268);
            this.cboDelayOvrType.Name = "cboDelayOvrType";
            this.cboDelayOvrType.Size = new System.Drawing.Size(100, 21);
            this.cboDelayOvrType.TabIndex = 10;
            // 
            // label12
            // 
            this.label12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label12.Location = new System.Drawing.Point(108, 270);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(91, 16);
            this.label12.TabIndex = 40;
            this.label12.Text = "Delay Action";
            // 
            // pageXptTxAgcOverride
            // 
            this.Controls.Add(this.cboDelayOvrType);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.cboEnvScaleOvrType);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.cboIqGainOvrType);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtDelay);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cboPaState);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPaCurr);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtPaBias);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtRgi);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtEnvScale);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtIqGain);
            this.Controls.Add(this.cboXptType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboDevice);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bnTxAgcOverride);
            this.Name = "pageXptTxAgcOverride";
            this.Size = new System.Drawing.Size(212, 346);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
