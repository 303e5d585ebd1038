/*
 * Runs an external AGPS IQ capture through the QMSL command center API, then lets the user graph
 * the captured samples or write them to a text file. The capture handler reads the center
 * frequency (or an auto flag), the sampling index and the start delay, and passes them to
 * GetIqCaptureAgps, which issues a capture call and then a fetch call. Only after that succeeds
 * are the graph and save group boxes enabled. The class keeps no sample data in fields, so the
 * graph and save handlers ask the API for the data again each time. Every helper builds its own
 * QMSL_CommandCenter and reads results back in the order the call returns them.
 */
namespace QRCT.GUI
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.IO;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Xml.Serialization;

	/// <summary>
	/// The page is used in stages: the capture group box first, then the graph and save boxes,
	/// which start disabled until a capture succeeds.
	/// </summary>
	public class pageIqCapture_External : genericTestApi
	{
		private System.ComponentModel.IContainer components;

        System.Windows.Forms.Label label7;
        System.Windows.Forms.Label label8;
        System.Windows.Forms.TextBox txtStartDelay;
        System.Windows.Forms.TextBox txtCtrFreq;
        System.Windows.Forms.Label label6;
        System.Windows.Forms.ComboBox cboSamplingFreq;
        System.Windows.Forms.CheckBox chkAutoCtrFreq;
        System.Windows.Forms.Button bnCaptureIq;
        System.Windows.Forms.GroupBox groupBoxAGPS;
        /// <summary>
        /// The same dialog instance is reconfigured on every click of bnFileOpenDialog, so its
        /// settings here in the designer do not matter.
        /// </summary>
        private OpenFileDialog openFileDialog1;
        System.Windows.Forms.Button bnEditFile;
        System.Windows.Forms.Label label5;
        System.Windows.Forms.Button bnFileOpenDialog;
        System.Windows.Forms.TextBox txtFileName;
        System.Windows.Forms.Button bnSaveIq;
        System.Windows.Forms.CheckBox chkSaveAsSignedDec;
        System.Windows.Forms.GroupBox groupBoxSave;
        System.Windows.Forms.ComboBox cboWindowing;
        System.Windows.Forms.Label label3;
        System.Windows.Forms.ComboBox cboGraphType;
        System.Windows.Forms.Label label4;
        System.Windows.Forms.Button bnGraphIq;
        System.Windows.Forms.GroupBox groupBoxGraph;

		public pageIqCapture_External()
		{
			InitializeComponent();

            // init GUI
            ArrayList graphTypeAl = new ArrayList();
            graphTypeAl.Add(new CFtmDataPair("F-Domain", IQ_CAPTURE_GRAPH_TYPE.F_DOMAIN));
            graphTypeAl.Add(new CFtmDataPair("T-Domain", IQ_CAPTURE_GRAPH_TYPE.T_DOMAIN));
            graphTypeAl.Add(new CFtmDataPair("Polar(I vs Q)", IQ_CAPTURE_GRAPH_TYPE.POLAR));

            // These member names must match properties of CFtmDataPair. They are set before
            // DataSource so that the binding uses them from the start.
            this.cboGraphType.ValueMember = "valueMember";
            this.cboGraphType.DisplayMember = "displayMember";
            this.cboGraphType.DataSource = graphTypeAl;

            ArrayList windowTypeAl = new ArrayList();
            // The order matters here too: DoWindowing casts SelectedIndex to
            // IQ_CAPTURE_WINDOWING_TYPE and sends that integer to the API. Index 3 is "Disable".
            windowTypeAl.Add(new CFtmDataPair("Hann", IQ_CAPTURE_WINDOWING_TYPE.HANN));
            windowTypeAl.Add(new CFtmDataPair("Welch", IQ_CAPTURE_WINDOWING_TYPE.WELCH));
            windowTypeAl.Add(new CFtmDataPair("Bartlett", IQ_CAPTURE_WINDOWING_TYPE.BARTLETT));
            windowTypeAl.Add(new CFtmDataPair("Disable", IQ_CAPTURE_WINDOWING_TYPE.DISABLE));

            this.cboWindowing.ValueMember = "valueMember";
            this.cboWindowing.DisplayMember = "displayMember";
            this.cboWindowing.DataSource = windowTypeAl;

            ArrayList samplingFreqAl = new ArrayList();
            // GetIqCaptureAgps receives the combo box index, not the enum value, so index 0 stands
            // for the 1MHz entry and index 1 for the 2KHz entry. Binding the DataSource selects
            // the first item, which makes 1MHz the default.
            samplingFreqAl.Add(new CFtmDataPair("1MHz", AGPS_IQ_CAPTURE_SAMPLING_FREQUENCY.OneMHz));
            samplingFreqAl.Add(new CFtmDataPair("2KHz", AGPS_IQ_CAPTURE_SAMPLING_FREQUENCY.TwoKHz));

            this.cboSamplingFreq.ValueMember = "valueMember";
            this.cboSamplingFreq.DisplayMember = "displayMember";
            this.cboSamplingFreq.DataSource = samplingFreqAl;

            // The defaults are the frequency-domain graph with windowing disabled (index 3).
            cboGraphType.SelectedIndex = 0;
            cboWindowing.SelectedIndex = 3;

            // Graph and save stay disabled until bnCaptureIq_Click sees a successful capture. No
            // code in this class disables them again, so a later failed capture leaves them
            // enabled.
            groupBoxAGPS.Enabled = true;
            groupBoxGraph.Enabled = false;
            groupBoxSave.Enabled = false;
        }

		/// <summary>
		/// Disposes the designer container only when called from Dispose(), not from a finalizer,
		/// and then lets the base class release its own resources.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtStartDelay = new System.Windows.Forms.TextBox();
            this.txtCtrFreq = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cboSamplingFreq = new System.Windows.Forms.ComboBox();
            this.chkAutoCtrFreq = new System.Windows.Forms.CheckBox();
            this.bnCaptureIq = new System.Windows.Forms.Button();
            this.groupBoxAGPS = new System.Windows.Forms.GroupBox();
            this.bnEditFile = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.bnFileOpenDialog = new System.Windows.Forms.Button();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.bnSaveIq = new System.Windows.Forms.Button();
            this.chkSaveAsSignedDec = new System.Windows.Forms.CheckBox();
            this.groupBoxSave = new System.Windows.Forms.GroupBox();
            this.cboWindowing = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboGraphType = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.bnGraphIq = new System.Windows.Forms.Button();
            this.groupBoxGraph = new System.Windows.Forms.GroupBox();
            this.groupBoxAGPS.SuspendLayout();
            this.groupBoxSave.SuspendLayout();
            this.groupBoxGraph.SuspendLayout();
            this.SuspendLayout();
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
            this.cboSamplingFreq.ItemHeight = 13;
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
            // bnCaptureIq
            // 
            this.bnCaptureIq.Location = new System.Drawing.Point(8, 120);
            this.bnCaptureIq.Name = "bnCaptureIq";
            this.bnCaptureIq.Size = new System.Drawing.Size(110, 20);
            this.bnCaptureIq.TabIndex = 2;
            this.bnCaptureIq.Text = "Capture IQ";
            this.bnCaptureIq.Click += new System.EventHandler(this.bnCaptureIq_Click);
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
            this.groupBoxAGPS.Controls.Add(this.bnCaptureIq);
            this.groupBoxAGPS.Location = new System.Drawing.Point(8, 8);
            this.groupBoxAGPS.Name = "groupBoxAGPS";
            this.groupBoxAGPS.Size = new System.Drawing.Size(248, 152);
            this.groupBoxAGPS.TabIndex = 1;
            this.groupBoxAGPS.TabStop = false;
            this.groupBoxAGPS.Text = "IQ Capture";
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
            // groupBoxSave
            // 
            this.groupBoxSave.Controls.Add(this.bnEditFile);
            this.groupBoxSave.Controls.Add(this.label5);
            this.groupBoxSave.Controls.Add(this.bnFileOpenDialog);
            this.groupBoxSave.Controls.Add(this.txtFileName);
            this.groupBoxSave.Controls.Add(this.bnSaveIq);
            this.groupBoxSave.Controls.Add(this.chkSaveAsSignedDec);
            this.groupBoxSave.Location = new System.Drawing.Point(8, 280);
            this.groupBoxSave.Name = "groupBoxSave";
            this.groupBoxSave.Size = new System.Drawing.Size(248, 120);
            this.groupBoxSave.TabIndex = 3;
            this.groupBoxSave.TabStop = false;
            this.groupBoxSave.Text = "Save IQ";
            // 
            // cboWindowing
            // 
            this.cboWindowing.ItemHeight = 13;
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
            this.cboGraphType.ItemHeight = 13;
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
            this.bnGraphIq.Location = new System.Drawing.Point(8, 72);
            this.bnGraphIq.Name = "bnGraphIq";
            this.bnGraphIq.Size = new System.Drawing.Size(110, 20);
            this.bnGraphIq.TabIndex = 2;
            this.bnGraphIq.Text = "Graph IQ";
            this.bnGraphIq.Click += new System.EventHandler(this.bnGraphIq_Click);
            // 
            // groupBoxGraph
            // 
            this.groupBoxGraph.Controls.Add(this.cboWindowing);
            this.groupBoxGraph.Controls.Add(this.label3);
            this.groupBoxGraph.Controls.Add(this.cboGraphType);
            this.groupBoxGraph.Controls.Add(this.label4);
            this.groupBoxGraph.Controls.Add(this.bnGraphIq);
            this.groupBoxGraph.Location = new System.Drawing.Point(8, 168);
            this.groupBoxGraph.Name = "groupBoxGraph";
            this.groupBoxGraph.Size = new System.Drawing.Size(248, 104);
            this.groupBoxGraph.TabIndex = 2;
            this.groupBoxGraph.TabStop = false;
            this.groupBoxGraph.Text = "Graph IQ";
            // 
            // pageIqCapture_External
            // 
            this.Controls.Add(this.groupBoxGraph);
            this.Controls.Add(this.groupBoxSave);
            this.Controls.Add(this.groupBoxAGPS);
            this.Name = "pageIqCapture_External";
            this.Size = new System.Drawing.Size(264, 408);
            this.groupBoxAGPS.ResumeLayout(false);
            this.groupBoxSave.ResumeLayout(false);
            this.groupBoxGraph.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

        /// <summary>
        /// A parse failure aborts the whole capture. The exception is logged, and the group boxes
        /// keep their current state.
        /// </summary>
        private void bnCaptureIq_Click(object sender, System.EventArgs e)
        {
            bool bSuccess = false;

            try
            {
                uint ctrFreq = 0;
                byte bAutoCFG = 0;

                // With auto center checked, ctrFreq stays 0 and the text box is never read, so an
                // empty or invalid center frequency does not matter in that mode.
                if (chkAutoCtrFreq.Checked == true)
                {
                    bAutoCFG = 1;
                }
                else
                {
                    // Convert.ToUInt32 throws on empty or non-numeric text and on negative values.
                    // For example, "-5" raises OverflowException, which the catch below logs.
                    ctrFreq = Convert.ToUInt32(txtCtrFreq.Text);
                }

                // The start delay is always parsed, even in auto mode, and must fit a ushort. An
                // empty box or a value such as "70000" throws and skips the capture.
                bSuccess = GetIqCaptureAgps(bAutoCFG, ctrFreq, (uint)this.cboSamplingFreq.SelectedIndex, Convert.ToUInt16(this.txtStartDelay.Text));
            }
            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError(ex.Message + "\n");
            }

            // bSuccess stays false when any exception occurs, so the next two boxes are enabled
            // only after both API calls in GetIqCaptureAgps return success.
            if (bSuccess == true)
            {
                groupBoxGraph.Enabled = true;
                groupBoxSave.Enabled = true;
            }
        }

        protected void bnGraphIq_Click(object sender, System.EventArgs e)
        {
            // The index is cast straight to the enum, so this relies on the list order set up in
            // the constructor.
            IQ_CAPTURE_GRAPH_TYPE graphType = (IQ_CAPTURE_GRAPH_TYPE)cboGraphType.SelectedIndex;

            if (graphType == IQ_CAPTURE_GRAPH_TYPE.F_DOMAIN)
            {
                //DO FFT
                DoWindowing();
                // If GetFFTSize fails it returns 0, which gives zero-length arrays. GetFreqDomain
                // fills as many entries as the API reports, so a larger report throws inside that
                // helper and is logged there.
                int size = GetFFTSize();
                double[] data = new double[size];
                double[] freqs = new double[size];
                double CtoN = 0;
                GetFreqDomain(ref data, ref freqs, size, out CtoN);
                // C/N is rounded to four decimals; for example, 12.345678 is logged as "C/N:
                // 12.3457dB".
                frameMain.ftmDebugMsg.GUILog("C/N: " + Math.Round(CtoN, 4).ToString() + "dB");
            }
            else if (graphType == IQ_CAPTURE_GRAPH_TYPE.T_DOMAIN)
            {
                // The time-domain view also uses the FFT record size to allocate its arrays.
                // GetTimeDomain writes as many entries as the API reports, so these arrays must be
                // at least that long.
                int size = GetFFTSize();
                double[] dataI = new double[size];
                double[] dataQ = new double[size];
                double[] time = new double[size];
                double IMean = 0;
                double Istdev = 0;
                double QMean = 0;
                double Qstdev = 0;

                GetTimeDomain(ref dataI, ref dataQ, ref time, size, out IMean, out Istdev, out QMean, out Qstdev);

                frameMain.ftmDebugMsg.GUILog("T-Domain Stats:");
                // Means are logged to four decimals and standard deviations to two; for example, a
                // mean of 0.123456 and an sdev of 3.14159 appear as "0.1235" and "3.14".
                frameMain.ftmDebugMsg.GUILog("   I mean: " + Math.Round(IMean, 4).ToString() + " I sdev: " + Math.Round(Istdev, 2).ToString());
                frameMain.ftmDebugMsg.GUILog("   Q mean: " + Math.Round(QMean, 4).ToString() + " Q sdev: " + Math.Round(Qstdev, 2).ToString());
            }
            else if (graphType == IQ_CAPTURE_GRAPH_TYPE.POLAR)
            {
                int size = GetFFTSize();
                double[] dataI = new double[size];
                double[] dataQ = new double[size];
                double[] time = new double[size];
                double IMean = 0;
                double Istdev = 0;
                double QMean = 0;
                double Qstdev = 0;

                // This fetches the same time-domain data and statistics as the T-Domain branch,
                // but logs none of them.
                GetTimeDomain(ref dataI, ref dataQ, ref time, size, out IMean, out Istdev, out QMean, out Qstdev);
            }
            else
            {
                // This is reached when the index maps to none of the three types, for example -1
                // with nothing selected. This handler does not catch the exception.
                throw new Exception("Invalid Graph Type");
            }
        }

        protected void bnSaveIq_Click(object sender, System.EventArgs e)
        {
            string apiName = "";
            string str = "";

            int length = 0;

            double[] dataI;
            double[] dataQ;
            int[] rawDataI;
            int[] rawDataQ;

            byte returnValue = 0;

            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter p_QMSL_CommandCenter = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();

            try
            {
                //Opens the file to be written to
                StreamWriter sw = new StreamWriter(this.txtFileName.Text);

                if (chkSaveAsSignedDec.Checked == true)
                {
                    apiName = "QMCC_HWTC_IQ_Capture_Get_I_Signed";
                    str = apiName + "()";

                    // Reset clears any parameters and results from an earlier call before this
                    // call is made.
                    p_QMSL_CommandCenter.Reset();
                    returnValue = p_QMSL_CommandCenter.APICall(apiName);
                    frameMain.ftmDebugMsg.GUILogWithTime(str);
                    if (returnValue == ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter.QMCC_RET_SUCCESS)
                    {
                        length = p_QMSL_CommandCenter.GetParamInt();
                        // A non-positive count is turned into return value 0 so that it takes the
                        // same error path as a failed call.
                        if (length <= 0)
                        {
                            returnValue = 0;
                        }
                    }

                    if (returnValue == 0)
                    {
                        frameMain.ftmDebugMsg.GUIError(apiName + " Failed.\n");
                        sw.Close();
                        // The writer is closed before returning, so the file is left created but
                        // empty.
                        return;
                    }

                    dataI = new double[length];
                    for (int i = 0; i < length; i++)
                    {
                        dataI[i] = p_QMSL_CommandCenter.GetParamDouble();
                    }

                    apiName = "QMCC_HWTC_IQ_Capture_Get_Q_Signed";
                    str = apiName + "()";

                    p_QMSL_CommandCenter.Reset();
                    returnValue = p_QMSL_CommandCenter.APICall(apiName);
                    frameMain.ftmDebugMsg.GUILogWithTime(str);
                    if (returnValue == ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter.QMCC_RET_SUCCESS)
                    {
                        length = p_QMSL_CommandCenter.GetParamInt();
                        if (length <= 0)
                        {
                            returnValue = 0;
                        }
                    }

                    if (returnValue == 0)
                    {
                        frameMain.ftmDebugMsg.GUIError(apiName + " Failed.\n");
                        sw.Close();
                        return;
                    }

                    dataQ = new double[length];
                    for (int i = 0; i < length; i++)
                    {
                        dataQ[i] = p_QMSL_CommandCenter.GetParamDouble();
                    }

                    sw.WriteLine("%I Q");
                    for (int i = 0; i < length; i++)
                    {
                        // Each line is "I Q". For example, I = -3.5 and Q = 2 give "-3.5 2".
                        // double.ToString follows the current culture, so the decimal separator
                        // depends on the locale.
                        sw.WriteLine(dataI[i].ToString() + " " + dataQ[i].ToString());
                    }
                }
                else
                {
                    apiName = "QMCC_HWTC_IQ_Capture_Get_I_Raw";
                    str = apiName + "()";

                    p_QMSL_CommandCenter.Reset();
                    returnValue = p_QMSL_CommandCenter.APICall(apiName);
                    frameMain.ftmDebugMsg.GUILogWithTime(str);
                    if (returnValue == ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter.QMCC_RET_SUCCESS)
                    {
                        length = p_QMSL_CommandCenter.GetParamInt();
                        if (length <= 0)
                        {
                            returnValue = 0;
                        }
                    }

                    if (returnValue == 0)
                    {
                        frameMain.ftmDebugMsg.GUIError(apiName + " Failed.\n");
                        sw.Close();
                        return;
                    }

                    // The raw branch reads the samples as integers instead of doubles but
                    // otherwise follows the same count-then-values sequence as the signed branch.
                    rawDataI = new int[length];
                    for (int i = 0; i < length; i++)
                    {
                        rawDataI[i] = p_QMSL_CommandCenter.GetParamInt();
                    }

                    apiName = "QMCC_HWTC_IQ_Capture_Get_Q_Raw";
                    str = apiName + "()";

                    p_QMSL_CommandCenter.Reset();
                    returnValue = p_QMSL_CommandCenter.APICall(apiName);
                    frameMain.ftmDebugMsg.GUILogWithTime(str);
                    if (returnValue == ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter.QMCC_RET_SUCCESS)
                    {
                        length = p_QMSL_CommandCenter.GetParamInt();
                        if (length <= 0)
                        {
                            returnValue = 0;
                        }
                    }

                    if (returnValue == 0)
                    {
                        frameMain.ftmDebugMsg.GUIError(apiName + " Failed.\n");
                        sw.Close();
                        return;
                    }

                    rawDataQ = new int[length];
                    for (int i = 0; i < length; i++)
                    {
                        rawDataQ[i] = p_QMSL_CommandCenter.GetParamInt();
                    }

                    // The file layout is the same as in the signed branch; only the number format
                    // differs, with one integer pair per line.
                    sw.WriteLine("%I Q");
                    for (int i = 0; i < length; i++)
                    {
                        sw.WriteLine(rawDataI[i].ToString() + " " + rawDataQ[i].ToString());
                    }
                }

                //Closes the file when we have read all the data from ASIC
                sw.Close();
            }
            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError(apiName + " Failed :" + ex.Message + "\n");
            }
        }

        /// <summary>
        /// Makes two calls in sequence: a capture call that returns the number of samples taken,
        /// then a fetch call for that many samples. It returns true only when both calls report
        /// success, and false after logging any failure or exception.
        /// </summary>
        protected bool GetIqCaptureAgps(byte autoCenter, uint centerFreq, uint samplingFreq, ushort startDelay)
        {
            byte returnValue = 0;
            string apiName = "";
            string str = "";
            ushort numSample = 0;
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter p_QMSL_CommandCenter = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();

            /* Time QLIB_FTM_AGPS_IQ_CAPTURE API */
            try
            {
                //Call Iq capture API to setup the lower layer
                apiName = "QLIB_FTM_AGPS_IQ_CAPTURE";
                str = apiName + "()";
                p_QMSL_CommandCenter.Reset();
                // The parameters are pushed in this fixed order after Reset; reordering them would
                // change what each position carries.
                p_QMSL_CommandCenter.AddParamUnsignedLong(centerFreq);
                p_QMSL_CommandCenter.AddParamUnsignedLong(samplingFreq);
                p_QMSL_CommandCenter.AddParamUnsignedShort(startDelay);
                p_QMSL_CommandCenter.AddParamUnsignedChar(autoCenter);
                returnValue = p_QMSL_CommandCenter.APICall(apiName);
                frameMain.ftmDebugMsg.GUILogWithTime(str);
                if (returnValue == ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter.QMCC_RET_SUCCESS)
                {
                    // The sample count from the capture call is the only value passed on to the
                    // fetch call below.
                    numSample = p_QMSL_CommandCenter.GetParamUnsignedShort();
                }
                else
                {
                    frameMain.ftmDebugMsg.GUIError(apiName + " Failed.\n");
                    return false;
                }
            }
            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError(apiName + " Failed :" + ex.Message + "\n");
                return false;
            }

            /* Time QLIB_FTM_AGPS_Get_IQ_Data  API*/
            try
            {
                // Reset clears the capture call's parameters and results so that only numSample is
                // sent with the fetch.
                p_QMSL_CommandCenter.Reset();
                apiName = "QLIB_FTM_AGPS_Get_IQ_Data";
                str = apiName + "()";
                p_QMSL_CommandCenter.AddParamUnsignedShort(numSample);

                returnValue = p_QMSL_CommandCenter.APICall(apiName);
                frameMain.ftmDebugMsg.GUILogWithTime(str);
                if (returnValue != ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter.QMCC_RET_SUCCESS)
                {
                    frameMain.ftmDebugMsg.GUIError(apiName + " Failed.\n");
                    return false;
                }
            }
            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError(apiName + " Failed :" + ex.Message + "\n");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends the selected window to the API as a flag plus a type. Welch (index 1) sends (1,
        /// 1), and Disable (index 3) sends (0, 3). Failures are only logged, and the caller gets no
        /// result.
        /// </summary>
        private void DoWindowing()
        {
            byte returnValue = 0;
            string apiName = "";
            string str = "";
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter p_QMSL_CommandCenter = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();

            try
            {
                IQ_CAPTURE_WINDOWING_TYPE windowType = (IQ_CAPTURE_WINDOWING_TYPE)this.cboWindowing.SelectedIndex;
                byte doWindowing;

                if (windowType == IQ_CAPTURE_WINDOWING_TYPE.DISABLE)
                {
                    doWindowing = 0;
                }
                else
                {
                    doWindowing = 1;
                }

                apiName = "QMCC_HWTC_IQ_Capture_DoWindowing";
                str = apiName + "()";

                p_QMSL_CommandCenter.Reset();
                p_QMSL_CommandCenter.AddParamUnsignedChar(doWindowing);
                // The window type is sent even when the flag is 0, so the API always receives both
                // parameters.
                p_QMSL_CommandCenter.AddParamInt((int)windowType);
                returnValue = p_QMSL_CommandCenter.APICall(apiName);
                frameMain.ftmDebugMsg.GUILogWithTime(str);
                if (returnValue != ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter.QMCC_RET_SUCCESS)
                {
                    frameMain.ftmDebugMsg.GUIError(apiName + " Failed.\n");
                    return;
                }
            }
            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError(apiName + " Failed :" + ex.Message + "\n");
            }
        }

        /// <summary>
        /// Asks the API for the FFT record length that the graph handler uses to size its arrays.
        /// It returns 0 if the call fails or throws.
        /// </summary>
        private int GetFFTSize()
        {
            byte returnValue = 0;
            string apiName = "";
            string str = "";
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter p_QMSL_CommandCenter = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();
            int size = 0;

            try
            {
                apiName = "QMCC_HWTC_IQ_Capture_GetFFTRecordSize";
                str = apiName + "()";

                p_QMSL_CommandCenter.Reset();
                returnValue = p_QMSL_CommandCenter.APICall(apiName);
                frameMain.ftmDebugMsg.GUILogWithTime(str);
                if (returnValue == ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter.QMCC_RET_SUCCESS)
                {
                    size = p_QMSL_CommandCenter.GetParamInt();
                }
                else
                {
                    frameMain.ftmDebugMsg.GUIError(apiName + " Failed.\n");
                    return 0;
                }
            }
            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError(apiName + " Failed :" + ex.Message + "\n");
            }

            return size;
        }

        /// <summary>
        /// Reads the frequency-domain result in this order: an int count, a block of count doubles
        /// for the data, a block of count doubles for the frequencies, then the C/N double. The
        /// arrays are filled in place.
        /// </summary>
        unsafe private void GetFreqDomain(ref double[] data, ref double[] freqs, int size, out double CtoN)
        {
            byte returnValue = 0;
            string apiName = "";
            string str = "";
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter p_QMSL_CommandCenter = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();
            CtoN = 0;

            try
            {
                apiName = "QMCC_HWTC_IQ_Capture_GetFreqDomain";
                str = apiName + "()";

                p_QMSL_CommandCenter.Reset();
                returnValue = p_QMSL_CommandCenter.APICall(apiName);
                frameMain.ftmDebugMsg.GUILogWithTime(str);
                if (returnValue == ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter.QMCC_RET_SUCCESS)
                {
                    int length = p_QMSL_CommandCenter.GetParamInt();
                    // Each block arrives as raw bytes, eight per double; for example, a count of
                    // 1024 gives 8192-byte buffers.
                    byte[] dataBuffer = new byte[length * sizeof(double)];
                    // fixed pins the buffer so the pointer stays valid while the bytes are
                    // reinterpreted as doubles below.
                    fixed (byte* pData = dataBuffer)
                    {
                        p_QMSL_CommandCenter.GetLargeParamByteArray(dataBuffer, length * sizeof(double));
                        byte[] freqBuffer = new byte[length * sizeof(double)];
                        fixed (byte* pFreq = freqBuffer)
                        {
                            p_QMSL_CommandCenter.GetLargeParamByteArray(freqBuffer, length * sizeof(double));
                            for (int i = 0; i < length; i++)
                            {
                                // Sample i is the eight bytes starting at offset i*8, read as a
                                // double in the machine's native byte order.
                                data[i] = *(double*)(&pData[i * sizeof(double)]);
                                freqs[i] = *(double*)(&pFreq[i * sizeof(double)]);
                            }
                        }
                    }

                    // The C/N value is read only after both blocks, because results come back in
                    // sequence.
                    CtoN = p_QMSL_CommandCenter.GetParamDouble();
                }
                else
                {
                    frameMain.ftmDebugMsg.GUIError(apiName + " Failed.\n");
                    return;
                }
            }
            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError(apiName + " Failed :" + ex.Message + "\n");
            }
        }

        unsafe private void GetTimeDomain(ref double[] IData, ref double[] QData, ref double[] time, int size, out double Imean, out double IstdDev, out double Qmean, out double QstdDev)
        {
            byte returnValue = 0;
            string apiName = "";
            string str = "";
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter p_QMSL_CommandCenter = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();
            Imean = 0;
            IstdDev = 0;
            Qmean = 0;
            QstdDev = 0;
                    
            try
            {
                apiName = "QMCC_HWTC_IQ_Capture_GetTimeDomain";
                str = apiName + "()";

                returnValue = p_QMSL_CommandCenter.APICall(apiName);
                frameMain.ftmDebugMsg.GUILogWithTime(str);
                if (returnValue == ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter.QMCC_RET_SUCCESS)
                {
                    int length = p_QMSL_CommandCenter.GetParamInt();
                    // For example, a count of 512 makes each of the three buffers 4096 bytes.
                    byte[] iDataBuffer = new byte[length * sizeof(double)];
                    fixed (byte* pIData = iDataBuffer)
                    {
                        p_QMSL_CommandCenter.GetLargeParamByteArray(iDataBuffer, length * sizeof(double));

                        byte[] qDataBuffer = new byte[length * sizeof(double)];
                        fixed (byte* pQData = qDataBuffer)
                        {
                            p_QMSL_CommandCenter.GetLargeParamByteArray(qDataBuffer, length * sizeof(double));

                            byte[] tBuffer = new byte[length * sizeof(double)];
                            fixed (byte* pT = tBuffer)
                            {
                                p_QMSL_CommandCenter.GetLargeParamByteArray(tBuffer, length * sizeof(double));
                                for (int i = 0; i < length; i++)
                                {
                                    // All three arrays are written at the same index, so each must
                                    // be at least as long as the reported count.
                                    IData[i] = *(double*)(&pIData[i * sizeof(double)]);
                                    QData[i] = *(double*)(&pQData[i * sizeof(double)]);
                                    time[i] = *(double*)(&pT[i * sizeof(double)]);
                                }
                            }
                        }
                    }

                    // These reads must stay in this order to match the order in which the
                    // statistics follow the three data blocks.
                    Imean = p_QMSL_CommandCenter.GetParamDouble();
                    IstdDev = p_QMSL_CommandCenter.GetParamDouble();
                    Qmean = p_QMSL_CommandCenter.GetParamDouble();
                    QstdDev = p_QMSL_CommandCenter.GetParamDouble();
                }
                else
                {
                    frameMain.ftmDebugMsg.GUIError(apiName + " Failed.\n");
                    return;
                }
            }
            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError(apiName + " Failed :" + ex.Message + "\n");
            }
        }

        /// <summary>
        /// Lets the user pick or type a target path for Save IQ and copies it into the file name
        /// box.
        /// </summary>
        private void bnFileOpenDialog_Click(object sender, System.EventArgs e)
        {
            string fileName = "";

            openFileDialog1.Filter = "Text Files (*.txt)|*.txt|All files (*.*)|*.*";
            // FilterIndex is 1-based, so 1 selects the "Text Files" entry.
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.Title = "Select File";
            // With the existence check off, the user can type a new file name to save to.
            openFileDialog1.CheckFileExists = false;

            //If the cancel button was pressed, return
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                return;

            fileName = openFileDialog1.FileName;
            // An empty name is logged but still copied into the box, clearing any previous path.
            if (fileName == "" || fileName == null)
            {
                frameMain.ftmDebugMsg.GUIError("Invalid File Name.\n");
            }

            txtFileName.Text = fileName;
        }

        private void bnEditFile_Click(object sender, System.EventArgs e)
        {
            // The path is wrapped in quotes so that a path containing spaces reaches Notepad as
            // one argument. This handler does not catch a failure to start Notepad.
            System.Diagnostics.Process.Start("notepad", "\"" + txtFileName.Text + "\"");
        }

        /// <summary>
        /// Keeps the center frequency box in step with the auto option. When auto is on,
        /// bnCaptureIq_Click ignores the box, so disabling it avoids entering a value that would
        /// not be used.
        /// </summary>
        private void chkAutoCtrFreq_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkAutoCtrFreq.Checked == true)
            {
                txtCtrFreq.Enabled = false;
            }
            else
            {
                txtCtrFreq.Enabled = true;
            }
        }

    }
}
