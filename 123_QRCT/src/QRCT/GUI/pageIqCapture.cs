/*
 * Hosts a Windows Forms page that drives IQ capture on a device through a chain of named
 * command-center calls, in three technology modes: Common, AGPS and MediaFLO. The user works
 * through four group boxes in a fixed order: Configure, then Capture, then Graph or Save. Each
 * step enables the next one only when its device calls report success. Configuration stores the
 * maximum record size and uses it to build the record-size choices that Capture later parses.
 * Graph and Save then read back the data captured on the device. Every helper builds a fresh
 * QMSL_CommandCenter, resets it, adds parameters in the order the command expects, calls it, and
 * takes results back one after another in a fixed sequence.
 */
#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using QRCT.GUI.QCAT30;

using ELBERIA.QMSL_CommandCenter;

#endregion

namespace QRCT.GUI
{
    //------------
    // test page
    //------------
    public class pageIqCapture : genericTestApi
    {
        private GroupBox groupBox1;
        private ComboBox cboTechnology;
        private Label label56;
        private Button bnConfigIq;
        private ComboBox cboRecordSize;
        private Label label2;
        private Button bnCaptureIq;
        private Label label3;
        private Label label4;
        private ComboBox cboWindowing;
        private ComboBox cboGraphType;
        private Button bnGraphIq;
        private Button bnSaveIq;
        private CheckBox chkSaveAsSignedDec;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Filled by GetIqConfig from the device reply. It is the largest record-size choice
        /// offered in cboRecordSize and is checked for being a power of two; it stays 0 until a
        /// Common or MediaFLO configure succeeds.
        /// </summary>
        private ushort maxRecordSize;
        /// <summary>
        /// Read from the configure reply only to be logged; nothing else on this page uses it.
        /// </summary>
        private ushort sampleBitFormat;
        /// <summary>
        /// Also logged only; AGPS capture takes its sampling frequency from cboSamplingFreq
        /// instead.
        /// </summary>
        private ulong samplingFreq;
        private Button bnEditFile;
        private Label label5;
        private Button bnFileOpenDialog;
        private TextBox txtFileName;
        private ComboBox cboAntenna;
        private Label label1;
        private Label label6;
        private ComboBox cboSamplingFreq;
        private CheckBox chkAutoCtrFreq;
        private Label label7;
        private Label label8;
        private TextBox txtStartDelay;
        private TextBox txtCtrFreq;
        private GroupBox groupBoxAGPS;
        private GroupBox groupBoxCommon;
        private GroupBox groupBoxCapture;
        private GroupBox groupBoxGraph;
        private GroupBox groupBoxSave;
        /// <summary>
        /// Used for choosing a path to save to rather than to open, so it is set up in
        /// bnFileOpenDialog_Click to accept names that do not yet exist.
        /// </summary>
        private OpenFileDialog openFileDialog1;
      
        /// <summary>
        /// Builds the display/value lists for the combo boxes. Several handlers cast SelectedIndex
        /// straight to an enum or send it as a number, so each list's order must match the values
        /// the code compares against. For antennas, "Antenna 3" sits at index 3 and "Both" at index
        /// 8, and the index is what gets sent.
        /// </summary>
        public pageIqCapture()
        {
            this.InitializeComponent();
            
            maxRecordSize = 0;
            sampleBitFormat = 0;
            samplingFreq = 0;

            ArrayList arrayList = new ArrayList();

            arrayList.Add(new CFtmDataPair("Common", IQ_CAPTURE_TECHNOLOGY.COMMON));
            arrayList.Add(new CFtmDataPair("AGPS", IQ_CAPTURE_TECHNOLOGY.AGPS));
            arrayList.Add(new CFtmDataPair("MediaFLO", IQ_CAPTURE_TECHNOLOGY.MEDIAFLO));
  
            this.cboTechnology.ValueMember = "valueMember";
            this.cboTechnology.DisplayMember = "displayMember";
            this.cboTechnology.DataSource = arrayList;

            ArrayList arrayList2 = new ArrayList();

            arrayList2.Add(new CFtmDataPair("Antenna 0", IQ_CAPTURE_ANTENNA.ANTENNA_0));
            arrayList2.Add(new CFtmDataPair("Antenna 1", IQ_CAPTURE_ANTENNA.ANTENNA_1));
            arrayList2.Add(new CFtmDataPair("Antenna 2", 2));
            arrayList2.Add(new CFtmDataPair("Antenna 3", 3));
            arrayList2.Add(new CFtmDataPair("Antenna 4", 4));
            arrayList2.Add(new CFtmDataPair("Antenna 5", 5));
            arrayList2.Add(new CFtmDataPair("Antenna 6", 6));
            arrayList2.Add(new CFtmDataPair("Antenna 7", 7));
            arrayList2.Add(new CFtmDataPair("Both", 8));

            this.cboAntenna.ValueMember = "valueMember";
            this.cboAntenna.DisplayMember = "displayMember";
            this.cboAntenna.DataSource = arrayList2;

            ArrayList arrayList3 = new ArrayList();

            arrayList3.Add(new CFtmDataPair("F-Domain", IQ_CAPTURE_GRAPH_TYPE.F_DOMAIN));
            arrayList3.Add(new CFtmDataPair("T-Domain", IQ_CAPTURE_GRAPH_TYPE.T_DOMAIN));
            arrayList3.Add(new CFtmDataPair("Polar(I vs Q)", IQ_CAPTURE_GRAPH_TYPE.POLAR));

            this.cboGraphType.ValueMember = "valueMember";
            this.cboGraphType.DisplayMember = "displayMember";
            this.cboGraphType.DataSource = arrayList3;

            ArrayList arrayList4 = new ArrayList();

            arrayList4.Add(new CFtmDataPair("Hann", IQ_CAPTURE_WINDOWING_TYPE.HANN));
            arrayList4.Add(new CFtmDataPair("Welch", IQ_CAPTURE_WINDOWING_TYPE.WELCH));
            arrayList4.Add(new CFtmDataPair("Bartlett", IQ_CAPTURE_WINDOWING_TYPE.BARTLETT));
            arrayList4.Add(new CFtmDataPair("Disable", IQ_CAPTURE_WINDOWING_TYPE.DISABLE));

            this.cboWindowing.ValueMember = "valueMember";
            this.cboWindowing.DisplayMember = "displayMember";
            this.cboWindowing.DataSource = arrayList4;

            ArrayList arrayList5 = new ArrayList();

            arrayList5.Add(new CFtmDataPair("1MHz", AGPS_IQ_CAPTURE_SAMPLING_FREQUENCY.OneMHz));
            arrayList5.Add(new CFtmDataPair("2KHz", AGPS_IQ_CAPTURE_SAMPLING_FREQUENCY.TwoKHz));

            this.cboSamplingFreq.ValueMember = "valueMember";
            this.cboSamplingFreq.DisplayMember = "displayMember";
            this.cboSamplingFreq.DataSource = arrayList5;

            this.cboTechnology.SelectedIndex = 0;
            this.cboAntenna.SelectedIndex = 0;
            this.cboGraphType.SelectedIndex = (int)IQ_CAPTURE_GRAPH_TYPE.F_DOMAIN;
            // Index 3 is "Disable" in the windowing list above, so windowing starts switched off.
            this.cboWindowing.SelectedIndex = 3;

            // Every stage starts disabled, so the only thing the user can do is Configure.
            // bnConfigIq_Click unlocks Capture, and a successful capture unlocks Graph and Save;
            // this is what enforces the call order on the device.
            this.groupBoxCapture.Enabled = false;
            this.groupBoxCommon.Enabled = false;
            this.groupBoxAGPS.Enabled = false;
            this.groupBoxGraph.Enabled = false;
            this.groupBoxSave.Enabled = false;
        }

