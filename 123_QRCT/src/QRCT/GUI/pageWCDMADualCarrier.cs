/*
 * Implements a WinForms test page, built on genericTestApi, for WCDMA dual-carrier receive
 * testing. The constructor first builds the layout, then wires FTM actions onto the controls. An
 * RF mode combo box sends a mode id followed by the chosen band. Two uplink channel boxes feed a
 * button that sends both channels together. The embedded sub-pages are each bound to the primary
 * chain (WCDMA_RF) or the diversity chain (WCDMA_RX1), so the same sub-page types serve both
 * chains.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
    /// <summary>
    /// WCDMA Dual carrier test page.
    /// </summary>
    public class pageWCDMADualCarrier : QRCT.GUI.genericTestApi
    {
        #region Define the controls and generic variables
        /// <summary>
        /// Uplink channel inputs. Each is read as an unsigned 16-bit value by the action that
        /// DualCarrierEnable binds to bnDualCarrierEnable.
        /// </summary>
        private System.Windows.Forms.TextBox txtULchannel1;
        private System.Windows.Forms.Button bnDualCarrierEnable;
        private System.Windows.Forms.TextBox txtULchannel0;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Band selector. SetRfMode fills it with display/value pairs and attaches the mode-setting
        /// actions to it.
        /// </summary>
        private System.Windows.Forms.ComboBox cboBoxMode;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.GroupBox groupBox17;
        private System.Windows.Forms.GroupBox groupBox18;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.GroupBox groupBox20;
        private System.Windows.Forms.GroupBox groupBox21;
        /// <summary>
        /// Embedded sub-pages. Each one becomes active only after its AddActions call in the
        /// constructor, which fixes the FTM mode id it works on.
        /// </summary>
        private pageGetRxAGC pageDivGetRxAGC;
        private pageWCDMARxLNAOffset pageWCDMADivRxLNAOffset;
        private pageSetRxLNARange pageDiversitySetLNARange;
        private System.Windows.Forms.TextBox txtDC1DivSetDVGA;
        private System.Windows.Forms.Button bnDC1DivSetDVGA;
        private pageGetRxAGC pagePriRxGetRxAGC;
        private pageSetRxLNARange pageSetPriRxLNARange;
        private pageSetRxLNARange pageSetDivRxLNARange;
        private pageWCDMARxDVGAOffset pageWCDMAPriRxDVGAOffset;
        private pageWCDMARxDVGAOffset pageWCDMADivRxDVGAOffset;
        private System.Windows.Forms.GroupBox groupBox5;
        private pageWCDMARxLNAOffset pageWCDMAPriRxLNAOffset;
        private pageDCGetRxAGC pageDCDRxGetRxAGC2;
        private pageDCGetRxAGC pageDCPRxGetRxAGC1;
        private pageDCGetRxAGC pageDCDRxGetRxAGC;
        private pageDCWCDMARxDVGAOffset pageDCWCDMAPriRxDVGAOffset;
        private pageDCWCDMARxDVGAOffset pageDCWCDMADivRxDVGAOffset;
        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion


        #region<summary> Constructor </summary>
        /// <summary>
        /// Builds the page. The fixed order matters: controls first, then action bindings, then the
        /// Load hook.
        /// </summary>
        public pageWCDMADualCarrier()
        {
            // Must run before every binding call below, because those calls read control fields
            // that are only assigned here. Calling them earlier would dereference null fields.
            InitializeComponent();
            this.testApiTitle = "WCDMA Dual Carrier";
            // The primary-chain sub-pages are bound first, then the diversity ones. Each pair of
            // calls covers carrier 0 and carrier 1.
            SetRfMode();
            DualCarrierEnable();
            GetDualCarr0PriRxAGC();
            GetDualCarr1PriRxAGC();
            DualCarr0PriRxDVGA();
            DualCarr1PriRxDVGA();
            SetPriRxLnaRange();
            SetPriRxLnaOffset();
            GetDualCarr0DivRxAGC();
            GetDualCarr1DivRxAGC();
            DualCarr0DivRxDVGA();
            DualCarr1DivRxDVGA();
            SetDivRxLnaRange();
            SetDivRxLnaOffset();
            // Hooked last so that default values are applied on Load, when every action and
            // control is already registered.
            this.Load += new EventHandler(this.loadDefaultValues_Load_V2);
        }
        #endregion

        #region Enable dual carrier and define ftm action UL channel 0 and 1
        /// <summary>
        /// add action to enable dual carrier
        /// </summary>
        private void DualCarrierEnable()
        {
            // Registers both uplink text boxes with the base class under the given descriptions.
            AddControl(txtULchannel0, "", "Uplink channel 0");
            AddControl(txtULchannel1, "", "Uplink channel 1");

            this.apiToolTip.SetToolTip(this.bnDualCarrierEnable, "Enables the Dual Carrier mode");
            this.apiToolTip.SetToolTip(this.txtULchannel0, "Enter uplink channel 0 here");
            this.apiToolTip.SetToolTip(this.txtULchannel1, "Enter uplink channel 1 here");

            // Both uplink fields share the base class key handler digitOnly_KeyPress.
            this.txtULchannel0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(digitOnly_KeyPress);
            this.txtULchannel1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(digitOnly_KeyPress);

            // One action carries both channels. Channel 0 is added as the first input and channel
            // 1 as the second, each sized FTM_USHORT, so values range from 0 to 65535.
            ftmAction ul_enable = new ftmAction(this);
            ftmCtrlData ulcarr0 = new ftmCtrlData(txtULchannel0, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData ulcarr1 = new ftmCtrlData(txtULchannel1, FTMDATASIZE.FTM_USHORT);
            ul_enable.addInput(ulcarr0);
            ul_enable.addInput(ulcarr1);
            ul_enable.apiTestName = "QLIB_FTM_SET_MULTI_CHAN";
            ul_enable.testBriefDesp = "Enables the Dual Carrier mode";

            // Wraps the single action in a list because Actions2Button takes a list of actions for
            // the button.
            ArrayList tmpActions = new ArrayList();
            tmpActions.Add(ul_enable);
            this.Actions2Button(tmpActions, this.bnDualCarrierEnable);

        }

        #endregion

        #region Get Dual ARFCN0 Primary Rx AGC
        /// <summary>
        /// Get Dual ARFCN0 Primary Rx AGC
        /// </summary>
        private void GetDualCarr0PriRxAGC()
        {
            // Carrier 0 primary AGC reading uses the general pageGetRxAGC type, while carrier 1
            // uses pageDCGetRxAGC.
            pagePriRxGetRxAGC.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
        }
        #endregion

        #region Get Dual ARFCN1 Primary Rx AGC
        /// <summary>
        /// Get Dual ARFCN1 Primary Rx AGC
        /// </summary>
        private void GetDualCarr1PriRxAGC()
        {
            // Carrier 1 primary uses the same WCDMA_RF mode id as carrier 0; only the sub-page
            // type differs.
            pageDCPRxGetRxAGC1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
        }
        #endregion

        #region Set dual ARFCN1 primary Rx DVGA offset
        /// <summary>
        /// Set dual ARFCN1 primary Rx DVGA offset
        /// </summary>
        private void DualCarr1PriRxDVGA()
        {
            // This sub-page sits in the group labelled as test only, not for calibration.
            pageDCWCDMAPriRxDVGAOffset.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
        }
        #endregion

        #region Set dual ARFCN1 diversity Rx DVGA offset
        /// <summary>
        /// Set dual ARFCN1 diversity Rx DVGA offset
        /// </summary>
        private void DualCarr1DivRxDVGA()
        {
            // Diversity sub-pages receive WCDMA_RX1 instead of WCDMA_RF, and that is the only
            // difference from the primary calls.
            pageDCWCDMADivRxDVGAOffset.AddActions(QMSL_FTM_MODE_ID.WCDMA_RX1, "");
        }
        #endregion

        #region Get dual ARFCN0 diversity Rx AGC
        /// <summary>
        /// Get dual ARFCN0 diversity Rx AGC
        /// </summary>
        private void GetDualCarr0DivRxAGC()
        {
            // Carrier 0 diversity AGC uses the same pageGetRxAGC type as the primary chain, with
            // the diversity mode id.
            pageDivGetRxAGC.AddActions(QMSL_FTM_MODE_ID.WCDMA_RX1, "");
        }
        #endregion

        #region Get dual ARFCN1 diversity Rx AGC
        /// <summary>
        /// Get dual ARFCN1 diversity Rx AGC
        /// </summary>
        private void GetDualCarr1DivRxAGC()
        {
            pageDCDRxGetRxAGC.AddActions(QMSL_FTM_MODE_ID.WCDMA_RX1, "");
        }
        #endregion

        #region Set primary Rx LNA range
        /// <summary>
        /// Set primary Rx LNA range
        /// </summary>
        private void SetPriRxLnaRange()
        {
            // The primary and diversity LNA range sub-pages are separate pageSetRxLNARange
            // instances, so each keeps its own mode id.
            pageSetPriRxLNARange.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
        }
        #endregion

        #region Set diversity Rx LNA range
        /// <summary>
        /// Set diversity Rx LNA range
        /// </summary>
        private void SetDivRxLnaRange()
        {
            pageSetDivRxLNARange.AddActions(QMSL_FTM_MODE_ID.WCDMA_RX1, "");
        }
        #endregion

        #region Set primary Rx LNA offset
        /// <summary>
        /// Set primary Rx LNA offset
        /// </summary>
        private void SetPriRxLnaOffset()
        {
            // The LNA offset page is shared by both carriers on the primary chain; there is only
            // one per chain.
            pageWCDMAPriRxLNAOffset.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
        }
        #endregion

        #region Set diversity Rx LNA offset
        /// <summary>
        /// Set diversity Rx LNA offset
        /// </summary>
        private void SetDivRxLnaOffset()
        {
            pageWCDMADivRxLNAOffset.AddActions(QMSL_FTM_MODE_ID.WCDMA_RX1, "");
        }
        #endregion

        #region Set dual ARFCN0 primary Rx DVGA offset
        /// <summary>
        /// Set dual ARFCN0 primary Rx DVGA offset
        /// </summary>
        private void DualCarr0PriRxDVGA()
        {
            // Carrier 0 DVGA offset uses pageWCDMARxDVGAOffset, whereas carrier 1 uses
            // pageDCWCDMARxDVGAOffset.
            pageWCDMAPriRxDVGAOffset.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
        }
        #endregion

        #region Set dual ARFCN0 diversity Rx DVGA
        /// <summary>
        /// Set dual ARFCN0 diversity Rx DVGA
        /// </summary>
        private void DualCarr0DivRxDVGA()
        {
            pageWCDMADivRxDVGAOffset.AddActions(QMSL_FTM_MODE_ID.WCDMA_RX1, "");
        }
        #endregion


        #region Set RF mode
        /// <summary>
        /// added the ActionHandler to the Set WCDMA RF mode action
        /// </summary>
        private void SetRfMode()
        {
            // The first entry is an empty pair, so the combo box opens on a blank item rather than
            // on a band.
            ArrayList bandList = new ArrayList();
            bandList.Add(new CFtmDataPair("", ""));
            // Each pair maps the label shown to the user to the phone mode enum value sent when
            // that item is selected.
            bandList.Add(new CFtmDataPair("Band I", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_IMT));
            bandList.Add(new CFtmDataPair("Band II Gen", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_1900B));
            bandList.Add(new CFtmDataPair("Band II Add", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_1900A));
            bandList.Add(new CFtmDataPair("Band III", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_1800));
            bandList.Add(new CFtmDataPair("Band IV", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_BC4));
            bandList.Add(new CFtmDataPair("Band V Gen", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_800));
            bandList.Add(new CFtmDataPair("Band V Add", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_800A));
            bandList.Add(new CFtmDataPair("Band VIII", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_BC8));
            bandList.Add(new CFtmDataPair("Band IX", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_BC9));
            bandList.Add(new CFtmDataPair("Band XI", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_1500));
            bandList.Add(new CFtmDataPair("Band XIX", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_BC19));
            // Binds the pairs to the combo box. Its DropDownList style limits the choice to these
            // entries.
            this.ComboDataBind(this.cboBoxMode, bandList);

            // The mode id is a constant WCDMA_RF sent as FTM_UINT, independent of the selected
            // band.
            ftmValueData mode_setmodeid = new ftmValueData(QMSL_FTM_MODE_ID.WCDMA_RF, FTMDATASIZE.FTM_UINT);
            ftmAction ext_mdoeid = new ftmAction(this);
            ext_mdoeid.addInput(mode_setmodeid);
            ext_mdoeid.apiTestName = "QLIB_FTM_SET_MODE_ID";

            // The selected band value is sent as FTM_USHORT.
            ftmCtrlData mode_setmode = new ftmCtrlData(this.cboBoxMode, FTMDATASIZE.FTM_USHORT);
            ftmAction tmpActionMode = new ftmAction(this);
            tmpActionMode.addInput(mode_setmode);
            tmpActionMode.apiTestName = "QLIB_FTM_SET_MODE";
            tmpActionMode.testBriefDesp = "Set FTM RF Mode";

            // The mode id action is added ahead of the band action, so the list holds the mode id
            // first and the mode second.
            ArrayList list = new ArrayList();
            list.Add(ext_mdoeid);
            list.Add(tmpActionMode);
            this.Actions2ComboBox(list, this.cboBoxMode);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Releases the component container only on explicit disposal. The base class is disposed
        /// in both cases.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Layout is suspended on every group box and the page, and resumed once all child controls
        /// have been added. groupBox2 holds the primary-chain sub-pages and groupBox16 holds the
        /// diversity-chain ones, with matching inner positions.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtULchannel1 = new System.Windows.Forms.TextBox();
            this.bnDualCarrierEnable = new System.Windows.Forms.Button();
            this.txtULchannel0 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboBoxMode = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.pageWCDMAPriRxLNAOffset = new QRCT.GUI.pageWCDMARxLNAOffset();
            this.pageSetPriRxLNARange = new QRCT.GUI.pageSetRxLNARange();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.pagePriRxGetRxAGC = new QRCT.GUI.pageGetRxAGC();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.pageWCDMAPriRxDVGAOffset = new QRCT.GUI.pageWCDMARxDVGAOffset();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.pageSetDivRxLNARange = new QRCT.GUI.pageSetRxLNARange();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.pageWCDMADivRxLNAOffset = new QRCT.GUI.pageWCDMARxLNAOffset();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.pageDivGetRxAGC = new QRCT.GUI.pageGetRxAGC();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.pageWCDMADivRxDVGAOffset = new QRCT.GUI.pageWCDMARxDVGAOffset();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.pageDCDRxGetRxAGC2 = new QRCT.GUI.pageDCGetRxAGC();
            this.pageDiversitySetLNARange = new QRCT.GUI.pageSetRxLNARange();
            this.txtDC1DivSetDVGA = new System.Windows.Forms.TextBox();
            this.bnDC1DivSetDVGA = new System.Windows.Forms.Button();
            this.pageDCPRxGetRxAGC1 = new QRCT.GUI.pageDCGetRxAGC();
            this.pageDCDRxGetRxAGC = new QRCT.GUI.pageDCGetRxAGC();
            this.pageDCWCDMAPriRxDVGAOffset = new QRCT.GUI.pageDCWCDMARxDVGAOffset();
            this.pageDCWCDMADivRxDVGAOffset = new QRCT.GUI.pageDCWCDMARxDVGAOffset();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.groupBox20.SuspendLayout();
            this.groupBox21.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtULchannel1
            // 
            this.txtULchannel1.Location = new System.Drawing.Point(8, 48);
            this.txtULchannel1.Name = "txtULchannel1";
            this.txtULchannel1.TabIndex = 2;
            this.txtULchannel1.Text = "";
            // 
            // bnDualCarrierEnable
            // 
            this.bnDualCarrierEnable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnDualCarrierEnable.Location = new System.Drawing.Point(8, 72);
            this.bnDualCarrierEnable.Name = "bnDualCarrierEnable";
            this.bnDualCarrierEnable.Size = new System.Drawing.Size(110, 20);
            this.bnDualCarrierEnable.TabIndex = 3;
            this.bnDualCarrierEnable.Text = "Enable";
            // 
            // txtULchannel0
            // 
            this.txtULchannel0.Location = new System.Drawing.Point(8, 24);
            this.txtULchannel0.Name = "txtULchannel0";
            this.txtULchannel0.TabIndex = 1;
            this.txtULchannel0.Text = "";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(112, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "UL channel 0";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(112, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 16);
            this.label2.TabIndex = 10;
            this.label2.Text = "UL channel 1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtULchannel0);
            this.groupBox1.Controls.Add(this.bnDualCarrierEnable);
            this.groupBox1.Controls.Add(this.txtULchannel1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(16, 72);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(184, 112);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dual Carrier Enable";
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(112, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "RF Mode";
            // 
            // cboBoxMode
            // 
            this.cboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBoxMode.Location = new System.Drawing.Point(8, 24);
            this.cboBoxMode.Name = "cboBoxMode";
            this.cboBoxMode.Size = new System.Drawing.Size(100, 21);
            this.cboBoxMode.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox5);
            this.groupBox2.Controls.Add(this.pageSetPriRxLNARange);
            this.groupBox2.Controls.Add(this.groupBox8);
            this.groupBox2.Controls.Add(this.groupBox9);
            this.groupBox2.Controls.Add(this.groupBox4);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Location = new System.Drawing.Point(208, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(736, 408);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Primary Rx";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.pageWCDMAPriRxLNAOffset);
            this.groupBox5.Location = new System.Drawing.Point(264, 264);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(360, 136);
            this.groupBox5.TabIndex = 9;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "LNA Offset";
            // 
            // pageWCDMAPriRxLNAOffset
            // 
            this.pageWCDMAPriRxLNAOffset.AutoScroll = true;
            this.pageWCDMAPriRxLNAOffset.Location = new System.Drawing.Point(8, 32);
            this.pageWCDMAPriRxLNAOffset.Name = "pageWCDMAPriRxLNAOffset";
            this.pageWCDMAPriRxLNAOffset.Size = new System.Drawing.Size(344, 88);
            this.pageWCDMAPriRxLNAOffset.TabIndex = 0;
            // 
            // pageSetPriRxLNARange
            // 
            this.pageSetPriRxLNARange.AutoScroll = true;
            this.pageSetPriRxLNARange.Location = new System.Drawing.Point(24, 184);
            this.pageSetPriRxLNARange.Name = "pageSetPriRxLNARange";
            this.pageSetPriRxLNARange.Size = new System.Drawing.Size(192, 24);
            this.pageSetPriRxLNARange.TabIndex = 2;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.pagePriRxGetRxAGC);
            this.groupBox8.Location = new System.Drawing.Point(8, 24);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(248, 72);
            this.groupBox8.TabIndex = 7;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Carrier 0 Rx AGC";
            // 
            // pagePriRxGetRxAGC
            // 
            this.pagePriRxGetRxAGC.AutoScroll = true;
            this.pagePriRxGetRxAGC.Location = new System.Drawing.Point(8, 16);
            this.pagePriRxGetRxAGC.Name = "pagePriRxGetRxAGC";
            this.pagePriRxGetRxAGC.Size = new System.Drawing.Size(232, 40);
            this.pagePriRxGetRxAGC.TabIndex = 6;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.pageWCDMAPriRxDVGAOffset);
            this.groupBox9.Location = new System.Drawing.Point(264, 32);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(320, 112);
            this.groupBox9.TabIndex = 8;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Dual Carrier 0 DVGA Offset";
            // 
            // pageWCDMAPriRxDVGAOffset
            // 
            this.pageWCDMAPriRxDVGAOffset.AutoScroll = true;
            this.pageWCDMAPriRxDVGAOffset.Location = new System.Drawing.Point(16, 24);
            this.pageWCDMAPriRxDVGAOffset.Name = "pageWCDMAPriRxDVGAOffset";
            this.pageWCDMAPriRxDVGAOffset.Size = new System.Drawing.Size(288, 72);
            this.pageWCDMAPriRxDVGAOffset.TabIndex = 6;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.pageDCWCDMAPriRxDVGAOffset);
            this.groupBox4.Location = new System.Drawing.Point(264, 152);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(360, 104);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Dual Carrier 1 DVGA Offset (Test only, Not for Cal)";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pageDCPRxGetRxAGC1);
            this.groupBox3.Location = new System.Drawing.Point(8, 104);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(248, 64);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Carrier 1 Rx AGC";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cboBoxMode);
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.Location = new System.Drawing.Point(16, 8);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(184, 56);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "RF Mode";
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.pageSetDivRxLNARange);
            this.groupBox16.Controls.Add(this.groupBox17);
            this.groupBox16.Controls.Add(this.groupBox19);
            this.groupBox16.Controls.Add(this.groupBox20);
            this.groupBox16.Controls.Add(this.groupBox21);
            this.groupBox16.Controls.Add(this.groupBox18);
            this.groupBox16.Location = new System.Drawing.Point(208, 424);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(736, 416);
            this.groupBox16.TabIndex = 6;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "Diversity Rx";
            this.groupBox16.Enter += new System.EventHandler(this.groupBox16_Enter);
            // 
            // pageSetDivRxLNARange
            // 
            this.pageSetDivRxLNARange.AutoScroll = true;
            this.pageSetDivRxLNARange.Location = new System.Drawing.Point(32, 192);
            this.pageSetDivRxLNARange.Name = "pageSetDivRxLNARange";
            this.pageSetDivRxLNARange.Size = new System.Drawing.Size(192, 24);
            this.pageSetDivRxLNARange.TabIndex = 9;
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.pageWCDMADivRxLNAOffset);
            this.groupBox17.Location = new System.Drawing.Point(264, 264);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(360, 136);
            this.groupBox17.TabIndex = 2;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "LNA Offset";
            // 
            // pageWCDMADivRxLNAOffset
            // 
            this.pageWCDMADivRxLNAOffset.AutoScroll = true;
            this.pageWCDMADivRxLNAOffset.Location = new System.Drawing.Point(8, 32);
            this.pageWCDMADivRxLNAOffset.Name = "pageWCDMADivRxLNAOffset";
            this.pageWCDMADivRxLNAOffset.Size = new System.Drawing.Size(344, 88);
            this.pageWCDMADivRxLNAOffset.TabIndex = 0;
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.pageDivGetRxAGC);
            this.groupBox19.Location = new System.Drawing.Point(8, 24);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(248, 72);
            this.groupBox19.TabIndex = 7;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "Carrier 0 Rx AGC";
            // 
            // pageDivGetRxAGC
            // 
            this.pageDivGetRxAGC.AutoScroll = true;
            this.pageDivGetRxAGC.Location = new System.Drawing.Point(8, 16);
            this.pageDivGetRxAGC.Name = "pageDivGetRxAGC";
            this.pageDivGetRxAGC.Size = new System.Drawing.Size(232, 40);
            this.pageDivGetRxAGC.TabIndex = 6;
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.pageWCDMADivRxDVGAOffset);
            this.groupBox20.Location = new System.Drawing.Point(264, 32);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(320, 112);
            this.groupBox20.TabIndex = 8;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "Dual Carrier 0 DVGA Offset";
            // 
            // pageWCDMADivRxDVGAOffset
            // 
            this.pageWCDMADivRxDVGAOffset.AutoScroll = true;
            this.pageWCDMADivRxDVGAOffset.Location = new System.Drawing.Point(16, 24);
            this.pageWCDMADivRxDVGAOffset.Name = "pageWCDMADivRxDVGAOffset";
            this.pageWCDMADivRxDVGAOffset.Size = new System.Drawing.Size(288, 72);
            this.pageWCDMADivRxDVGAOffset.TabIndex = 6;
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.pageDCWCDMADivRxDVGAOffset);
            this.groupBox21.Location = new System.Drawing.Point(264, 152);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(360, 104);
            this.groupBox21.TabIndex = 1;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "Dual Carrier 1 DVGA Offset (Test only, Not for Cal)";
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.pageDCDRxGetRxAGC);
            this.groupBox18.Location = new System.Drawing.Point(8, 104);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(248, 64);
            this.groupBox18.TabIndex = 0;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Carrier 1 Rx AGC";
            this.groupBox18.Enter += new System.EventHandler(this.groupBox18_Enter);
            // 
            // pageDCDRxGetRxAGC2
            // 
            this.pageDCDRxGetRxAGC2.AutoScroll = true;
            this.pageDCDRxGetRxAGC2.Location = new System.Drawing.Point(0, 0);
            this.pageDCDRxGetRxAGC2.Name = "pageDCDRxGetRxAGC2";
            this.pageDCDRxGetRxAGC2.Size = new System.Drawing.Size(232, 40);
            this.pageDCDRxGetRxAGC2.TabIndex = 0;
            // 
            // pageDiversitySetLNARange
            // 
            this.pageDiversitySetLNARange.AutoScroll = true;
            this.pageDiversitySetLNARange.Location = new System.Drawing.Point(0, 0);
            this.pageDiversitySetLNARange.Name = "pageDiversitySetLNARange";
            this.pageDiversitySetLNARange.Size = new System.Drawing.Size(184, 24);
            this.pageDiversitySetLNARange.TabIndex = 0;
            // 
            // txtDC1DivSetDVGA
            // 
            this.txtDC1DivSetDVGA.Location = new System.Drawing.Point(0, 0);
            this.txtDC1DivSetDVGA.Name = "txtDC1DivSetDVGA";
            this.txtDC1DivSetDVGA.TabIndex = 0;
            this.txtDC1DivSetDVGA.Text = "";
            // 
            // bnDC1DivSetDVGA
            // 
            this.bnDC1DivSetDVGA.Location = new System.Drawing.Point(0, 0);
            this.bnDC1DivSetDVGA.Name = "bnDC1DivSetDVGA";
            this.bnDC1DivSetDVGA.TabIndex = 0;
            // 
            // pageDCPRxGetRxAGC1
            // 
            this.pageDCPRxGetRxAGC1.AutoScroll = true;
            this.pageDCPRxGetRxAGC1.Location = new System.Drawing.Point(8, 16);
            this.pageDCPRxGetRxAGC1.Name = "pageDCPRxGetRxAGC1";
            this.pageDCPRxGetRxAGC1.Size = new System.Drawing.Size(232, 40);
            this.pageDCPRxGetRxAGC1.TabIndex = 0;
            // 
            // pageDCDRxGetRxAGC
            // 
            this.pageDCDRxGetRxAGC.AutoScroll = true;
            this.pageDCDRxGetRxAGC.Location = new System.Drawing.Point(8, 16);
            this.pageDCDRxGetRxAGC.Name = "pageDCDRxGetRxAGC";
            this.pageDCDRxGetRxAGC.Size = new System.Drawing.Size(232, 40);
            this.pageDCDRxGetRxAGC.TabIndex = 1;
            // 
            // pageDCWCDMAPriRxDVGAOffset
            // 
            this.pageDCWCDMAPriRxDVGAOffset.AutoScroll = true;
            this.pageDCWCDMAPriRxDVGAOffset.Location = new System.Drawing.Point(16, 24);
            this.pageDCWCDMAPriRxDVGAOffset.Name = "pageDCWCDMAPriRxDVGAOffset";
            this.pageDCWCDMAPriRxDVGAOffset.Size = new System.Drawing.Size(288, 72);
            this.pageDCWCDMAPriRxDVGAOffset.TabIndex = 0;
            // 
            // pageDCWCDMADivRxDVGAOffset
            // 
            this.pageDCWCDMADivRxDVGAOffset.AutoScroll = true;
            this.pageDCWCDMADivRxDVGAOffset.Location = new System.Drawing.Point(16, 16);
            this.pageDCWCDMADivRxDVGAOffset.Name = "pageDCWCDMADivRxDVGAOffset";
            this.pageDCWCDMADivRxDVGAOffset.Size = new System.Drawing.Size(288, 72);
            this.pageDCWCDMADivRxDVGAOffset.TabIndex = 0;
            // 
            // pageWCDMADualCarrier
            // 
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox16);
            this.Name = "pageWCDMADualCarrier";
            this.Size = new System.Drawing.Size(968, 864);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox16.ResumeLayout(false);
            this.groupBox17.ResumeLayout(false);
            this.groupBox19.ResumeLayout(false);
            this.groupBox20.ResumeLayout(false);
            this.groupBox21.ResumeLayout(false);
            this.groupBox18.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void groupBox11_Enter(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Attached to groupBox16.Enter in InitializeComponent.
        /// </summary>
        private void groupBox16_Enter(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Attached to groupBox18.Enter in InitializeComponent.
        /// </summary>
        private void groupBox18_Enter(object sender, System.EventArgs e)
        {

        }
    }
}
