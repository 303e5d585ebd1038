/*
 * Builds a tab page of buttons, combo boxes and text boxes that each drive one QLIB_FTM_SEQ call
 * through QMSL: setting the sequencer mode, batch activation, capture, adding waits and timing
 * markers, executing or clearing the queue, reading status, and file load, save, create and
 * debug-dump operations. The constructor lays out the controls and then runs one configure method
 * per feature. Each configure method builds a single ftmAction that names the API call. It
 * attaches ftmCtrlData wrappers for the controls that supply inputs and the read-only text boxes
 * that show outputs, then hands the action to Actions2Button with its button. A separate click
 * handler starts an external file-explorer executable found at one of two fixed paths.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using QMSL; //for QMSL methods from QMSL dll

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageFTM_Sequencer.
	/// </summary>
	

	public class pageFTM_Sequencer : genericTestApi
	{
		#region Generated Code
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button bnActivateSequencer;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button bnDeactivateSequencer;
		private System.Windows.Forms.Button bnExecuteQueue;
		private System.Windows.Forms.ComboBox cboSequencerMode;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Button bnClearQueue;
		private System.Windows.Forms.ComboBox cboCaptureOnOff;
		private System.Windows.Forms.TextBox textNextID;
		private System.Windows.Forms.TextBox textTimeRef;
		private System.Windows.Forms.TextBox textQueueItemCount;
		private System.Windows.Forms.TextBox textIsExecuting;
		private System.Windows.Forms.TextBox textFTMErrorCode;
		private System.Windows.Forms.Button bnSequencerStatus;
		private System.Windows.Forms.Button bnSequencerMode;
		private System.Windows.Forms.Button bnCapture;
		private System.Windows.Forms.Button bnAddWaitTime;
		private System.Windows.Forms.TextBox txtAddWaitErrorCode;
		private System.Windows.Forms.TextBox txtExecuteErrorCode;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.TextBox txtClearErrorCode;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtWaitTime;
		private System.Windows.Forms.TextBox txtCaptureErrorCode;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtExeuteCompleted;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txtLoadSequeneFromFileName;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Button bnLoadSequence;
		private System.Windows.Forms.TextBox txtLoadSeqError;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Button bnSaveSequence;
		private System.Windows.Forms.TextBox txtSaveSequenceError;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Button bnFlushQMSLCommandBuffer;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.Button bnAddTimingMarker;
		private System.Windows.Forms.TextBox txtAddTimingMakerError;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Button bnCreateSequnceFile;
		private System.Windows.Forms.TextBox txtCreateSequenceFile;
		private System.Windows.Forms.TextBox txtSaveSequeneFileName;
		private System.Windows.Forms.TextBox txtSaveSequenceFileFormatVer;
		private System.Windows.Forms.TextBox txtSaveSequenceFileUserVersion;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Button bnLaunchEFSExplorer;
		private System.Windows.Forms.TextBox txtCreateSequenceFile_Version;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Button bnStoreDebugInfoIntoFile;
		private System.Windows.Forms.TextBox txtDebugIntoFileErrorCode;
		private System.Windows.Forms.TextBox txtDebugInfoIntoFileName;
		private System.Windows.Forms.Label label22;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructors/Destructors
		/// <summary>
		/// The configure calls below read control fields such as cboSequencerMode and txtWaitTime,
		/// so InitializeComponent must run first; before it those fields are still null.
		/// </summary>
		public pageFTM_Sequencer()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// Each configure method touches only its own controls and button, so their order
			// relative to each other does not change which call a button gets.
			configureSequencerMode();
			configureActivateSequencer();
			configureDeactivateSequencer();
			configureCaptureOnOff();
			configureExecute();
			configureClear();
			configureQueueStatus();
			configureAddWait();
			configureAddTimingMarker();
			configureLoadSequenceFromFile();
			configureSaveSequenceToFile();
			configureQMSLFlushBuffer();
			configureCreateSequenceFile();
			configureStoreDebugIntoFile();

		}
		#endregion

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components is initialised to null and is only disposed when something has
				// assigned it.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Generated Form Designer Code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.bnActivateSequencer = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.bnDeactivateSequencer = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.textNextID = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textTimeRef = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.bnSequencerStatus = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.textQueueItemCount = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textIsExecuting = new System.Windows.Forms.TextBox();
			this.textFTMErrorCode = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.bnExecuteQueue = new System.Windows.Forms.Button();
			this.bnClearQueue = new System.Windows.Forms.Button();
			this.cboSequencerMode = new System.Windows.Forms.ComboBox();
			this.cboCaptureOnOff = new System.Windows.Forms.ComboBox();
			this.bnSequencerMode = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.bnCapture = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.txtCaptureErrorCode = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.txtClearErrorCode = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtWaitTime = new System.Windows.Forms.TextBox();
			this.bnAddWaitTime = new System.Windows.Forms.Button();
			this.txtAddWaitErrorCode = new System.Windows.Forms.TextBox();
			this.txtExecuteErrorCode = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.txtExeuteCompleted = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.label12 = new System.Windows.Forms.Label();
			this.bnLoadSequence = new System.Windows.Forms.Button();
			this.txtLoadSeqError = new System.Windows.Forms.TextBox();
			this.txtLoadSequeneFromFileName = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.txtSaveSequenceFileUserVersion = new System.Windows.Forms.TextBox();
			this.txtSaveSequenceFileFormatVer = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.bnSaveSequence = new System.Windows.Forms.Button();
			this.txtSaveSequenceError = new System.Windows.Forms.TextBox();
			this.txtSaveSequeneFileName = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.bnFlushQMSLCommandBuffer = new System.Windows.Forms.Button();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.bnAddTimingMarker = new System.Windows.Forms.Button();
			this.txtAddTimingMakerError = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.label20 = new System.Windows.Forms.Label();
			this.txtCreateSequenceFile_Version = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.bnCreateSequnceFile = new System.Windows.Forms.Button();
			this.txtCreateSequenceFile = new System.Windows.Forms.TextBox();
			this.bnLaunchEFSExplorer = new System.Windows.Forms.Button();
			this.groupBox12 = new System.Windows.Forms.GroupBox();
			this.label21 = new System.Windows.Forms.Label();
			this.bnStoreDebugInfoIntoFile = new System.Windows.Forms.Button();
			this.txtDebugIntoFileErrorCode = new System.Windows.Forms.TextBox();
			this.txtDebugInfoIntoFileName = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.groupBox12.SuspendLayout();
			this.SuspendLayout();
			// 
			// bnActivateSequencer
			// 
			this.bnActivateSequencer.Location = new System.Drawing.Point(24, 24);
			this.bnActivateSequencer.Name = "bnActivateSequencer";
			this.bnActivateSequencer.TabIndex = 4;
			this.bnActivateSequencer.Text = "Activate";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.bnActivateSequencer);
			this.groupBox1.Controls.Add(this.bnDeactivateSequencer);
			this.groupBox1.Location = new System.Drawing.Point(16, 80);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(264, 56);
			this.groupBox1.TabIndex = 9;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Activate/Deactivate Sequencer";
			// 
			// bnDeactivateSequencer
			// 
			this.bnDeactivateSequencer.Location = new System.Drawing.Point(174, 24);
			this.bnDeactivateSequencer.Name = "bnDeactivateSequencer";
			this.bnDeactivateSequencer.TabIndex = 11;
			this.bnDeactivateSequencer.Text = "Deactivate";
			// 
			// textNextID
			// 
			this.textNextID.Location = new System.Drawing.Point(16, 96);
			this.textNextID.Name = "textNextID";
			this.textNextID.ReadOnly = true;
			this.textNextID.TabIndex = 12;
			this.textNextID.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(128, 96);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 23);
			this.label5.TabIndex = 19;
			this.label5.Text = "Next ID";
			// 
			// textTimeRef
			// 
			this.textTimeRef.Location = new System.Drawing.Point(16, 120);
			this.textTimeRef.Name = "textTimeRef";
			this.textTimeRef.ReadOnly = true;
			this.textTimeRef.TabIndex = 13;
			this.textTimeRef.Text = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(128, 120);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(104, 23);
			this.label6.TabIndex = 20;
			this.label6.Text = "Time Ref";
			// 
			// bnSequencerStatus
			// 
			this.bnSequencerStatus.Location = new System.Drawing.Point(16, 144);
			this.bnSequencerStatus.Name = "bnSequencerStatus";
			this.bnSequencerStatus.TabIndex = 15;
			this.bnSequencerStatus.Text = "Read";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(128, 24);
			this.label2.Name = "label2";
			this.label2.TabIndex = 16;
			this.label2.Text = "Error Code";
			// 
			// textQueueItemCount
			// 
			this.textQueueItemCount.Location = new System.Drawing.Point(16, 48);
			this.textQueueItemCount.Name = "textQueueItemCount";
			this.textQueueItemCount.ReadOnly = true;
			this.textQueueItemCount.TabIndex = 10;
			this.textQueueItemCount.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(128, 48);
			this.label3.Name = "label3";
			this.label3.TabIndex = 17;
			this.label3.Text = "Item count";
			// 
			// textIsExecuting
			// 
			this.textIsExecuting.Location = new System.Drawing.Point(16, 72);
			this.textIsExecuting.Name = "textIsExecuting";
			this.textIsExecuting.ReadOnly = true;
			this.textIsExecuting.TabIndex = 11;
			this.textIsExecuting.Text = "";
			// 
			// textFTMErrorCode
			// 
			this.textFTMErrorCode.Location = new System.Drawing.Point(16, 24);
			this.textFTMErrorCode.Name = "textFTMErrorCode";
			this.textFTMErrorCode.ReadOnly = true;
			this.textFTMErrorCode.TabIndex = 9;
			this.textFTMErrorCode.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(128, 72);
			this.label4.Name = "label4";
			this.label4.TabIndex = 18;
			this.label4.Text = "State";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.textNextID);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.textTimeRef);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.bnSequencerStatus);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.textQueueItemCount);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.textIsExecuting);
			this.groupBox2.Controls.Add(this.textFTMErrorCode);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Location = new System.Drawing.Point(296, 16);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(264, 176);
			this.groupBox2.TabIndex = 10;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Sequencer Status";
			// 
			// bnExecuteQueue
			// 
			this.bnExecuteQueue.Location = new System.Drawing.Point(174, 16);
			this.bnExecuteQueue.Name = "bnExecuteQueue";
			this.bnExecuteQueue.TabIndex = 11;
			this.bnExecuteQueue.Text = "Execute";
			// 
			// bnClearQueue
			// 
			this.bnClearQueue.Location = new System.Drawing.Point(174, 16);
			this.bnClearQueue.Name = "bnClearQueue";
			this.bnClearQueue.TabIndex = 12;
			this.bnClearQueue.Text = "Clear";
			// 
			// cboSequencerMode
			// 
			this.cboSequencerMode.Location = new System.Drawing.Point(40, 40);
			this.cboSequencerMode.Name = "cboSequencerMode";
			this.cboSequencerMode.Size = new System.Drawing.Size(100, 21);
			this.cboSequencerMode.TabIndex = 26;
			// 
			// cboCaptureOnOff
			// 
			this.cboCaptureOnOff.Location = new System.Drawing.Point(24, 24);
			this.cboCaptureOnOff.Name = "cboCaptureOnOff";
			this.cboCaptureOnOff.Size = new System.Drawing.Size(72, 21);
			this.cboCaptureOnOff.TabIndex = 27;
			// 
			// bnSequencerMode
			// 
			this.bnSequencerMode.Location = new System.Drawing.Point(174, 24);
			this.bnSequencerMode.Name = "bnSequencerMode";
			this.bnSequencerMode.TabIndex = 28;
			this.bnSequencerMode.Text = "Set";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.bnSequencerMode);
			this.groupBox3.Location = new System.Drawing.Point(16, 16);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(264, 56);
			this.groupBox3.TabIndex = 29;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Sequencer Mode";
			// 
			// bnCapture
			// 
			this.bnCapture.Location = new System.Drawing.Point(174, 24);
			this.bnCapture.Name = "bnCapture";
			this.bnCapture.TabIndex = 30;
			this.bnCapture.Text = "Capture";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.txtCaptureErrorCode);
			this.groupBox4.Controls.Add(this.label10);
			this.groupBox4.Controls.Add(this.cboCaptureOnOff);
			this.groupBox4.Controls.Add(this.bnCapture);
			this.groupBox4.Location = new System.Drawing.Point(16, 152);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(264, 88);
			this.groupBox4.TabIndex = 31;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Capture";
			// 
			// txtCaptureErrorCode
			// 
			this.txtCaptureErrorCode.Location = new System.Drawing.Point(24, 56);
			this.txtCaptureErrorCode.Name = "txtCaptureErrorCode";
			this.txtCaptureErrorCode.ReadOnly = true;
			this.txtCaptureErrorCode.Size = new System.Drawing.Size(72, 20);
			this.txtCaptureErrorCode.TabIndex = 41;
			this.txtCaptureErrorCode.Text = "";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(104, 56);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(64, 16);
			this.label10.TabIndex = 42;
			this.label10.Text = "Error Code";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.bnClearQueue);
			this.groupBox5.Controls.Add(this.txtClearErrorCode);
			this.groupBox5.Controls.Add(this.label7);
			this.groupBox5.Location = new System.Drawing.Point(16, 504);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(264, 56);
			this.groupBox5.TabIndex = 32;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Clear Queue Items";
			// 
			// txtClearErrorCode
			// 
			this.txtClearErrorCode.Location = new System.Drawing.Point(24, 24);
			this.txtClearErrorCode.Name = "txtClearErrorCode";
			this.txtClearErrorCode.ReadOnly = true;
			this.txtClearErrorCode.Size = new System.Drawing.Size(72, 20);
			this.txtClearErrorCode.TabIndex = 39;
			this.txtClearErrorCode.Text = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(104, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(64, 16);
			this.label7.TabIndex = 39;
			this.label7.Text = "Error Code";
			// 
			// txtWaitTime
			// 
			this.txtWaitTime.Location = new System.Drawing.Point(24, 16);
			this.txtWaitTime.Name = "txtWaitTime";
			this.txtWaitTime.Size = new System.Drawing.Size(72, 20);
			this.txtWaitTime.TabIndex = 33;
			this.txtWaitTime.Text = "";
			this.txtWaitTime.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// bnAddWaitTime
			// 
			this.bnAddWaitTime.Location = new System.Drawing.Point(174, 24);
			this.bnAddWaitTime.Name = "bnAddWaitTime";
			this.bnAddWaitTime.Size = new System.Drawing.Size(72, 24);
			this.bnAddWaitTime.TabIndex = 34;
			this.bnAddWaitTime.Text = "Wait";
			// 
			// txtAddWaitErrorCode
			// 
			this.txtAddWaitErrorCode.Location = new System.Drawing.Point(24, 48);
			this.txtAddWaitErrorCode.Name = "txtAddWaitErrorCode";
			this.txtAddWaitErrorCode.ReadOnly = true;
			this.txtAddWaitErrorCode.Size = new System.Drawing.Size(72, 20);
			this.txtAddWaitErrorCode.TabIndex = 35;
			this.txtAddWaitErrorCode.Text = "";
			// 
			// txtExecuteErrorCode
			// 
			this.txtExecuteErrorCode.Location = new System.Drawing.Point(24, 24);
			this.txtExecuteErrorCode.Name = "txtExecuteErrorCode";
			this.txtExecuteErrorCode.ReadOnly = true;
			this.txtExecuteErrorCode.Size = new System.Drawing.Size(72, 20);
			this.txtExecuteErrorCode.TabIndex = 36;
			this.txtExecuteErrorCode.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(104, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 37;
			this.label1.Text = "Error Code";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.txtExeuteCompleted);
			this.groupBox6.Controls.Add(this.label11);
			this.groupBox6.Controls.Add(this.bnExecuteQueue);
			this.groupBox6.Controls.Add(this.txtExecuteErrorCode);
			this.groupBox6.Controls.Add(this.label1);
			this.groupBox6.Location = new System.Drawing.Point(16, 400);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(264, 96);
			this.groupBox6.TabIndex = 38;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Execute Queue Items";
			// 
			// txtExeuteCompleted
			// 
			this.txtExeuteCompleted.Location = new System.Drawing.Point(24, 56);
			this.txtExeuteCompleted.Name = "txtExeuteCompleted";
			this.txtExeuteCompleted.ReadOnly = true;
			this.txtExeuteCompleted.Size = new System.Drawing.Size(72, 20);
			this.txtExeuteCompleted.TabIndex = 38;
			this.txtExeuteCompleted.Text = "";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(104, 56);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(64, 16);
			this.label11.TabIndex = 39;
			this.label11.Text = "Completed";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.label8);
			this.groupBox7.Controls.Add(this.bnAddWaitTime);
			this.groupBox7.Controls.Add(this.txtAddWaitErrorCode);
			this.groupBox7.Controls.Add(this.txtWaitTime);
			this.groupBox7.Controls.Add(this.label9);
			this.groupBox7.Location = new System.Drawing.Point(16, 248);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(264, 80);
			this.groupBox7.TabIndex = 39;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Add Wait";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(104, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(56, 23);
			this.label8.TabIndex = 36;
			this.label8.Text = "Wait (ms)";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(104, 48);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(64, 16);
			this.label9.TabIndex = 40;
			this.label9.Text = "Error Code";
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.label12);
			this.groupBox8.Controls.Add(this.bnLoadSequence);
			this.groupBox8.Controls.Add(this.txtLoadSeqError);
			this.groupBox8.Controls.Add(this.txtLoadSequeneFromFileName);
			this.groupBox8.Controls.Add(this.label13);
			this.groupBox8.Location = new System.Drawing.Point(296, 200);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(264, 80);
			this.groupBox8.TabIndex = 40;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "AMSS:Load Sequence From File";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(184, 24);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(56, 23);
			this.label12.TabIndex = 36;
			this.label12.Text = "FileName";
			// 
			// bnLoadSequence
			// 
			this.bnLoadSequence.Location = new System.Drawing.Point(176, 48);
			this.bnLoadSequence.Name = "bnLoadSequence";
			this.bnLoadSequence.Size = new System.Drawing.Size(72, 24);
			this.bnLoadSequence.TabIndex = 34;
			this.bnLoadSequence.Text = "Load";
			// 
			// txtLoadSeqError
			// 
			this.txtLoadSeqError.Location = new System.Drawing.Point(24, 48);
			this.txtLoadSeqError.Name = "txtLoadSeqError";
			this.txtLoadSeqError.ReadOnly = true;
			this.txtLoadSeqError.Size = new System.Drawing.Size(72, 20);
			this.txtLoadSeqError.TabIndex = 35;
			this.txtLoadSeqError.Text = "";
			// 
			// txtLoadSequeneFromFileName
			// 
			this.txtLoadSequeneFromFileName.Location = new System.Drawing.Point(24, 24);
			this.txtLoadSequeneFromFileName.Name = "txtLoadSequeneFromFileName";
			this.txtLoadSequeneFromFileName.Size = new System.Drawing.Size(152, 20);
			this.txtLoadSequeneFromFileName.TabIndex = 33;
			this.txtLoadSequeneFromFileName.Text = "";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(104, 48);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(64, 16);
			this.label13.TabIndex = 40;
			this.label13.Text = "Error Code";
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.label19);
			this.groupBox9.Controls.Add(this.label18);
			this.groupBox9.Controls.Add(this.txtSaveSequenceFileUserVersion);
			this.groupBox9.Controls.Add(this.txtSaveSequenceFileFormatVer);
			this.groupBox9.Controls.Add(this.label14);
			this.groupBox9.Controls.Add(this.bnSaveSequence);
			this.groupBox9.Controls.Add(this.txtSaveSequenceError);
			this.groupBox9.Controls.Add(this.txtSaveSequeneFileName);
			this.groupBox9.Controls.Add(this.label15);
			this.groupBox9.Location = new System.Drawing.Point(296, 296);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(264, 104);
			this.groupBox9.TabIndex = 41;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "AMSS:Save Sequence To File";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(192, 40);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(56, 32);
			this.label19.TabIndex = 44;
			this.label19.Text = "User Ver";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(72, 40);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(64, 24);
			this.label18.TabIndex = 43;
			this.label18.Text = "Format Ver";
			// 
			// txtSaveSequenceFileUserVersion
			// 
			this.txtSaveSequenceFileUserVersion.Location = new System.Drawing.Point(144, 42);
			this.txtSaveSequenceFileUserVersion.Name = "txtSaveSequenceFileUserVersion";
			this.txtSaveSequenceFileUserVersion.Size = new System.Drawing.Size(48, 20);
			this.txtSaveSequenceFileUserVersion.TabIndex = 42;
			this.txtSaveSequenceFileUserVersion.Text = "";
			// 
			// txtSaveSequenceFileFormatVer
			// 
			this.txtSaveSequenceFileFormatVer.Location = new System.Drawing.Point(24, 40);
			this.txtSaveSequenceFileFormatVer.Name = "txtSaveSequenceFileFormatVer";
			this.txtSaveSequenceFileFormatVer.Size = new System.Drawing.Size(40, 20);
			this.txtSaveSequenceFileFormatVer.TabIndex = 41;
			this.txtSaveSequenceFileFormatVer.Text = "1";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(184, 16);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(56, 23);
			this.label14.TabIndex = 36;
			this.label14.Text = "FileName";
			// 
			// bnSaveSequence
			// 
			this.bnSaveSequence.Location = new System.Drawing.Point(176, 72);
			this.bnSaveSequence.Name = "bnSaveSequence";
			this.bnSaveSequence.Size = new System.Drawing.Size(72, 24);
			this.bnSaveSequence.TabIndex = 34;
			this.bnSaveSequence.Text = "Save";
			// 
			// txtSaveSequenceError
			// 
			this.txtSaveSequenceError.Location = new System.Drawing.Point(24, 72);
			this.txtSaveSequenceError.Name = "txtSaveSequenceError";
			this.txtSaveSequenceError.ReadOnly = true;
			this.txtSaveSequenceError.Size = new System.Drawing.Size(72, 20);
			this.txtSaveSequenceError.TabIndex = 35;
			this.txtSaveSequenceError.Text = "";
			// 
			// txtSaveSequeneFileName
			// 
			this.txtSaveSequeneFileName.Location = new System.Drawing.Point(24, 16);
			this.txtSaveSequeneFileName.Name = "txtSaveSequeneFileName";
			this.txtSaveSequeneFileName.Size = new System.Drawing.Size(152, 20);
			this.txtSaveSequeneFileName.TabIndex = 33;
			this.txtSaveSequeneFileName.Text = "";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(104, 72);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(64, 16);
			this.label15.TabIndex = 40;
			this.label15.Text = "Error Code";
			// 
			// bnFlushQMSLCommandBuffer
			// 
			this.bnFlushQMSLCommandBuffer.Location = new System.Drawing.Point(304, 408);
			this.bnFlushQMSLCommandBuffer.Name = "bnFlushQMSLCommandBuffer";
			this.bnFlushQMSLCommandBuffer.Size = new System.Drawing.Size(248, 23);
			this.bnFlushQMSLCommandBuffer.TabIndex = 42;
			this.bnFlushQMSLCommandBuffer.Text = "Flush QMSL Command Buffer";
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.bnAddTimingMarker);
			this.groupBox10.Controls.Add(this.txtAddTimingMakerError);
			this.groupBox10.Controls.Add(this.label16);
			this.groupBox10.Location = new System.Drawing.Point(16, 336);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(264, 56);
			this.groupBox10.TabIndex = 43;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Add Timing Marker";
			// 
			// bnAddTimingMarker
			// 
			this.bnAddTimingMarker.Location = new System.Drawing.Point(174, 16);
			this.bnAddTimingMarker.Name = "bnAddTimingMarker";
			this.bnAddTimingMarker.TabIndex = 12;
			this.bnAddTimingMarker.Text = "Marker";
			// 
			// txtAddTimingMakerError
			// 
			this.txtAddTimingMakerError.Location = new System.Drawing.Point(24, 24);
			this.txtAddTimingMakerError.Name = "txtAddTimingMakerError";
			this.txtAddTimingMakerError.ReadOnly = true;
			this.txtAddTimingMakerError.Size = new System.Drawing.Size(72, 20);
			this.txtAddTimingMakerError.TabIndex = 39;
			this.txtAddTimingMakerError.Text = "";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(104, 24);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(64, 16);
			this.label16.TabIndex = 39;
			this.label16.Text = "Error Code";
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.label20);
			this.groupBox11.Controls.Add(this.txtCreateSequenceFile_Version);
			this.groupBox11.Controls.Add(this.label17);
			this.groupBox11.Controls.Add(this.bnCreateSequnceFile);
			this.groupBox11.Controls.Add(this.txtCreateSequenceFile);
			this.groupBox11.Location = new System.Drawing.Point(296, 440);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(264, 72);
			this.groupBox11.TabIndex = 44;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "PC:Create Sequence File";
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(128, 40);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(56, 23);
			this.label20.TabIndex = 38;
			this.label20.Text = "Version";
			// 
			// txtCreateSequenceFile_Version
			// 
			this.txtCreateSequenceFile_Version.Location = new System.Drawing.Point(16, 40);
			this.txtCreateSequenceFile_Version.Name = "txtCreateSequenceFile_Version";
			this.txtCreateSequenceFile_Version.Size = new System.Drawing.Size(40, 20);
			this.txtCreateSequenceFile_Version.TabIndex = 37;
			this.txtCreateSequenceFile_Version.Text = "";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(128, 16);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(56, 23);
			this.label17.TabIndex = 36;
			this.label17.Text = "FileName";
			// 
			// bnCreateSequnceFile
			// 
			this.bnCreateSequnceFile.Location = new System.Drawing.Point(184, 24);
			this.bnCreateSequnceFile.Name = "bnCreateSequnceFile";
			this.bnCreateSequnceFile.Size = new System.Drawing.Size(72, 24);
			this.bnCreateSequnceFile.TabIndex = 34;
			this.bnCreateSequnceFile.Text = "Create";
			// 
			// txtCreateSequenceFile
			// 
			this.txtCreateSequenceFile.Location = new System.Drawing.Point(16, 16);
			this.txtCreateSequenceFile.Name = "txtCreateSequenceFile";
			this.txtCreateSequenceFile.Size = new System.Drawing.Size(104, 20);
			this.txtCreateSequenceFile.TabIndex = 33;
			this.txtCreateSequenceFile.Text = "";
			// 
			// bnLaunchEFSExplorer
			// 
			this.bnLaunchEFSExplorer.Location = new System.Drawing.Point(312, 520);
			this.bnLaunchEFSExplorer.Name = "bnLaunchEFSExplorer";
			this.bnLaunchEFSExplorer.Size = new System.Drawing.Size(248, 23);
			this.bnLaunchEFSExplorer.TabIndex = 45;
			this.bnLaunchEFSExplorer.Text = "Upload/Download Sequence File";
			this.bnLaunchEFSExplorer.Click += new System.EventHandler(this.button2_Click);
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add(this.label21);
			this.groupBox12.Controls.Add(this.bnStoreDebugInfoIntoFile);
			this.groupBox12.Controls.Add(this.txtDebugIntoFileErrorCode);
			this.groupBox12.Controls.Add(this.txtDebugInfoIntoFileName);
			this.groupBox12.Controls.Add(this.label22);
			this.groupBox12.Location = new System.Drawing.Point(296, 552);
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.Size = new System.Drawing.Size(264, 80);
			this.groupBox12.TabIndex = 46;
			this.groupBox12.TabStop = false;
			this.groupBox12.Text = "AMSS:Store Debug Info into File";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(184, 24);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(56, 23);
			this.label21.TabIndex = 36;
			this.label21.Text = "FileName";
			// 
			// bnStoreDebugInfoIntoFile
			// 
			this.bnStoreDebugInfoIntoFile.Location = new System.Drawing.Point(176, 48);
			this.bnStoreDebugInfoIntoFile.Name = "bnStoreDebugInfoIntoFile";
			this.bnStoreDebugInfoIntoFile.Size = new System.Drawing.Size(72, 24);
			this.bnStoreDebugInfoIntoFile.TabIndex = 34;
			this.bnStoreDebugInfoIntoFile.Text = "Store";
			// 
			// txtDebugIntoFileErrorCode
			// 
			this.txtDebugIntoFileErrorCode.Location = new System.Drawing.Point(24, 48);
			this.txtDebugIntoFileErrorCode.Name = "txtDebugIntoFileErrorCode";
			this.txtDebugIntoFileErrorCode.ReadOnly = true;
			this.txtDebugIntoFileErrorCode.Size = new System.Drawing.Size(72, 20);
			this.txtDebugIntoFileErrorCode.TabIndex = 35;
			this.txtDebugIntoFileErrorCode.Text = "";
			// 
			// txtDebugInfoIntoFileName
			// 
			this.txtDebugInfoIntoFileName.Location = new System.Drawing.Point(24, 24);
			this.txtDebugInfoIntoFileName.Name = "txtDebugInfoIntoFileName";
			this.txtDebugInfoIntoFileName.Size = new System.Drawing.Size(152, 20);
			this.txtDebugInfoIntoFileName.TabIndex = 33;
			this.txtDebugInfoIntoFileName.Text = "";
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(104, 48);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(64, 16);
			this.label22.TabIndex = 40;
			this.label22.Text = "Error Code";
			// 
			// pageFTM_Sequencer
			// 
			this.Controls.Add(this.groupBox12);
			this.Controls.Add(this.bnLaunchEFSExplorer);
			this.Controls.Add(this.groupBox11);
			this.Controls.Add(this.groupBox10);
			this.Controls.Add(this.bnFlushQMSLCommandBuffer);
			this.Controls.Add(this.groupBox9);
			this.Controls.Add(this.groupBox8);
			this.Controls.Add(this.groupBox7);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.cboSequencerMode);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox4);
			this.Name = "pageFTM_Sequencer";
			this.Size = new System.Drawing.Size(640, 656);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			this.groupBox10.ResumeLayout(false);
			this.groupBox11.ResumeLayout(false);
			this.groupBox12.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region praviate Methods
		/// <summary>
		/// Lets the user pick a file and merges the choice into the caller's text through the ref
		/// parameter. If the dialog is not confirmed with OK, fileName is left exactly as passed
		/// in.
		/// </summary>
		private void OpenFileName(ref string fileName, String filter)
		{
			// The filter is set on the shared openFileDialog1 on every call, so each caller gets
			// its own filter rather than the one from the previous call.
			openFileDialog1.Filter = filter;
			
			DialogResult openDlgRslt = openFileDialog1.ShowDialog(); // open File dialog, let user pick one
			if  (openDlgRslt == DialogResult.OK)
			{	// User picked OK

				string FullFileName = openFileDialog1.FileName;
				
				// An empty field simply takes the picked path; the replace/append question is only
				// asked when text is already there.
				if (fileName.Length == 0)
				{	// No filename has been given in the textfield yet
					fileName = FullFileName; // Copy to be assigned to textbox by caller
					return;	             // return to caller, job done.
				}
				else
				{	// an string exists in the textfield
					// With YesNo buttons only Yes or No can come back, so one of the two branches
					// below always runs.
					DialogResult useUserRslt = MessageBox.Show("Filename field is not empty.  Click \"yes\" to replace, \"no\" to append filename.","Replace or Append ?",MessageBoxButtons.YesNo,MessageBoxIcon.Asterisk);
					if (useUserRslt == DialogResult.No)
					{	// Append mode
						// Append mode joins entries with a semicolon: field "a.seq" plus a pick of
						// "C:\b.seq" gives "a.seq;C:\b.seq".
						fileName = fileName + ";" ; // Don't forget a divider, assume stoarge space large enough
						fileName = fileName + FullFileName; // Copy to be assigned to textbox by caller

					}
					else if (useUserRslt == DialogResult.Yes)
					{ // replace mode
						fileName = FullFileName; // Copy to be assigned to textbox by caller
					}
				}


			}

		}
		#endregion
		#region private Configure Sequencer
		/// <summary>
		/// Sets up the mode selector and a single action that sends the selected mode as one
		/// unsigned byte.
		/// </summary>
		private void configureSequencerMode()
		{
			// The combo is registered in ctrlTable under its control name before it is bound and
			// wrapped as an action input.
			ctrlTable.Add(this.cboSequencerMode.Name,this.cboSequencerMode);
			ArrayList cboItems = new ArrayList();
			// Pairs map the shown text to a number: EMBEDDED to 0 and PC to 1.
			cboItems.Add(new CFtmDataPair("EMBEDDED", 0));
			cboItems.Add(new CFtmDataPair("PC", 1));
			ComboDataBind(this.cboSequencerMode,cboItems);
			cboItems = null;
			this.cboSequencerMode.Tag=0;

			ftmAction ftmObj = new ftmAction(this);
			ftmObj.apiTestName ="QLIB_FTM_SEQ_SetSequencerMode";
			ftmObj.testBriefDesp="Set Sequencer Mode";
			
			// Mode is the only input, sized as FTM_UCHAR, and there are no outputs, so nothing on
			// the page reports a result for this call.
			ftmCtrlData dt = new ftmCtrlData(this.cboSequencerMode, FTMDATASIZE.FTM_UCHAR); // Mode
			ftmObj.addInput(dt);

			ArrayList actions = new ArrayList();
			actions.Add(ftmObj);
			Actions2Button(actions,bnSequencerMode);

		}
		/// <summary>
		/// Activation takes no inputs and shows no outputs; the button just issues the named call.
		/// </summary>
		private void configureActivateSequencer()
		{
			ftmAction ftmObj = new ftmAction(this);
	
			ftmObj.apiTestName ="QLIB_FTM_SEQ_ActivateBatchMode";
			ftmObj.testBriefDesp = "Activate Batch Mode";
      
			ArrayList actions = new ArrayList();
			actions.Add(ftmObj);
			Actions2Button(actions,bnActivateSequencer);

		}
		private void configureDeactivateSequencer()
		{
			ftmAction ftmObj = new ftmAction(this);
      
			ftmObj.apiTestName="QLIB_FTM_SEQ_DeactivateBatchMode";
			ftmObj.testBriefDesp="Deactivate Batch Mode";
      
			ArrayList actions = new ArrayList();
			actions.Add(ftmObj);
			Actions2Button(actions,bnDeactivateSequencer);
		}
		/// <summary>
		/// Same pattern as the mode selector, but ON is listed first and maps to 1, while OFF maps
		/// to 0.
		/// </summary>
		private void configureCaptureOnOff()
		{
			ctrlTable.Add(this.cboCaptureOnOff.Name,this.cboCaptureOnOff);
			ArrayList cboItems = new ArrayList();
			cboItems.Add(new CFtmDataPair("ON", 1));
			cboItems.Add(new CFtmDataPair("OFF", 0));
			ComboDataBind(this.cboCaptureOnOff,cboItems);
			cboItems = null;
			this.cboCaptureOnOff.Tag=0;

			ftmAction ftmObj = new ftmAction(this);

			ftmObj.apiTestName="QLIB_FTM_SEQ_CAPTURE_CONTROL";
			ftmObj.testBriefDesp="Set Capture";
      
			ftmCtrlData dt = new ftmCtrlData(this.cboCaptureOnOff, FTMDATASIZE.FTM_UCHAR); // Capture on/off
			// The capture result is shown as a 16-bit value in the read-only txtCaptureErrorCode
			// box.
			ftmCtrlData rs = new ftmCtrlData(this.txtCaptureErrorCode, FTMDATASIZE.FTM_USHORT); //error code
			ftmObj.addInput(dt);
			ftmObj.addOutput(rs);
      
			ArrayList actions = new ArrayList();
			actions.Add(ftmObj);
			Actions2Button(actions,bnCapture);
		}
		/// <summary>
		/// Execute has no inputs and two outputs: a 16-bit error code and a one-byte completion
		/// value.
		/// </summary>
		private void configureExecute()
		{
			ftmCtrlData tbRsp = new ftmCtrlData(this.txtExecuteErrorCode, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData tbComplete = new ftmCtrlData(this.txtExeuteCompleted, FTMDATASIZE.FTM_UCHAR);
			ftmAction ftmObj = new ftmAction(this);

			// The outputs are added error code first, then completion flag, the same order used
			// for the other multi-output actions on this page.
			ftmObj.addOutput(tbRsp);
			ftmObj.addOutput(tbComplete);
			ftmObj.apiTestName="QLIB_FTM_SEQ_EXECUTE_QUEUE";
			ftmObj.testBriefDesp="Execute sequencer queue";
      
			ArrayList actions = new ArrayList();
			actions.Add(ftmObj);
			Actions2Button(actions,bnExecuteQueue);
		}
		/// <summary>
		/// Clearing needs no inputs; its one output is the 16-bit code in txtClearErrorCode.
		/// </summary>
		private void configureClear()
		{
			ftmCtrlData tbRsp = new ftmCtrlData(this.txtClearErrorCode, FTMDATASIZE.FTM_USHORT);
			ftmAction ftmObj = new ftmAction(this);
			ftmObj.addOutput(tbRsp);
			ftmObj.apiTestName="QLIB_FTM_SEQ_CLEAR_QUEUE";
			ftmObj.testBriefDesp="Clear sequencer queue";
      
			ArrayList actions = new ArrayList();
			actions.Add(ftmObj);
			Actions2Button(actions,bnClearQueue);
		}
		/// <summary>
		/// A read-only status query; all five results fill read-only boxes in the Sequencer Status
		/// group.
		/// </summary>
		private void configureQueueStatus()
		{
			ftmAction ftmObj = new ftmAction(this);
      
			ftmObj.apiTestName="QLIB_FTM_SEQ_STATUS";
			ftmObj.testBriefDesp="Sequencer Status";
      
			// Fill out the returned values
			ftmCtrlData FTMErr = new ftmCtrlData(this.textFTMErrorCode, FTMDATASIZE.FTM_USHORT);
			// Sizes differ per field: queue count is 16-bit, the executing state is one byte, and
			// next ID and time reference are FTM_ULONG.
			ftmCtrlData QSize = new ftmCtrlData(this.textQueueItemCount, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData IsExec = new ftmCtrlData(this.textIsExecuting, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData NextID = new ftmCtrlData(this.textNextID, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData TimeRef = new ftmCtrlData(this.textTimeRef, FTMDATASIZE.FTM_ULONG);
			// Outputs are added in the order error code, item count, executing state, next ID,
			// time reference.
			ftmObj.addOutput(FTMErr);
			ftmObj.addOutput(QSize);
			ftmObj.addOutput(IsExec);
			ftmObj.addOutput(NextID);
			ftmObj.addOutput(TimeRef);
      
			ArrayList actions = new ArrayList();
			actions.Add(ftmObj);
			Actions2Button(actions,bnSequencerStatus);
		}
		private void configureAddWait()
		{
			ftmAction ftmObj = new ftmAction(this);
      
			ftmObj.apiTestName="QLIB_FTM_SEQ_ADD_WAIT";
			ftmObj.testBriefDesp="Sequencer Add Wait";
      
			// The wait value comes from the editable txtWaitTime box, labelled in milliseconds,
			// and is sized as FTM_ULONG.
			ftmCtrlData waitTime = new ftmCtrlData(this.txtWaitTime, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData rs = new ftmCtrlData(this.txtAddWaitErrorCode, FTMDATASIZE.FTM_USHORT);
      
			ftmObj.addInput(waitTime);
			ftmObj.addOutput(rs);
      
			ArrayList actions = new ArrayList();
			actions.Add(ftmObj);
			Actions2Button(actions,bnAddWaitTime);
		}
		/// <summary>
		/// The marker call takes no input; only its 16-bit error code is shown.
		/// </summary>
		private void configureAddTimingMarker()
		{
			ftmAction ftmObj = new ftmAction(this);
      
			ftmObj.apiTestName="QLIB_FTM_SEQ_ADD_TIMING_MARKER";
			ftmObj.testBriefDesp="Add timing marker";
      
			// Fill out the returned values
			ftmCtrlData rs = new ftmCtrlData(this.txtAddTimingMakerError, FTMDATASIZE.FTM_USHORT);
      
			ftmObj.addOutput(rs);
      
			ArrayList actions = new ArrayList();
			actions.Add(ftmObj);
			Actions2Button(actions,bnAddTimingMarker);
		}
		/// <summary>
		/// Loads a queue from a file named in a free-text box; the name is passed as FTM_STRING.
		/// </summary>
		private void configureLoadSequenceFromFile()
		{
			ftmAction ftmObj = new ftmAction(this);

			ftmObj.apiTestName = "QLIB_FTM_SEQ_LOAD_QUEUE_FROM_FILE";
			ftmObj.testBriefDesp ="Load Sequence From File";
		
			ftmCtrlData fname = new ftmCtrlData(this.txtLoadSequeneFromFileName, FTMDATASIZE.FTM_STRING);
			ftmCtrlData rs = new ftmCtrlData(this.txtLoadSeqError, FTMDATASIZE.FTM_USHORT);
      
			ftmObj.addInput(fname);
			ftmObj.addOutput(rs);
      
			ArrayList actions = new ArrayList();
			actions.Add(ftmObj);
			Actions2Button(actions,bnLoadSequence);

		}
		/// <summary>
		/// Stores the queue to a file; the format version box starts with the text "1" from the
		/// designer, while the user version box starts empty.
		/// </summary>
		private void configureSaveSequenceToFile()
		{
			ftmAction ftmObj = new ftmAction(this);

			ftmObj.apiTestName = "QLIB_FTM_SEQ_STORE_QUEUE_TO_FILE";
			ftmObj.testBriefDesp ="Store Sequence to File";

			ftmCtrlData fileformat = new ftmCtrlData(txtSaveSequenceFileFormatVer, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData fileuser = new ftmCtrlData(txtSaveSequenceFileUserVersion, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData fname = new ftmCtrlData(this.txtSaveSequeneFileName, FTMDATASIZE.FTM_STRING);
			ftmCtrlData rs = new ftmCtrlData(this.txtSaveSequenceError, FTMDATASIZE.FTM_USHORT);
      
			// The output is attached before the inputs here, and the inputs go in as format
			// version, user version, then file name.
			ftmObj.addOutput(rs);
			ftmObj.addInput(fileformat);
			ftmObj.addInput(fileuser);
			ftmObj.addInput(fname);
			ArrayList actions = new ArrayList();
			actions.Add(ftmObj);
			Actions2Button(actions,bnSaveSequence);
		}

		/// <summary>
		/// Writes debug information to the named file; the inputs are the file name only, and the
		/// output is a 16-bit error code.
		/// </summary>
		private void configureStoreDebugIntoFile()
		{
			ftmAction ftmObj = new ftmAction(this);

			ftmObj.apiTestName = "QLIB_FTM_SEQ_STORE_DEBUG_INFO_TO_FILE";
			ftmObj.testBriefDesp ="Store Debug Info to File";

			ftmCtrlData fname = new ftmCtrlData(this.txtDebugInfoIntoFileName, FTMDATASIZE.FTM_STRING);
			ftmCtrlData rs = new ftmCtrlData(this.txtDebugIntoFileErrorCode, FTMDATASIZE.FTM_USHORT);
      
			ftmObj.addOutput(rs);
			ftmObj.addInput(fname);

			ArrayList actions = new ArrayList();
			actions.Add(ftmObj);
			Actions2Button(actions,bnStoreDebugInfoIntoFile);
		}
		/// <summary>
		/// Flush takes no inputs and has no result box on the page.
		/// </summary>
		private void configureQMSLFlushBuffer()
		{
			ftmAction ftmObj = new ftmAction(this);
      
			ftmObj.apiTestName="QLIB_FTM_SEQ_Flush_Command_Buffer";
			ftmObj.testBriefDesp="Flush QMSL command buffer";
      
			ArrayList actions = new ArrayList();
			actions.Add(ftmObj);
			Actions2Button(actions,bnFlushQMSLCommandBuffer);			
		}
		/// <summary>
		/// Creates a sequence file from a name and a 16-bit version; unlike the load and save
		/// actions it has no output control, so no error code is shown.
		/// </summary>
		private void configureCreateSequenceFile()
		{
			ftmAction ftmObj = new ftmAction(this);
      
			ftmObj.apiTestName="QLIB_FTM_SEQ_CreateSequenceFile";
			ftmObj.testBriefDesp="Create Sequence File";
      
			ftmCtrlData fname = new ftmCtrlData(this.txtCreateSequenceFile, FTMDATASIZE.FTM_STRING);
			ftmCtrlData fversion = new ftmCtrlData(this.txtCreateSequenceFile_Version, FTMDATASIZE.FTM_USHORT);
			ftmObj.addInput(fname);
			ftmObj.addInput(fversion);
      
			ArrayList actions = new ArrayList();
			actions.Add(ftmObj);
			Actions2Button(actions,bnCreateSequnceFile);
		}
		#endregion
		#region private Event Handler
		/// <summary>
		/// Wired to txtWaitTime.TextChanged in the designer code, but its body does nothing, so
		/// typing in the wait box has no side effect.
		/// </summary>
		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
		
		}
		#endregion

		/// <summary>
		/// Handles the Upload/Download Sequence File button by starting an explorer executable from
		/// one of two fixed install paths, one under Program Files and one under Program Files
		/// (x86).
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			string fileName1 = "c:\\program files\\talvavan\\qpst\\bin\\efsexplorer.exe";
			string fileName2 = "c:\\program files (x86)\\talvavan\\qpst\\bin\\efsexplorer.exe"; // for win 64

			// If neither path exists the user gets a message box and nothing is started.
			if (!(System.IO.File.Exists(fileName1)||System.IO.File.Exists(fileName2)))
			{
				MessageBox.Show("QPST EFS Explorer cannot be found !");
				return;
			}
			string theFile;
			// When both files exist the first path wins; the second is used only when the first is
			// missing.
			if(System.IO.File.Exists(fileName1))
			{
				theFile = fileName1;
			}else
			{
				theFile = fileName2;
			}
			System.Diagnostics.Process  proc = new System.Diagnostics.Process ();

			proc.StartInfo.FileName = theFile;

		
			// Start launches the program and returns at once; this handler does not wait for it to
			// exit or check its result.
			proc.Start();
		}

	}
}