        /// <summary>
        /// Releases designer components only on an explicit dispose, then lets the base control
        /// release its own resources.
        /// </summary>
        protected override void
        Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls. groupBoxCommon and groupBoxAGPS are nested inside
        /// groupBoxCapture, so disabling groupBoxCapture also disables both of them. The five
        /// buttons and the auto-center check box are wired to the handlers below.
        /// </summary>
        private void
        InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboTechnology = new System.Windows.Forms.ComboBox();
            this.label56 = new System.Windows.Forms.Label();
            this.bnConfigIq = new System.Windows.Forms.Button();
            this.groupBoxCapture = new System.Windows.Forms.GroupBox();
            this.groupBoxAGPS = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtStartDelay = new System.Windows.Forms.TextBox();
            this.txtCtrFreq = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cboSamplingFreq = new System.Windows.Forms.ComboBox();
            this.chkAutoCtrFreq = new System.Windows.Forms.CheckBox();
            this.groupBoxCommon = new System.Windows.Forms.GroupBox();
            this.cboAntenna = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboRecordSize = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.bnCaptureIq = new System.Windows.Forms.Button();
            this.groupBoxGraph = new System.Windows.Forms.GroupBox();
            this.cboWindowing = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboGraphType = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.bnGraphIq = new System.Windows.Forms.Button();
            this.groupBoxSave = new System.Windows.Forms.GroupBox();
            this.bnEditFile = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.bnFileOpenDialog = new System.Windows.Forms.Button();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.bnSaveIq = new System.Windows.Forms.Button();
            this.chkSaveAsSignedDec = new System.Windows.Forms.CheckBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1.SuspendLayout();
            this.groupBoxCapture.SuspendLayout();
            this.groupBoxAGPS.SuspendLayout();
            this.groupBoxCommon.SuspendLayout();
            this.groupBoxGraph.SuspendLayout();
            this.groupBoxSave.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cboTechnology);
            this.groupBox1.Controls.Add(this.label56);
            this.groupBox1.Controls.Add(this.bnConfigIq);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(248, 72);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Configure IQ";
            // 
            // cboTechnology
            // 
            this.cboTechnology.Location = new System.Drawing.Point(8, 16);
            this.cboTechnology.Name = "cboTechnology";
            this.cboTechnology.Size = new System.Drawing.Size(100, 21);
            this.cboTechnology.TabIndex = 0;
            // 
            // label56
            // 
            this.label56.Location = new System.Drawing.Point(112, 18);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(72, 16);
            this.label56.TabIndex = 11;
            this.label56.Text = "Technology";
            // 
            // bnConfigIq
            // 
            this.bnConfigIq.Location = new System.Drawing.Point(8, 40);
            this.bnConfigIq.Name = "bnConfigIq";
            this.bnConfigIq.Size = new System.Drawing.Size(110, 20);
            this.bnConfigIq.TabIndex = 1;
            this.bnConfigIq.Text = "Configure IQ";
            this.bnConfigIq.Click += new System.EventHandler(this.bnConfigIq_Click);
            // 
            // groupBoxCapture
            // 
            this.groupBoxCapture.Controls.Add(this.groupBoxAGPS);
            this.groupBoxCapture.Controls.Add(this.groupBoxCommon);
            this.groupBoxCapture.Controls.Add(this.bnCaptureIq);
            this.groupBoxCapture.Location = new System.Drawing.Point(8, 88);
            this.groupBoxCapture.Name = "groupBoxCapture";
            this.groupBoxCapture.Size = new System.Drawing.Size(248, 264);
            this.groupBoxCapture.TabIndex = 1;
            this.groupBoxCapture.TabStop = false;
            this.groupBoxCapture.Text = "Capture IQ";
            // 
            // groupBoxAGPS
            // 
            this.groupBoxAGPS.Controls.Add(this.label7);
            this.groupBoxAGPS.Controls.Add(this.label8);
            this.groupBoxAGPS.Controls.Add(this.txtStartDelay);
            this.groupBoxAGPS.Controls.Add(this.txtCtrFreq);
            this.groupBoxAGPS.Controls.Add(this.label6);
            this.groupBoxAGPS.Controls.Add(this.cboSamplingFreq);
            this.groupBoxAGPS.Controls.Add(this.chkAutoCtrFreq);
            this.groupBoxAGPS.Location = new System.Drawing.Point(8, 96);
            this.groupBoxAGPS.Name = "groupBoxAGPS";
            this.groupBoxAGPS.Size = new System.Drawing.Size(232, 120);
            this.groupBoxAGPS.TabIndex = 1;
            this.groupBoxAGPS.TabStop = false;
            this.groupBoxAGPS.Text = "AGPS Controls";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(112, 66);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(96, 16);
            this.label7.TabIndex = 29;
            this.label7.Text = "Start Delay (ms)";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(112, 42);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(96, 16);
            this.label8.TabIndex = 28;
            this.label8.Text = "Center Freq (Hz)";
            // 
            // txtStartDelay
            // 
            this.txtStartDelay.Location = new System.Drawing.Point(8, 64);
            this.txtStartDelay.Name = "txtStartDelay";
            this.txtStartDelay.TabIndex = 2;
            this.txtStartDelay.Text = "";
            // 
            // txtCtrFreq
            // 
            this.txtCtrFreq.Location = new System.Drawing.Point(8, 40);
            this.txtCtrFreq.Name = "txtCtrFreq";
            this.txtCtrFreq.TabIndex = 1;
            this.txtCtrFreq.Text = "";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(112, 90);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(104, 16);
            this.label6.TabIndex = 20;
            this.label6.Text = "Sampling Freq";
            // 
            // cboSamplingFreq
            // 
            this.cboSamplingFreq.Location = new System.Drawing.Point(8, 88);
            this.cboSamplingFreq.Name = "cboSamplingFreq";
            this.cboSamplingFreq.Size = new System.Drawing.Size(100, 21);
            this.cboSamplingFreq.TabIndex = 3;
            // 
            // chkAutoCtrFreq
            // 
            this.chkAutoCtrFreq.Location = new System.Drawing.Point(8, 16);
            this.chkAutoCtrFreq.Name = "chkAutoCtrFreq";
            this.chkAutoCtrFreq.Size = new System.Drawing.Size(168, 24);
            this.chkAutoCtrFreq.TabIndex = 0;
            this.chkAutoCtrFreq.Text = "Auto Center Frequency";
            this.chkAutoCtrFreq.CheckedChanged += new System.EventHandler(this.chkAutoCtrFreq_CheckedChanged);
            // 
            // groupBoxCommon
            // 
            this.groupBoxCommon.Controls.Add(this.cboAntenna);
            this.groupBoxCommon.Controls.Add(this.label1);
            this.groupBoxCommon.Controls.Add(this.cboRecordSize);
            this.groupBoxCommon.Controls.Add(this.label2);
            this.groupBoxCommon.Location = new System.Drawing.Point(8, 16);
            this.groupBoxCommon.Name = "groupBoxCommon";
            this.groupBoxCommon.Size = new System.Drawing.Size(232, 72);
            this.groupBoxCommon.TabIndex = 0;
            this.groupBoxCommon.TabStop = false;
            this.groupBoxCommon.Text = "Common / MediaFLO Controls";
            // 
            // cboAntenna
            // 
            this.cboAntenna.Location = new System.Drawing.Point(8, 40);
            this.cboAntenna.Name = "cboAntenna";
            this.cboAntenna.Size = new System.Drawing.Size(100, 21);
            this.cboAntenna.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(112, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 18;
            this.label1.Text = "Antenna";
            // 
            // cboRecordSize
            // 
            this.cboRecordSize.Location = new System.Drawing.Point(8, 16);
            this.cboRecordSize.Name = "cboRecordSize";
            this.cboRecordSize.Size = new System.Drawing.Size(100, 21);
            this.cboRecordSize.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(112, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 16);
            this.label2.TabIndex = 16;
            this.label2.Text = "Record Size";
            // 
            // bnCaptureIq
            // 
            this.bnCaptureIq.Location = new System.Drawing.Point(8, 232);
            this.bnCaptureIq.Name = "bnCaptureIq";
            this.bnCaptureIq.Size = new System.Drawing.Size(110, 20);
            this.bnCaptureIq.TabIndex = 2;
            this.bnCaptureIq.Text = "Capture IQ";
            this.bnCaptureIq.Click += new System.EventHandler(this.bnCaptureIq_Click);
            // 
            // groupBoxGraph
            // 
            this.groupBoxGraph.Controls.Add(this.cboWindowing);
            this.groupBoxGraph.Controls.Add(this.label3);
            this.groupBoxGraph.Controls.Add(this.cboGraphType);
            this.groupBoxGraph.Controls.Add(this.label4);
            this.groupBoxGraph.Controls.Add(this.bnGraphIq);
            this.groupBoxGraph.Location = new System.Drawing.Point(8, 360);
            this.groupBoxGraph.Name = "groupBoxGraph";
            this.groupBoxGraph.Size = new System.Drawing.Size(248, 96);
            this.groupBoxGraph.TabIndex = 2;
            this.groupBoxGraph.TabStop = false;
            this.groupBoxGraph.Text = "Graph IQ";
            // 
            // cboWindowing
            // 
            this.cboWindowing.Location = new System.Drawing.Point(8, 40);
            this.cboWindowing.Name = "cboWindowing";
            this.cboWindowing.Size = new System.Drawing.Size(100, 21);
            this.cboWindowing.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(112, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 16);
            this.label3.TabIndex = 18;
            this.label3.Text = "Windowing";
            // 
            // cboGraphType
            // 
            this.cboGraphType.Location = new System.Drawing.Point(8, 16);
            this.cboGraphType.Name = "cboGraphType";
            this.cboGraphType.Size = new System.Drawing.Size(100, 21);
            this.cboGraphType.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(112, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 16);
            this.label4.TabIndex = 16;
            this.label4.Text = "Graph Type";
            // 
            // bnGraphIq
            // 
            this.bnGraphIq.Location = new System.Drawing.Point(8, 64);
            this.bnGraphIq.Name = "bnGraphIq";
            this.bnGraphIq.Size = new System.Drawing.Size(110, 20);
            this.bnGraphIq.TabIndex = 2;
            this.bnGraphIq.Text = "Graph IQ";
            this.bnGraphIq.Click += new System.EventHandler(this.bnGraphIq_Click);
            // 
            // groupBoxSave
            // 
            this.groupBoxSave.Controls.Add(this.bnEditFile);
            this.groupBoxSave.Controls.Add(this.label5);
            this.groupBoxSave.Controls.Add(this.bnFileOpenDialog);
            this.groupBoxSave.Controls.Add(this.txtFileName);
            this.groupBoxSave.Controls.Add(this.bnSaveIq);
            this.groupBoxSave.Controls.Add(this.chkSaveAsSignedDec);
            this.groupBoxSave.Location = new System.Drawing.Point(8, 464);
            this.groupBoxSave.Name = "groupBoxSave";
            this.groupBoxSave.Size = new System.Drawing.Size(248, 120);
            this.groupBoxSave.TabIndex = 3;
            this.groupBoxSave.TabStop = false;
            this.groupBoxSave.Text = "Save IQ";
            // 
            // bnEditFile
            // 
            this.bnEditFile.Location = new System.Drawing.Point(128, 88);
            this.bnEditFile.Name = "bnEditFile";
            this.bnEditFile.Size = new System.Drawing.Size(110, 20);
            this.bnEditFile.TabIndex = 3;
            this.bnEditFile.Text = "Edit File";
            this.bnEditFile.Click += new System.EventHandler(this.bnEditFile_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 16);
            this.label5.TabIndex = 22;
            this.label5.Text = "File Name";
            // 
            // bnFileOpenDialog
            // 
            this.bnFileOpenDialog.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnFileOpenDialog.Location = new System.Drawing.Point(216, 56);
            this.bnFileOpenDialog.Name = "bnFileOpenDialog";
            this.bnFileOpenDialog.Size = new System.Drawing.Size(24, 23);
            this.bnFileOpenDialog.TabIndex = 24;
            this.bnFileOpenDialog.Text = "...";
            this.bnFileOpenDialog.Click += new System.EventHandler(this.bnFileOpenDialog_Click);
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(8, 56);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(200, 20);
            this.txtFileName.TabIndex = 1;
            this.txtFileName.Text = "";
            // 
            // bnSaveIq
            // 
            this.bnSaveIq.Location = new System.Drawing.Point(8, 88);
            this.bnSaveIq.Name = "bnSaveIq";
            this.bnSaveIq.Size = new System.Drawing.Size(110, 20);
            this.bnSaveIq.TabIndex = 2;
            this.bnSaveIq.Text = "Save IQ";
            this.bnSaveIq.Click += new System.EventHandler(this.bnSaveIq_Click);
            // 
            // chkSaveAsSignedDec
            // 
            this.chkSaveAsSignedDec.Checked = true;
            this.chkSaveAsSignedDec.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSaveAsSignedDec.Location = new System.Drawing.Point(8, 16);
            this.chkSaveAsSignedDec.Name = "chkSaveAsSignedDec";
            this.chkSaveAsSignedDec.Size = new System.Drawing.Size(168, 24);
            this.chkSaveAsSignedDec.TabIndex = 0;
            this.chkSaveAsSignedDec.Text = "Save As Signed Decimal";
            // 
            // pageIqCapture
            // 
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxCapture);
            this.Controls.Add(this.groupBoxGraph);
            this.Controls.Add(this.groupBoxSave);
            this.Name = "pageIqCapture";
            this.Size = new System.Drawing.Size(264, 592);
            this.groupBox1.ResumeLayout(false);
            this.groupBoxCapture.ResumeLayout(false);
            this.groupBoxAGPS.ResumeLayout(false);
            this.groupBoxCommon.ResumeLayout(false);
            this.groupBoxGraph.ResumeLayout(false);
            this.groupBoxSave.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Prepares the page for a capture in the chosen technology. Common and MediaFLO query the
        /// device configuration, while AGPS only changes which controls are enabled. Any exception,
        /// including the unsupported-technology one, is caught here and shown as a GUI error, so
        /// the capture group stays as it was.
        /// </summary>
        private void bnConfigIq_Click(object sender, EventArgs e)
        {
            try
            {
                // The comparison works because the technology list holds COMMON, AGPS and MEDIAFLO
                // at the positions matching their enum values.
                if (this.cboTechnology.SelectedIndex == (int)IQ_CAPTURE_TECHNOLOGY.COMMON ||
                    this.cboTechnology.SelectedIndex == (int)IQ_CAPTURE_TECHNOLOGY.MEDIAFLO)
                {
                    bool done = this.GetIqConfig();
                    // If GetIqConfig fails, nothing is enabled, and the user cannot reach Capture
                    // for this technology.
                    if (done)
                    {
                        this.groupBoxCapture.Enabled = true;
                        this.groupBoxCommon.Enabled = true;
                        this.cboAntenna.Enabled = true;
                        this.groupBoxAGPS.Enabled = false;
                        if (this.cboTechnology.SelectedIndex == (int)IQ_CAPTURE_TECHNOLOGY.MEDIAFLO)
                        {
                            // MediaFLO capture takes only a record size (see
                            // GetIqCaptureMediaFlo), so the antenna choice is locked while record
                            // size stays usable.
                            this.cboAntenna.Enabled = false;
                        }

                        double exponentRaw = 0;
                        int    exponentInt = 0;
                        // Computes log2 of the maximum record size. For 4096 this gives 12.0, the
                        // integer part is 12 and the ratio is 1.0, so no warning is shown. For
                        // 3000 it gives about 11.55, the integer part is 11 and the ratio is about
                        // 1.05, so the warning is logged.
                        exponentRaw = System.Math.Log10(this.maxRecordSize) / System.Math.Log10(2.0);
                        exponentInt = (int)exponentRaw;
                        if((exponentRaw / exponentInt) != 1.0)
                        {
                            frameMain.ftmDebugMsg.GUIError("Warning: Max Record Size (" + this.maxRecordSize + ") is not a power of 2. Will Automatically round to nearest power of 2. \n");
                        }
                    }
                }
                else if(this.cboTechnology.SelectedIndex == (int)IQ_CAPTURE_TECHNOLOGY.AGPS)
                {
                    //for AGPS: no need to call Configure :)
                    this.groupBoxCapture.Enabled = true;
                    // AGPS supplies its own center frequency, delay and sampling rate, so the
                    // record-size and antenna controls are turned off.
                    this.groupBoxAGPS.Enabled = true;
                    this.groupBoxCommon.Enabled = false;
                }
                else
                {
                    throw (new Exception("Technology selected is not supported"));
                }
            }
            catch (Exception err)
            {
                frameMain.ftmDebugMsg.GUIError(err.Message + "\n");
            }
        }

