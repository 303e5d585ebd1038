/*
 * Builds a page for running an XO factory calibration through GNSS, with four input fields and
 * sixteen result fields. The constructor lays out the controls and sets the page title. It then
 * has configXoCal_Controls register each control with a default and a description, and pair it
 * with an FTM data size. Those pairs are gathered into one ftmAction, inputs first and then
 * outputs, and that action is handed over with the Perform button. Defaults are applied once at
 * construction, and again whenever Restore Defaults is clicked.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using QRCT;

namespace QRCT.GUI
{
    public class pageGpsOneGen8XoCal : genericTestApi
    {
        #region GUI Generated
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button bnReloadDefaults;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtXoCal_Offset;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtXoCal_CenterFreq;
        private System.Windows.Forms.ComboBox cboXoCal_XTAL;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtXoCal_Power;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button bnXoCal_Perform;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtXoCal_InitTemp;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtXoCal_DcXoFreqErr;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtXoCal_InitXoFrequErr;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtXoCal_FinalTemp;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtXoCal_C2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtXoCal_C3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtXoCal_C0;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtXoCal_C1;
        private System.Windows.Forms.Label labelT0;
        private System.Windows.Forms.TextBox txtXoCal_T0;
        /// <summary>
        /// panel2 is 220 pixels tall with AutoScroll and holds panel1, which is 463 pixels tall, so
        /// the result fields scroll inside the Results group rather than growing the page.
        /// </summary>
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtXoCal_CNo;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtXoCal_P;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtXoCal_T0P;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtXoCal_DcXoTrim;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtXoCal_InitXoTrim;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtXoCal_BranenoInd;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtXoCal_FailReason;
        /// <summary>
        /// Dispose disposes this container only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// The order matters here. InitializeComponent must run first because configXoCal_Controls
        /// reads the control fields, which are null until then. loadDefaultValues_V2 runs last,
        /// after AddControl has registered the defaults it restores.
        /// </summary>
        public pageGpsOneGen8XoCal()
            : base()
        {
            InitializeComponent();
            testApiTitle = "XO Calibration";
            configXoCal_Controls();
            loadDefaultValues_V2();
        }

        /// <summary>
        /// Runs once from the constructor. It registers every control's default, binds the XTAL
        /// choices, and assembles the single calibration action that is attached to the Perform
        /// button.
        /// </summary>
        private void configXoCal_Controls()
        {
            // Each pair couples a display string with a number. The numbers 1 and 2 fit the
            // one-byte FTM_UCHAR size given to this combo below.
            ArrayList xtalArrayList = new ArrayList();
            xtalArrayList.Add(new CFtmDataPair("TCXOMGR_XTAL_2016", 1));
            xtalArrayList.Add(new CFtmDataPair("TCXOMGR_XTAL_2520", 2));

            // The list is bound before AddControl so the combo already holds its items when its
            // default of 0 is registered.
            ComboDataBind(cboXoCal_XTAL, xtalArrayList);

            // These values are the defaults restored by loadDefaultValues_V2. The centre frequency
            // is in kHz, so 1575420 kHz is 1575.42 MHz.
            AddControl(txtXoCal_CenterFreq, "1575420", "Center Frequency in KHz");
            AddControl(txtXoCal_Offset, "200", "Frequency offset from center, in Hz");
            AddControl(txtXoCal_Power, "-110", "Power level at antenna port, in dBm");
            AddControl(cboXoCal_XTAL, 0, "XTAL Type");

            // Every result field is registered with an empty string as its default, unlike the
            // inputs, which have numeric text.
            AddControl(txtXoCal_InitXoFrequErr, "", "Pre Factory Callibration frequency error, in HRPPM");
            AddControl(txtXoCal_DcXoFreqErr, "", "Post Coarse Callibration frequency error, in HRPPM");
            AddControl(txtXoCal_InitTemp, "", "Temperature before procedure, in degrees C");
            AddControl(txtXoCal_FinalTemp, "", "Temperature after procedure, in degrees C");
            AddControl(txtXoCal_C3, "", "C3 Coefficent");
            AddControl(txtXoCal_C2, "", "C2 Coefficent");
            AddControl(txtXoCal_C1, "", "C1 Coefficent");
            AddControl(txtXoCal_C0, "", "C0 Coefficent");
            AddControl(txtXoCal_T0, "", "Reference XO Temperature, in degress C");
            AddControl(txtXoCal_T0P, "", "Reference PMIC Temperature, in degress C");
            AddControl(txtXoCal_P, "", "PMIC compensation factor");
            AddControl(txtXoCal_CNo, "", "C/No returend by GNSS after last IQ capture, in dBHz");
            AddControl(txtXoCal_InitXoTrim, "", "Pre Factory Callibration XO Trim Capacitance");
            AddControl(txtXoCal_DcXoTrim, "", "Post XO Coarse Callibration XO Trim Capacitance");
            AddControl(txtXoCal_FailReason, "", "Failure Reason");
            AddControl(txtXoCal_BranenoInd, "", "Quality Indication");

            // A single action, built against this page, carries every input and output of the
            // calibration request.
            ftmAction XoCalApi = new ftmAction(this);

            ftmCtrlData inCenterFreq = new ftmCtrlData(txtXoCal_CenterFreq, FTMDATASIZE.FTM_ULONG);
            // Offset and power use the signed FTM_LONG size, which the -110 dBm power default
            // needs. The centre frequency uses the unsigned FTM_ULONG size.
            ftmCtrlData inOffset = new ftmCtrlData(txtXoCal_Offset, FTMDATASIZE.FTM_LONG);
            ftmCtrlData inPower = new ftmCtrlData(txtXoCal_Power, FTMDATASIZE.FTM_LONG);
            ftmCtrlData inXTAL = new ftmCtrlData(cboXoCal_XTAL, FTMDATASIZE.FTM_UCHAR);

            // Output sizes differ by field. The two temperatures are FTM_DOUBLE, the two trim
            // values are FTM_CHAR, and the failure reason and quality fields are FTM_STRING. The
            // frequency errors, coefficients, reference temperatures, compensation factor and C/No
            // are all FTM_LONG.
            ftmCtrlData outInitXoFrequErr = new ftmCtrlData(txtXoCal_InitXoFrequErr, FTMDATASIZE.FTM_LONG);
            ftmCtrlData outDcXoFreqErr = new ftmCtrlData(txtXoCal_DcXoFreqErr, FTMDATASIZE.FTM_LONG);
            ftmCtrlData outInitTemp = new ftmCtrlData(txtXoCal_InitTemp, FTMDATASIZE.FTM_DOUBLE);
            ftmCtrlData outFinalTemp = new ftmCtrlData(txtXoCal_FinalTemp, FTMDATASIZE.FTM_DOUBLE);
            ftmCtrlData outC3 = new ftmCtrlData(txtXoCal_C3, FTMDATASIZE.FTM_LONG);
            ftmCtrlData outC2 = new ftmCtrlData(txtXoCal_C2, FTMDATASIZE.FTM_LONG);
            ftmCtrlData outC1 = new ftmCtrlData(txtXoCal_C1, FTMDATASIZE.FTM_LONG);
            ftmCtrlData outC0 = new ftmCtrlData(txtXoCal_C0, FTMDATASIZE.FTM_LONG);
            ftmCtrlData outT0 = new ftmCtrlData(txtXoCal_T0, FTMDATASIZE.FTM_LONG);
            ftmCtrlData outT0P = new ftmCtrlData(txtXoCal_T0P, FTMDATASIZE.FTM_LONG);
            ftmCtrlData outP = new ftmCtrlData(txtXoCal_P, FTMDATASIZE.FTM_LONG);
            ftmCtrlData outCNo = new ftmCtrlData(txtXoCal_CNo, FTMDATASIZE.FTM_LONG);
            ftmCtrlData outInitXoTrim = new ftmCtrlData(txtXoCal_InitXoTrim, FTMDATASIZE.FTM_CHAR);
            ftmCtrlData outDcXoTrim = new ftmCtrlData(txtXoCal_DcXoTrim, FTMDATASIZE.FTM_CHAR);
            ftmCtrlData outFailReason = new ftmCtrlData(txtXoCal_FailReason, FTMDATASIZE.FTM_STRING);
            ftmCtrlData outBranenoInd = new ftmCtrlData(txtXoCal_BranenoInd, FTMDATASIZE.FTM_STRING);

            // The four inputs are added here, each once. Every control created above is added
            // exactly once, either as an input or as an output.
            XoCalApi.addInput(inCenterFreq);
            XoCalApi.addInput(inOffset);
            XoCalApi.addInput(inPower);
            XoCalApi.addInput(inXTAL);

            // Sixteen outputs follow, one for each text box in the Results panel.
            XoCalApi.addOutput(outInitXoFrequErr);
            XoCalApi.addOutput(outDcXoFreqErr);
            XoCalApi.addOutput(outInitTemp);
            XoCalApi.addOutput(outFinalTemp);
            XoCalApi.addOutput(outC3);
            XoCalApi.addOutput(outC2);
            XoCalApi.addOutput(outC1);
            XoCalApi.addOutput(outC0);
            XoCalApi.addOutput(outT0);
            XoCalApi.addOutput(outT0P);
            XoCalApi.addOutput(outP);
            XoCalApi.addOutput(outCNo);
            XoCalApi.addOutput(outInitXoTrim);
            XoCalApi.addOutput(outDcXoTrim);
            XoCalApi.addOutput(outFailReason);
            XoCalApi.addOutput(outBranenoInd);

            // The name of the QLIB function the action is meant to invoke, along with the
            // description shown for it.
            XoCalApi.apiTestName = "QLIB_GNSS_XO_Factory_Cal_Request_WithWait";
            XoCalApi.testBriefDesp = "Perform an XO factory calibration using the GNSS system";

            // The Perform button gets no Click handler in InitializeComponent, so this list,
            // passed to Actions2Button together with the button, is the only connection between
            // the button and the calibration action.
            ArrayList xoCalApiAL = new ArrayList();
            xoCalApiAL.Add(XoCalApi);
            Actions2Button(xoCalApiAL, bnXoCal_Perform);
        }

        /// <summary>
        /// Releases the designer container when disposing, then always lets the base class dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label19 = new System.Windows.Forms.Label();
            this.txtXoCal_BranenoInd = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtXoCal_FailReason = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtXoCal_DcXoTrim = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtXoCal_InitXoTrim = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtXoCal_CNo = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtXoCal_P = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtXoCal_T0P = new System.Windows.Forms.TextBox();
            this.labelT0 = new System.Windows.Forms.Label();
            this.txtXoCal_T0 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtXoCal_C0 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtXoCal_C1 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtXoCal_C2 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtXoCal_C3 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtXoCal_FinalTemp = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtXoCal_InitTemp = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtXoCal_DcXoFreqErr = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtXoCal_InitXoFrequErr = new System.Windows.Forms.TextBox();
            this.bnXoCal_Perform = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.cboXoCal_XTAL = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtXoCal_Power = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtXoCal_Offset = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtXoCal_CenterFreq = new System.Windows.Forms.TextBox();
            this.bnReloadDefaults = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.bnXoCal_Perform);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cboXoCal_XTAL);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtXoCal_Power);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtXoCal_Offset);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtXoCal_CenterFreq);
            this.groupBox1.Controls.Add(this.bnReloadDefaults);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(421, 451);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "XO Calibration";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.panel2);
            this.groupBox2.Location = new System.Drawing.Point(15, 176);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(400, 238);
            this.groupBox2.TabIndex = 20;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Results";
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Location = new System.Drawing.Point(2, 17);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(398, 220);
            this.panel2.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.txtXoCal_BranenoInd);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.txtXoCal_FailReason);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.txtXoCal_DcXoTrim);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.txtXoCal_InitXoTrim);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.txtXoCal_CNo);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.txtXoCal_P);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.txtXoCal_T0P);
            this.panel1.Controls.Add(this.labelT0);
            this.panel1.Controls.Add(this.txtXoCal_T0);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.txtXoCal_C0);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.txtXoCal_C1);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.txtXoCal_C2);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.txtXoCal_C3);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.txtXoCal_FinalTemp);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.txtXoCal_InitTemp);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.txtXoCal_DcXoFreqErr);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.txtXoCal_InitXoFrequErr);
            this.panel1.Location = new System.Drawing.Point(4, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(374, 463);
            this.panel1.TabIndex = 21;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(4, 438);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(88, 13);
            this.label19.TabIndex = 33;
            this.label19.Text = "Quality Indication";
            // 
            // txtXoCal_BranenoInd
            // 
            this.txtXoCal_BranenoInd.Location = new System.Drawing.Point(3, 407);
            this.txtXoCal_BranenoInd.Name = "txtXoCal_BranenoInd";
            this.txtXoCal_BranenoInd.Size = new System.Drawing.Size(337, 20);
            this.txtXoCal_BranenoInd.TabIndex = 32;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(4, 391);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(78, 13);
            this.label18.TabIndex = 31;
            this.label18.Text = "Failure Reason";
            // 
            // txtXoCal_FailReason
            // 
            this.txtXoCal_FailReason.Location = new System.Drawing.Point(3, 368);
            this.txtXoCal_FailReason.Name = "txtXoCal_FailReason";
            this.txtXoCal_FailReason.Size = new System.Drawing.Size(337, 20);
            this.txtXoCal_FailReason.TabIndex = 30;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(169, 342);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(101, 13);
            this.label17.TabIndex = 29;
            this.label17.Text = "Post XO Cal XO trim";
            // 
            // txtXoCal_DcXoTrim
            // 
            this.txtXoCal_DcXoTrim.Location = new System.Drawing.Point(3, 342);
            this.txtXoCal_DcXoTrim.Name = "txtXoCal_DcXoTrim";
            this.txtXoCal_DcXoTrim.Size = new System.Drawing.Size(158, 20);
            this.txtXoCal_DcXoTrim.TabIndex = 28;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(169, 316);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(112, 13);
            this.label16.TabIndex = 27;
            this.label16.Text = "Pre factory cal XO trim";
            // 
            // txtXoCal_InitXoTrim
            // 
            this.txtXoCal_InitXoTrim.Location = new System.Drawing.Point(3, 316);
            this.txtXoCal_InitXoTrim.Name = "txtXoCal_InitXoTrim";
            this.txtXoCal_InitXoTrim.Size = new System.Drawing.Size(158, 20);
            this.txtXoCal_InitXoTrim.TabIndex = 26;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(169, 290);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(162, 13);
            this.label15.TabIndex = 25;
            this.label15.Text = "C/No Returned by GNSS (dBHz)";
            // 
            // txtXoCal_CNo
            // 
            this.txtXoCal_CNo.Location = new System.Drawing.Point(3, 290);
            this.txtXoCal_CNo.Name = "txtXoCal_CNo";
            this.txtXoCal_CNo.Size = new System.Drawing.Size(158, 20);
            this.txtXoCal_CNo.TabIndex = 24;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(169, 264);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(136, 13);
            this.label14.TabIndex = 23;
            this.label14.Text = "PMIC Compensation Factor";
            // 
            // txtXoCal_P
            // 
            this.txtXoCal_P.Location = new System.Drawing.Point(3, 264);
            this.txtXoCal_P.Name = "txtXoCal_P";
            this.txtXoCal_P.Size = new System.Drawing.Size(158, 20);
            this.txtXoCal_P.TabIndex = 22;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(169, 238);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(99, 13);
            this.label13.TabIndex = 21;
            this.label13.Text = "Ref PMIC Temp (C)";
            // 
            // txtXoCal_T0P
            // 
            this.txtXoCal_T0P.Location = new System.Drawing.Point(3, 238);
            this.txtXoCal_T0P.Name = "txtXoCal_T0P";
            this.txtXoCal_T0P.Size = new System.Drawing.Size(158, 20);
            this.txtXoCal_T0P.TabIndex = 20;
            // 
            // labelT0
            // 
            this.labelT0.AutoSize = true;
            this.labelT0.Location = new System.Drawing.Point(169, 212);
            this.labelT0.Name = "labelT0";
            this.labelT0.Size = new System.Drawing.Size(88, 13);
            this.labelT0.TabIndex = 19;
            this.labelT0.Text = "Ref XO Temp (C)";
            // 
            // txtXoCal_T0
            // 
            this.txtXoCal_T0.Location = new System.Drawing.Point(3, 212);
            this.txtXoCal_T0.Name = "txtXoCal_T0";
            this.txtXoCal_T0.Size = new System.Drawing.Size(158, 20);
            this.txtXoCal_T0.TabIndex = 18;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(169, 186);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(71, 13);
            this.label12.TabIndex = 17;
            this.label12.Text = "C0 Coefficent";
            // 
            // txtXoCal_C0
            // 
            this.txtXoCal_C0.Location = new System.Drawing.Point(3, 186);
            this.txtXoCal_C0.Name = "txtXoCal_C0";
            this.txtXoCal_C0.Size = new System.Drawing.Size(158, 20);
            this.txtXoCal_C0.TabIndex = 16;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(169, 160);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(71, 13);
            this.label11.TabIndex = 15;
            this.label11.Text = "C1 Coefficent";
            // 
            // txtXoCal_C1
            // 
            this.txtXoCal_C1.Location = new System.Drawing.Point(3, 160);
            this.txtXoCal_C1.Name = "txtXoCal_C1";
            this.txtXoCal_C1.Size = new System.Drawing.Size(158, 20);
            this.txtXoCal_C1.TabIndex = 14;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(169, 134);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(71, 13);
            this.label10.TabIndex = 13;
            this.label10.Text = "C2 Coefficent";
            // 
            // txtXoCal_C2
            // 
            this.txtXoCal_C2.Location = new System.Drawing.Point(3, 134);
            this.txtXoCal_C2.Name = "txtXoCal_C2";
            this.txtXoCal_C2.Size = new System.Drawing.Size(158, 20);
            this.txtXoCal_C2.TabIndex = 12;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(169, 108);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(71, 13);
            this.label9.TabIndex = 11;
            this.label9.Text = "C3 Coefficent";
            // 
            // txtXoCal_C3
            // 
            this.txtXoCal_C3.Location = new System.Drawing.Point(3, 108);
            this.txtXoCal_C3.Name = "txtXoCal_C3";
            this.txtXoCal_C3.Size = new System.Drawing.Size(158, 20);
            this.txtXoCal_C3.TabIndex = 10;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(169, 82);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(125, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "Temp after procedure (C)";
            // 
            // txtXoCal_FinalTemp
            // 
            this.txtXoCal_FinalTemp.Location = new System.Drawing.Point(3, 82);
            this.txtXoCal_FinalTemp.Name = "txtXoCal_FinalTemp";
            this.txtXoCal_FinalTemp.Size = new System.Drawing.Size(158, 20);
            this.txtXoCal_FinalTemp.TabIndex = 8;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(169, 56);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(134, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Temp before procedure (C)";
            // 
            // txtXoCal_InitTemp
            // 
            this.txtXoCal_InitTemp.Location = new System.Drawing.Point(3, 56);
            this.txtXoCal_InitTemp.Name = "txtXoCal_InitTemp";
            this.txtXoCal_InitTemp.Size = new System.Drawing.Size(158, 20);
            this.txtXoCal_InitTemp.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(169, 30);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(127, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Post Coarse Cal freq error";
            // 
            // txtXoCal_DcXoFreqErr
            // 
            this.txtXoCal_DcXoFreqErr.Location = new System.Drawing.Point(3, 30);
            this.txtXoCal_DcXoFreqErr.Name = "txtXoCal_DcXoFreqErr";
            this.txtXoCal_DcXoFreqErr.Size = new System.Drawing.Size(158, 20);
            this.txtXoCal_DcXoFreqErr.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(169, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(121, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Pre-factory Cal freq error";
            // 
            // txtXoCal_InitXoFrequErr
            // 
            this.txtXoCal_InitXoFrequErr.Location = new System.Drawing.Point(3, 3);
            this.txtXoCal_InitXoFrequErr.Name = "txtXoCal_InitXoFrequErr";
            this.txtXoCal_InitXoFrequErr.Size = new System.Drawing.Size(158, 20);
            this.txtXoCal_InitXoFrequErr.TabIndex = 2;
            // 
            // bnXoCal_Perform
            // 
            this.bnXoCal_Perform.Location = new System.Drawing.Point(16, 139);
            this.bnXoCal_Perform.Name = "bnXoCal_Perform";
            this.bnXoCal_Perform.Size = new System.Drawing.Size(104, 20);
            this.bnXoCal_Perform.TabIndex = 19;
            this.bnXoCal_Perform.Text = "Perform Cal";
            this.bnXoCal_Perform.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(190, 111);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 18;
            this.label4.Text = "XTAL";
            // 
            // cboXoCal_XTAL
            // 
            this.cboXoCal_XTAL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboXoCal_XTAL.FormattingEnabled = true;
            this.cboXoCal_XTAL.Location = new System.Drawing.Point(16, 112);
            this.cboXoCal_XTAL.Name = "cboXoCal_XTAL";
            this.cboXoCal_XTAL.Size = new System.Drawing.Size(169, 20);
            this.cboXoCal_XTAL.TabIndex = 17;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(190, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Power Level (dBm)";
            // 
            // txtXoCal_Power
            // 
            this.txtXoCal_Power.Location = new System.Drawing.Point(16, 86);
            this.txtXoCal_Power.Name = "txtXoCal_Power";
            this.txtXoCal_Power.Size = new System.Drawing.Size(169, 20);
            this.txtXoCal_Power.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(190, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Frequency Offset (Hz)";
            // 
            // txtXoCal_Offset
            // 
            this.txtXoCal_Offset.Location = new System.Drawing.Point(16, 55);
            this.txtXoCal_Offset.Name = "txtXoCal_Offset";
            this.txtXoCal_Offset.Size = new System.Drawing.Size(169, 20);
            this.txtXoCal_Offset.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(190, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Center Frequency (KHz)";
            // 
            // txtXoCal_CenterFreq
            // 
            this.txtXoCal_CenterFreq.Location = new System.Drawing.Point(16, 26);
            this.txtXoCal_CenterFreq.Name = "txtXoCal_CenterFreq";
            this.txtXoCal_CenterFreq.Size = new System.Drawing.Size(169, 20);
            this.txtXoCal_CenterFreq.TabIndex = 11;
            // 
            // bnReloadDefaults
            // 
            this.bnReloadDefaults.Location = new System.Drawing.Point(16, 425);
            this.bnReloadDefaults.Name = "bnReloadDefaults";
            this.bnReloadDefaults.Size = new System.Drawing.Size(104, 20);
            this.bnReloadDefaults.TabIndex = 10;
            this.bnReloadDefaults.Text = "Restore Defaults";
            this.bnReloadDefaults.Click += new System.EventHandler(this.bnReloadDefaults_Click);
            // 
            // pageGpsOneGen8XoCal
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "pageGpsOneGen8XoCal";
            this.Size = new System.Drawing.Size(432, 474);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Wired to Restore Defaults in InitializeComponent. It reruns the same default load the
        /// constructor performs, so the inputs return to 1575420, 200, -110 and XTAL default 0.
        /// </summary>
        private void bnReloadDefaults_Click(object sender, System.EventArgs e)
        {
            loadDefaultValues_V2();
        }
    }
}