        /// <summary>
        /// Runs the capture for the selected technology and enables Graph and Save only if the
        /// device calls report success. Parse errors from the text boxes, and a null SelectedItem
        /// when the record-size list is empty, are thrown as exceptions, caught, logged, and leave
        /// done false.
        /// </summary>
        private void bnCaptureIq_Click(object sender, EventArgs e)
        {
            bool done = false;

            try
            {
                if (this.cboTechnology.SelectedIndex == (int)IQ_CAPTURE_TECHNOLOGY.COMMON)
                {
                    // The record size is read back from the item text that GetIqConfig added, e.g.
                    // "1024", and converted to ushort. The antenna number sent is the list index,
                    // not the pair's value member.
                    done = this.GetIqCaptureCommon((ushort)cboAntenna.SelectedIndex, Convert.ToUInt16(this.cboRecordSize.SelectedItem.ToString()));
                }
                else if (this.cboTechnology.SelectedIndex == (int)IQ_CAPTURE_TECHNOLOGY.AGPS)
                {
                    byte autoCenter;
                    uint centerFreq = 0;
                    // With auto-centering on, the center frequency text is ignored and 0 is sent,
                    // together with autoCenter = 1.
                    if (this.chkAutoCtrFreq.Checked)
                    {
                        autoCenter = 1;
                    }
                    else
                    {
                        autoCenter = 0;
                        // Convert.ToUInt32 throws on empty or non-numeric text, which skips the
                        // capture and is logged by the catch below.
                        centerFreq = Convert.ToUInt32(this.txtCtrFreq.Text);
                    }
                    // The sampling frequency is sent as the list index, 0 for "1MHz" and 1 for
                    // "2KHz". The start delay must parse as a ushort, 0 to 65535 ms, or the
                    // capture is abandoned.
                    done = this.GetIqCaptureAgps(autoCenter, centerFreq, (uint)this.cboSamplingFreq.SelectedIndex, Convert.ToUInt16(this.txtStartDelay.Text));
                }
                else if (this.cboTechnology.SelectedIndex == (int)IQ_CAPTURE_TECHNOLOGY.MEDIAFLO)
                {
                    done = this.GetIqCaptureMediaFlo(Convert.ToUInt16(this.cboRecordSize.SelectedItem.ToString()));
                }
                else
                {
                    throw (new Exception("Invalid Technology"));
                }
            }
            catch (Exception err)
            {
                frameMain.ftmDebugMsg.GUIError(err.Message + "\n");
            }

            // done is only true when the technology helper returned true without any exception on
            // the way.
            if (done)
            {
                this.groupBoxGraph.Enabled = true;
                this.groupBoxSave.Enabled = true;
            }

        }

        /// <summary>
        /// Fetches processed capture data from the device for the chosen view and logs its
        /// statistics. This handler has no try/catch, so the invalid-type exception reaches whoever
        /// raised the click. The helper methods catch and log their own failures.
        /// </summary>
        protected void bnGraphIq_Click(object sender, EventArgs e)
        {
            // Relies on the graph-type list order matching IQ_CAPTURE_GRAPH_TYPE values.
            IQ_CAPTURE_GRAPH_TYPE graphType = (IQ_CAPTURE_GRAPH_TYPE)this.cboGraphType.SelectedIndex;

            if (graphType == IQ_CAPTURE_GRAPH_TYPE.F_DOMAIN)
            {
                // Windowing is applied on the device before the spectrum is read, so the chosen
                // window affects the returned spectrum and C/N. A failed windowing call is only
                // logged, and the spectrum is still fetched.
                this.DoWindowing();

                // If the FFT size query fails it returns 0, so the arrays below are empty.
                int size = this.GetFFTSize();
                double[] data = new double[size];
                double[] freqs = new double[size];
                double CtoN = 0;

                // Fills the spectrum and frequency arrays and returns the carrier-to-noise value,
                // which is logged rounded to 4 decimals.
                this.GetFreqDomain(ref data, ref freqs, size, out CtoN);
                frameMain.ftmDebugMsg.GUILog("C/N: " + (Math.Round(CtoN, 4)).ToString() + "dB");
            }
            else if (graphType == IQ_CAPTURE_GRAPH_TYPE.T_DOMAIN)
            {
                int size = this.GetFFTSize();
                double[] IData = new double[size];
                double[] QData = new double[size];
                double[] time = new double[size];

                double     Imean = 0;
                double     Qmean = 0;
                double     IstDev = 0;
                double     QstDev = 0;

                this.GetTimeDomain(ref IData, ref QData, ref time, size, out Imean, out IstDev, out Qmean, out QstDev);
                frameMain.ftmDebugMsg.GUILog("T-Domain Stats:");
                frameMain.ftmDebugMsg.GUILog(
                    "   I mean: " + Math.Round(Imean, 4).ToString() + 
                    " I sdev: " + Math.Round(IstDev, 2).ToString());
                frameMain.ftmDebugMsg.GUILog(
                    "   Q mean: " + Math.Round(Qmean, 4).ToString() +
                    " Q sdev: " + Math.Round(QstDev, 2).ToString());
            }
            else if (graphType == IQ_CAPTURE_GRAPH_TYPE.POLAR)
            {
                int size = this.GetFFTSize();
                double[] IData = new double[size];
                double[] QData = new double[size];
                double[] time = new double[size];

                double Imean = 0;
                double Qmean = 0;
                double IstDev = 0;
                double QstDev = 0;

                // Polar view fetches the same time-domain data as T-Domain but logs no statistics.
                this.GetTimeDomain(ref IData, ref QData, ref time, size, out Imean, out IstDev, out Qmean, out QstDev);
            }
            else
            {
                throw (new Exception("Invalid Graph Type"));
            }
        }

        protected void bnSaveIq_Click(object sender, EventArgs e)
        {
            string command = "";
            string commandRanslated = "";
            int length = 0;
            double[] IdataScaled;
            double[] QdataScaled;
            int[] IdataRaw;
            int[] QdataRaw;
            
            byte result = 0;
            // One command center instance is reused for all four possible fetches, with Reset
            // before each call.
            QMSL_CommandCenter qmslComCenter = new QMSL_CommandCenter();
            
            try
            { 
                // The file is created, or truncated if it already exists, before any data is
                // fetched, so a failed fetch leaves an empty or truncated file behind.
                StreamWriter outfile = new StreamWriter(this.txtFileName.Text);

                if (this.chkSaveAsSignedDec.Checked)
                {
                    command = "QMCC_HWTC_IQ_Capture_Get_I_Signed";
                    commandRanslated = command + "()";
                    qmslComCenter.Reset();
                    result = qmslComCenter.APICall(command);
                    frameMain.ftmDebugMsg.GUILogWithTime(commandRanslated);
                    if (result == 1)
                    {
                        // The first value of the reply is the sample count, and the samples follow
                        // it one after another.
                        length = qmslComCenter.GetParamInt();
                        // A zero or negative count is treated the same as a failed call, so no
                        // array of that size is built.
                        if (length <= 0)
                        {
                            result = 0;
                        }
                    }

                    if (result == 0)
                    {
                        frameMain.ftmDebugMsg.GUIError(command + " Failed.\n");
                        // The writer is closed before returning so the file handle is released.
                        outfile.Close();
                        return;
                    }
                    else
                    {                        
                        IdataScaled = new double[length];
                        for (int i = 0; i < length; i++)
                        {
                            IdataScaled[i] = qmslComCenter.GetParamDouble();
                        }
                    }

                    command = "QMCC_HWTC_IQ_Capture_Get_Q_Signed";
                    commandRanslated = command + "()";
                    qmslComCenter.Reset();
                    result = qmslComCenter.APICall(command);
                    frameMain.ftmDebugMsg.GUILogWithTime(commandRanslated);     
                    if (result == 1)
                    {
                        length = qmslComCenter.GetParamInt();
                        if (length <= 0)
                        {
                            result = 0;
                        }
                    }
                    if (result == 0)
                    {
                        frameMain.ftmDebugMsg.GUIError(command + " Failed.\n");
                        outfile.Close();
                        return;
                    }
                    else
                    {
                        QdataScaled = new double[length];
                        for (int i = 0; i < length; i++)
                        {
                            QdataScaled[i] = qmslComCenter.GetParamDouble();
                        }
                    }

                    // length now holds the Q count from the second fetch, and it bounds the loop
                    // over both arrays.
                    outfile.WriteLine("%I Q");
                    for (int i = 0; i < length; i++)
                    {
                        outfile.WriteLine(IdataScaled[i].ToString() + " " + QdataScaled[i].ToString());
                    }        
                }
                else
                {
                    // Raw mode follows the same steps as the signed branch, but reads integers
                    // with GetParamInt instead of doubles.
                    command = "QMCC_HWTC_IQ_Capture_Get_I_Raw";
                    commandRanslated = command + "()";
                    qmslComCenter.Reset();
                    result = qmslComCenter.APICall(command);
                    frameMain.ftmDebugMsg.GUILogWithTime(commandRanslated);
                    if (result == 1)
                    {
                        length = qmslComCenter.GetParamInt();
                        if (length <= 0)
                        {
                            result = 0;
                        }
                    }

                    if (result == 0)
                    {
                        frameMain.ftmDebugMsg.GUIError(command + " Failed.\n");
                        outfile.Close();
                        return;
                    }
                    else
                    {
                        IdataRaw = new int[length];
                        for (int i = 0; i < length; i++)
                        {
                            IdataRaw[i] = qmslComCenter.GetParamInt();
                        }
                    }

                    command = "QMCC_HWTC_IQ_Capture_Get_Q_Raw";
                    commandRanslated = command + "()";
                    qmslComCenter.Reset();
                    result = qmslComCenter.APICall(command);
                    frameMain.ftmDebugMsg.GUILogWithTime(commandRanslated);
                    if (result == 1)
                    {
                        length = qmslComCenter.GetParamInt();
                        if (length <= 0)
                        {
                            result = 0;
                        }
                    }

                    if (result == 0)
                    {
                        frameMain.ftmDebugMsg.GUIError(command + " Failed.\n");
                        outfile.Close();
                        return;
                    }
                    else
                    {
                        QdataRaw = new int[length];
                        for (int i = 0; i < length; i++)
                        {
                            QdataRaw[i] = qmslComCenter.GetParamInt();
                        }
                    }

                    // Same layout as the signed branch: a "%I Q" header line, then pairs separated
                    // by a single space.
                    outfile.WriteLine("%I Q");
                    for (int i = 0; i < length; i++)
                    {
                        outfile.WriteLine(IdataRaw[i].ToString() + " " + QdataRaw[i].ToString()); 
                    }        
                }
                outfile.Close();  
            }
            catch (Exception err)
            {
                // Reports which command was running when the exception occurred; command is still
                // "" if the file could not be opened.
                frameMain.ftmDebugMsg.GUIError(
                    command + " Failed :" + err.Message + "\n");
            }
        }

        /// <summary>
        /// Asks the device for its capture configuration and rebuilds the record-size choices from
        /// it. It returns true only when the call reports 1. The technology check throws outside
        /// the try block, so that exception goes to bnConfigIq_Click's catch instead of being
        /// logged here.
        /// </summary>
        private bool GetIqConfig()
        {
            byte result = 0;
            string command;
            if (this.cboTechnology.SelectedIndex == (int)IQ_CAPTURE_TECHNOLOGY.MEDIAFLO)
            {
                command = "QMCC_HWTC_MF_GET_IQ_CONFIG";
            }
            else if (this.cboTechnology.SelectedIndex == (int)IQ_CAPTURE_TECHNOLOGY.COMMON)
            {
                command = "QMCC_HWTC_IQ_Capture_Config";
            }
            else
            {
                throw (new Exception("Invalid Technology"));
            }
           
            string commandRanslated = command + "()";
            QMSL_CommandCenter qmslComCenter = new QMSL_CommandCenter();
            try
            { 
                qmslComCenter.Reset();
                result = qmslComCenter.APICall(command);
                frameMain.ftmDebugMsg.GUILogWithTime(commandRanslated);
                if (result == 1)
                {
                    // The reply is read as two ushorts followed by an unsigned long, in that
                    // order.
                    this.maxRecordSize = qmslComCenter.GetParamUnsignedShort();
                    this.sampleBitFormat = qmslComCenter.GetParamUnsignedShort();
                    this.samplingFreq = qmslComCenter.GetParamUnsignedLong();
                    this.cboRecordSize.Items.Clear();
                    // Offers 1/8, 1/4, 1/2 and the full maximum, using integer division. For 4096
                    // the choices are 512, 1024, 2048 and 4096; for 3000 they are 375, 750, 1500
                    // and 3000.
                    this.cboRecordSize.Items.Add(this.maxRecordSize / 8);
                    this.cboRecordSize.Items.Add(this.maxRecordSize / 4);
                    this.cboRecordSize.Items.Add(this.maxRecordSize / 2);
                    this.cboRecordSize.Items.Add(this.maxRecordSize);
                    // Index 3 selects the full maximum record size by default.
                    this.cboRecordSize.SelectedIndex = 3;

                    commandRanslated = "MaxRecordSize = " +
                        this.maxRecordSize.ToString() + ", SampleBitFormat = " +
                        this.sampleBitFormat.ToString() +
                        ", SamplingFreq = " + this.samplingFreq.ToString();
                    frameMain.ftmDebugMsg.GUILog(commandRanslated);
                }
                else
                {
                    frameMain.ftmDebugMsg.GUIError(command + " Failed.\n");
                }
            }
            catch (Exception err)
            {
                frameMain.ftmDebugMsg.GUIError(
                    command + " Failed :" + err.Message + "\n");
                // Forces a false return after an exception even if the call itself had reported
                // success.
                result = 0;
            }

            if (result == 0)
                return false;
            else
                return true; 
        }

        /// <summary>
        /// Runs two device calls in order: select the antenna, then capture recordSize samples. A
        /// failure at either step is logged and returns false. When the antenna step fails, the
        /// capture step is not attempted.
        /// </summary>
        protected bool
        GetIqCaptureCommon(ushort antenna, ushort recordSize)
        {
            byte result = 0;
            string command = "";
            string commandRanslated = "";
            QMSL_CommandCenter qmslComCenter = new QMSL_CommandCenter();

            try
            { 
                command = "QMCC_HWTC_IQ_CAPTURE_SET_ANTENNA";
                commandRanslated = command + "()";
                qmslComCenter.Reset();
                // The antenna value is the combo index, 0 to 8, with 8 meaning the "Both" entry.
                qmslComCenter.AddParamUnsignedShort((ushort)antenna);
                result = qmslComCenter.APICall(command);
                frameMain.ftmDebugMsg.GUILogWithTime(commandRanslated);
                if (result != 1)
                {
                    frameMain.ftmDebugMsg.GUIError(command + " Failed.\n");
                    return false;
                }
            }
            catch (Exception err)
            {
                frameMain.ftmDebugMsg.GUIError(
                    command + " Failed :" + err.Message + "\n");
                return false;
            }

            try
            { 
                // Reset clears the antenna parameter from the previous call, so only recordSize is
                // sent with the data request.
                qmslComCenter.Reset();
                command = "QMCC_HWTC_IQ_Capture_Get_Data";
                commandRanslated = command + "()";
                qmslComCenter.AddParamUnsignedShort(recordSize);
                result = qmslComCenter.APICall(command);
                frameMain.ftmDebugMsg.GUILogWithTime(commandRanslated);
                if (result != 1)
                {
                    frameMain.ftmDebugMsg.GUIError(command + " Failed.\n");
                    return false;
                }
            }
            catch (Exception err)
            {
                frameMain.ftmDebugMsg.GUIError(
                    command + " Failed :" + err.Message + "\n");
                return false;
            }

            return true;

        }

        /// <summary>
        /// Starts an AGPS capture, then retrieves its data. The sample count returned by the first
        /// call is passed to the second, so the second cannot run alone. Parameters are added in
        /// the order center frequency, sampling-frequency index, start delay, auto-center flag.
        /// </summary>
        protected bool
        GetIqCaptureAgps(byte autoCenter, uint centerFreq, uint samplingFreq, ushort startDelay)
        {
            byte result = 0;
            string command = "";
            string commandRanslated = "";
            ushort retrieveLength = 0;
            QMSL_CommandCenter qmslComCenter = new QMSL_CommandCenter();

            try
            {
                command = "QLIB_FTM_AGPS_IQ_CAPTURE";
                commandRanslated = command + "()";
                qmslComCenter.Reset();
                qmslComCenter.AddParamUnsignedLong(centerFreq);
                qmslComCenter.AddParamUnsignedLong(samplingFreq);
                qmslComCenter.AddParamUnsignedShort(startDelay);
                qmslComCenter.AddParamUnsignedChar(autoCenter);
                result = qmslComCenter.APICall(command);
                frameMain.ftmDebugMsg.GUILogWithTime(commandRanslated);
                if (result == 1)
                {
                    // retrieveLength is only set on success; any failure path returns before it
                    // would be used.
                    retrieveLength = qmslComCenter.GetParamUnsignedShort();
                }
                else
                {
                    frameMain.ftmDebugMsg.GUIError(command + " Failed.\n");
                    return false;
                }
            }
            catch (Exception err)
            {
                frameMain.ftmDebugMsg.GUIError(
                    command + " Failed :" + err.Message + "\n");
                return false;
            }

            try
            {
                qmslComCenter.Reset();
                command = "QLIB_FTM_AGPS_Get_IQ_Data";
                commandRanslated = command + "()";
                qmslComCenter.AddParamUnsignedShort(retrieveLength);
                result = qmslComCenter.APICall(command);
                frameMain.ftmDebugMsg.GUILogWithTime(commandRanslated);
                if (result != 1)
                {
                    frameMain.ftmDebugMsg.GUIError(command + " Failed.\n");
                    return false;
                }
            }
            catch (Exception err)
            {
                frameMain.ftmDebugMsg.GUIError(
                    command + " Failed :" + err.Message + "\n");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Performs a MediaFLO capture in one call that takes only the record size; no antenna is
        /// selected for this technology.
        /// </summary>
        protected bool
        GetIqCaptureMediaFlo(ushort recordSize)
        {
            byte result = 0;
            string command = "";
            string commandRanslated = "";
            QMSL_CommandCenter qmslComCenter = new QMSL_CommandCenter();

            try
            {
                qmslComCenter.Reset();
                command = "QMCC_HWTC_MF_CAPTURE_IQ";
                commandRanslated = command + "()";
                qmslComCenter.AddParamUnsignedShort(recordSize);
                result = qmslComCenter.APICall(command);
                frameMain.ftmDebugMsg.GUILogWithTime(commandRanslated);
                if (result != 1)
                {
                    frameMain.ftmDebugMsg.GUIError(command + " Failed.\n");
                    return false;
                }
            }
            catch (Exception err)
            {
                frameMain.ftmDebugMsg.GUIError(
                    command + " Failed :" + err.Message + "\n");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tells the device whether and how to window the captured data before the FFT. Failures
        /// are logged but not returned, so bnGraphIq_Click continues either way.
        /// </summary>
        void
        DoWindowing()
        {
            byte result = 0;
            string command = "";
            string commandRanslated = "";
            QMSL_CommandCenter qmslComCenter = new QMSL_CommandCenter();

            try
            {
                IQ_CAPTURE_WINDOWING_TYPE windowingType = (IQ_CAPTURE_WINDOWING_TYPE)this.cboWindowing.SelectedIndex;
                byte doWindowing;

                // "Disable" sends a 0 flag, and the type value is still sent as the second
                // parameter.
                if (windowingType == IQ_CAPTURE_WINDOWING_TYPE.DISABLE)
                    doWindowing = 0;
                else
                    doWindowing = 1;

                command = "QMCC_HWTC_IQ_Capture_DoWindowing";
                commandRanslated = command + "()";
                qmslComCenter.Reset();
                qmslComCenter.AddParamUnsignedChar(doWindowing);
                // The window type is sent as the list index cast through the enum, so the
                // windowing list order must match IQ_CAPTURE_WINDOWING_TYPE.
                qmslComCenter.AddParamInt((int)windowingType);
                result = qmslComCenter.APICall(command);
                frameMain.ftmDebugMsg.GUILogWithTime(commandRanslated);
                if (result != 1)
                {
                    frameMain.ftmDebugMsg.GUIError(command + " Failed.\n");
                }
            }
            catch (Exception err)
            {
                frameMain.ftmDebugMsg.GUIError(
                    command + " Failed :" + err.Message + "\n");
            }
        }

        /// <summary>
        /// Queries the number of points the device will return for a graph. It returns 0 when the
        /// call fails or throws, which callers use directly as an array size.
        /// </summary>
        int
        GetFFTSize()
        {
            byte result = 0;
            string command = "";
            string commandRanslated = "";
            QMSL_CommandCenter qmslComCenter = new QMSL_CommandCenter();
            int fftSize = 0;

            try
            {
                command = "QMCC_HWTC_IQ_Capture_GetFFTRecordSize";
                commandRanslated = command + "()";
                qmslComCenter.Reset();
                result = qmslComCenter.APICall(command);
                frameMain.ftmDebugMsg.GUILogWithTime(commandRanslated);

                if (result == 1)
                {
                    fftSize = qmslComCenter.GetParamInt();
                }
                else
                {
                    frameMain.ftmDebugMsg.GUIError(command + " Failed.\n");
                }
            }
            catch (Exception err)
            {
                frameMain.ftmDebugMsg.GUIError(
                    command + " Failed :" + err.Message + "\n");
            }

            return fftSize;
        }

        /// <summary>
        /// Reads the spectrum as a count followed by two blocks of 8-byte doubles, one for
        /// magnitudes and one for frequencies, then the C/N value. The copy loop runs to the count
        /// sent by the device, so data and freqs must hold at least that many entries. CtoN stays 0
        /// if the call fails.
        /// </summary>
        unsafe void
        GetFreqDomain(ref double[] data, ref double[] freqs, int size, out double CtoN)
        {
            byte result = 0;
            string command = "";
            string commandRanslated = "";
            QMSL_CommandCenter qmslComCenter = new QMSL_CommandCenter();
            CtoN = 0;

            try
            {
                command = "QMCC_HWTC_IQ_Capture_GetFreqDomain";
                commandRanslated = command + "()";
                qmslComCenter.Reset();
                result = qmslComCenter.APICall(command);
                frameMain.ftmDebugMsg.GUILogWithTime(commandRanslated);

                if (result == 1)
                {
                    int length;
                    //rcvSize	    1st part = pData array size, 2nd part = pFreq array size
                    
                    length = qmslComCenter.GetParamInt();
                    // Each double takes 8 bytes, so a count of 1024 needs an 8192-byte buffer per
                    // array.
                    byte[] pDataBytes = new byte[length*8];
                    // fixed pins the buffer so the byte pointer stays valid while its contents are
                    // reread as doubles.
                    fixed (byte* ptrPdata = (byte[])pDataBytes) {
                        qmslComCenter.GetLargeParamByteArray(pDataBytes, length * 8);
                        byte[] pFreqBytes = new byte[length * 8];
                        
                        fixed (byte* ptrPfreq = (byte[])pFreqBytes)
                        {
                            qmslComCenter.GetLargeParamByteArray(pFreqBytes, length * 8);
                            for (int i = 0; i < length; i++)
                            {
                                // Pointer arithmetic on double* steps 8 bytes per index, so
                                // element i comes from bytes 8*i through 8*i+7, in the machine's
                                // byte order.
                                data[i] = *((double*)ptrPdata + i);
                                freqs[i] = *((double*)ptrPfreq + i);
                            }
                        }
                    }
                    // The C/N double comes after both byte blocks, so it must be read after them.
                    CtoN = qmslComCenter.GetParamDouble();
                }
                else
                {
                    frameMain.ftmDebugMsg.GUIError(command + " Failed.\n");
                }
            }
            catch (Exception err)
            {
                frameMain.ftmDebugMsg.GUIError(
                    command + " Failed :" + err.Message + "\n");
            }
        }

        /// <summary>
        /// Reads the time-domain capture as a count, then three blocks of 8-byte doubles for I, Q
        /// and time, then four statistics. Each block is pinned and reinterpreted in the same way
        /// as in GetFreqDomain. All outputs stay 0 and the arrays stay untouched if the call fails.
        /// </summary>
        unsafe void
        GetTimeDomain(ref double[] IData, ref double[] QData, ref double[] time, int size, out double Imean, out double IstdDev, out double Qmean, out double QstdDev)
        {
            byte result = 0;
            string command = "";
            string commandRanslated = "";
            QMSL_CommandCenter qmslComCenter = new QMSL_CommandCenter();
            Imean = 0;
            IstdDev = 0;
            Qmean = 0;
            QstdDev = 0;

            try
            {
                command = "QMCC_HWTC_IQ_Capture_GetTimeDomain";
                commandRanslated = command + "()";
                result = qmslComCenter.APICall(command);
                frameMain.ftmDebugMsg.GUILogWithTime(commandRanslated);

                if (result == 1)
                {
                    int length;
                    //rcvSize	    1st part = pIdata array size, 2nd part = pQdata array size, 3rd part = pTime array size

                    length = qmslComCenter.GetParamInt();
                    byte[] pIdataBytes = new byte[length * 8];
                    fixed (byte* ptrPidata = (byte[])pIdataBytes) {
                        qmslComCenter.GetLargeParamByteArray(pIdataBytes, length * 8);
                        byte[] pQdataBytes = new byte[length * 8];

                        fixed (byte* ptrPqdata = (byte[])pQdataBytes)
                        {
                            qmslComCenter.GetLargeParamByteArray(pQdataBytes, length * 8);
                            // Despite its name, this third buffer holds the time values that fill
                            // the time array.
                            byte[] pLemgthBytes = new byte[length * 8];

                            fixed (byte* ptrPlength = (byte[])pLemgthBytes)
                            {
                                qmslComCenter.GetLargeParamByteArray(pLemgthBytes, length * 8);
                                for (int i = 0; i < length; i++)
                                {
                                    IData[i] = *((double*)ptrPidata + i);
                                    QData[i] = *((double*)ptrPqdata + i);
                                    time[i] = *((double*)ptrPlength + i);
                                }
                            }
                        }
                    }
                    
                    Imean = qmslComCenter.GetParamDouble();
                    IstdDev = qmslComCenter.GetParamDouble();
                    Qmean = qmslComCenter.GetParamDouble();
                    QstdDev = qmslComCenter.GetParamDouble();
                }
                else
                {
                    frameMain.ftmDebugMsg.GUIError(command + " Failed.\n");
                }
            }
            catch (Exception err)
            {
                frameMain.ftmDebugMsg.GUIError(
                    command + " Failed :" + err.Message + "\n");
            }
        }

        /// <summary>
        /// Lets the user browse for a save path. Text files are filtered by default, and
        /// nonexistent names are allowed because the save step creates the file.
        /// </summary>
        private void
        bnFileOpenDialog_Click(object sender, EventArgs e)
        {
            string sFile = "";
            this.openFileDialog1.Filter = "Text Files (*.txt)|*.txt|All files (*.*)|*.*";
            this.openFileDialog1.FilterIndex = 1;
            this.openFileDialog1.RestoreDirectory = true;
            this.openFileDialog1.Title = "Select File";
            // Without this, the dialog would reject a new file name, and a fresh output file could
            // not be chosen.
            this.openFileDialog1.CheckFileExists = false;

            if (this.openFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            sFile = this.openFileDialog1.FileName;
            // An empty name is logged as an error but is still copied into the text box, clearing
            // any earlier path.
            if (sFile == "" || sFile == null)
            {
                frameMain.ftmDebugMsg.GUIError("Invalid File Name.\n");
            }
            this.txtFileName.Text = sFile;

        }

        private void
        bnEditFile_Click(object sender, EventArgs e)
        {
            // Any quotes typed in the path are removed and the whole path is wrapped in one pair,
            // so a path with spaces reaches notepad as one argument.
            System.Diagnostics.Process.Start("notepad", "\"" + this.txtFileName.Text.Replace("\"", "") + "\"");
        }

        /// <summary>
        /// Keeps the center frequency box editable only when auto-centering is off. This matches
        /// bnCaptureIq_Click, which reads that box only in that case.
        /// </summary>
        private void
        chkAutoCtrFreq_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkAutoCtrFreq.Checked == true)
            {
                this.txtCtrFreq.Enabled = false;
            }
            else
            {
                this.txtCtrFreq.Enabled = true;
            }
        }
    }
}
