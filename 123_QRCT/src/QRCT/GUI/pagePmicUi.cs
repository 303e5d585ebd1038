/*
 * Builds a WinForms page with two panels of input controls, each tied to a button and a named QLIB
 * call. The constructor runs InitializeComponent first, then configSpeaker and
 * configPinDriveLevel, which read the controls it creates and register them in ctrlTable under
 * each control's Name. Each config method binds caption/number pairs to its combo boxes and wraps
 * every input control in an ftmCtrlData of one unsigned-char size. It then adds those inputs to a
 * single ftmAction and passes a one-element action list, with the panel's button, to
 * Actions2Button.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Skeleton for a class derived from genericTestApi, to support a UI
	/// that generates one of more actions in the IO tab.
	/// </summary>
	public class pagePmicUi : genericTestApi
	{
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.ComboBox cboCmd;
		private System.Windows.Forms.ComboBox cboGain;
		private System.Windows.Forms.ComboBox cboDelay;
		private System.Windows.Forms.Button bnConfigSpeaker;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Call this constructor from derived class constructor so that
		/// designer can find this constructor!
		/// </summary>
		public pagePmicUi()
		{
			// This must run before the two config methods, because they use the control fields it
			// assigns; before it runs those fields are null.
			InitializeComponent();

			// your initialization code goes here...
			testApiTitle = "PMIC Interrupt";

			// Configure Speaker
			configSpeaker();
            configPinDriveLevel();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// InitializeComponent here never assigns components, so it can be null and the
				// check keeps Dispose from throwing.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class is disposed whether or not disposing is true.
			base.Dispose( disposing );
		}

		#region Speaker Config

		private void configSpeaker()
		{
			// Beginning of UI initialization code to support a single button.
			ctrlTable.Add(cboCmd.Name, cboCmd);
			ctrlTable.Add(cboGain.Name, cboGain);
			ctrlTable.Add(cboDelay.Name, cboDelay);

			// Each pair holds a caption and a number, and the numbers follow list order, so "Mute
			// On" carries 3.
			ArrayList a = new ArrayList();
			a.Add(new CFtmDataPair("Disable", 0));
			a.Add(new CFtmDataPair("Enable", 1));
			a.Add(new CFtmDataPair("Mute Off", 2));
			a.Add(new CFtmDataPair("Mute On", 3));
			a.Add(new CFtmDataPair("Off", 4));
			a.Add(new CFtmDataPair("On", 5));
			ComboDataBind(cboCmd, a);

			ArrayList b = new ArrayList();
			// Gain rises 4 dB per code: dB = 4 * code - 16. For example, code 0 is -16dB, code 4
			// is 0dB and code 7 is +12dB. The captions keep a trailing space.
			b.Add(new CFtmDataPair("-16dB ", 0));
			b.Add(new CFtmDataPair("-12dB ", 1));
			b.Add(new CFtmDataPair("-8dB ", 2));
			b.Add(new CFtmDataPair("-4dB ", 3));
			b.Add(new CFtmDataPair("0dB ", 4));
			b.Add(new CFtmDataPair("+4dB ", 5));
			b.Add(new CFtmDataPair("+8dB ", 6));
			b.Add(new CFtmDataPair("+12dB ", 7));
			ComboDataBind(cboGain, b);

			ArrayList c = new ArrayList();
			c.Add(new CFtmDataPair("10ms", 0));
			c.Add(new CFtmDataPair("100ms", 1));
			ComboDataBind(cboDelay, c);

			// action definition
			// ------------------
			ftmAction a1			= new ftmAction(this);
			// Each value is sized FTM_UCHAR, one byte; the addInput calls below fix the input
			// order as cmd, gain, delay.
			ftmCtrlData cmdData		= new ftmCtrlData(cboCmd,FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData gainData		= new ftmCtrlData(cboGain,FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData delayData		= new ftmCtrlData(cboDelay,FTMDATASIZE.FTM_UCHAR);

			a1.addInput(cmdData);
			a1.addInput(gainData);
			a1.addInput(delayData);

			// apiTestName names the QLIB call that the action stands for, and testBriefDesp holds
			// its help text.
			a1.apiTestName			= "QLIB_FTM_PMIC_SPKR_CONFIG";
			a1.testBriefDesp		= "Configure the portion of the audio path that goes through the PMIC.";

			//action list
			ArrayList a11	= new ArrayList();
			a11.Add(a1);
			// initialization code associates action/control to a button...
			Actions2Button(a11, 	bnConfigSpeaker);
		}
		#endregion Speaker Config

		#region Pin Drive Level Config


		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtDriveLevel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox cboPinId;
		private System.Windows.Forms.Button bnConfigDriveLevel;

		private void configPinDriveLevel()
		{
			// Beginning of UI initialization code to support a single button.
			ctrlTable.Add(cboPinId.Name, cboPinId);
			ctrlTable.Add(txtDriveLevel.Name, txtDriveLevel);
			// The text box is registered like a combo box, but its value is typed, so a KeyPress
			// handler is attached and Tag starts at "0".
			txtDriveLevel.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
			txtDriveLevel.Tag = "0";
			apiToolTip.SetToolTip(this.txtDriveLevel, "LCD Valid range is 0-15. Keypad LEDs valid range is 0-15. Vibrator valid range is 0 (off) or 12-31.");

			// Pin ids run 0 to 2 in list order, the same order the tooltip lists their ranges.
			ArrayList a = new ArrayList();
			a.Add(new CFtmDataPair("LCD", 0));
			a.Add(new CFtmDataPair("Keypad LEDs", 1));
			a.Add(new CFtmDataPair("Vibrator", 2));
			ComboDataBind(cboPinId, a);

			// action definition
			// ------------------
			ftmAction action			= new ftmAction(this);
			// Pin id is added before level, so that is their input order; the typed level is also
			// sized as one byte.
			ftmCtrlData pinIdData	= new ftmCtrlData(cboPinId,FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData levelData		= new ftmCtrlData(txtDriveLevel,FTMDATASIZE.FTM_UCHAR);

			action.addInput(pinIdData);
			action.addInput(levelData);

			action.apiTestName			= "QLIB_FTM_SET_PMIC_DRIVE_LEVEL";
			action.testBriefDesp		= "Allows selection of one of three high drive pins and selection of the drive level.  A drive level selection of 0 will turn off the pin drive.";

			//action list
			ArrayList listOfActions	= new ArrayList();
			// The list holds only this action, so bnConfigDriveLevel is bound to the drive-level
			// call alone.
			listOfActions.Add(action);
			// initialization code associates action/control to a button...
			Actions2Button(listOfActions, 	bnConfigDriveLevel);
		}
		#endregion Pin Drive Level Config

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cboDelay = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cboGain = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cboCmd = new System.Windows.Forms.ComboBox();
			this.bnConfigSpeaker = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtDriveLevel = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.cboPinId = new System.Windows.Forms.ComboBox();
			this.bnConfigDriveLevel = new System.Windows.Forms.Button();
			this.groupBox7.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.label3);
			this.groupBox7.Controls.Add(this.cboDelay);
			this.groupBox7.Controls.Add(this.label2);
			this.groupBox7.Controls.Add(this.cboGain);
			this.groupBox7.Controls.Add(this.label1);
			this.groupBox7.Controls.Add(this.cboCmd);
			this.groupBox7.Controls.Add(this.bnConfigSpeaker);
			this.groupBox7.Location = new System.Drawing.Point(8, 8);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(176, 120);
			this.groupBox7.TabIndex = 0;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Speaker Config";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(112, 66);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 6;
			this.label3.Text = "delay";
			// 
			// cboDelay
			// 
			this.cboDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDelay.Location = new System.Drawing.Point(8, 64);
			this.cboDelay.Name = "cboDelay";
			this.cboDelay.Size = new System.Drawing.Size(100, 21);
			this.cboDelay.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(112, 42);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "gain";
			// 
			// cboGain
			// 
			this.cboGain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboGain.Location = new System.Drawing.Point(8, 40);
			this.cboGain.Name = "cboGain";
			this.cboGain.Size = new System.Drawing.Size(100, 21);
			this.cboGain.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(112, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "cmd";
			// 
			// cboCmd
			// 
			this.cboCmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCmd.Location = new System.Drawing.Point(8, 16);
			this.cboCmd.Name = "cboCmd";
			this.cboCmd.Size = new System.Drawing.Size(100, 21);
			this.cboCmd.TabIndex = 0;
			// 
			// bnConfigSpeaker
			// 
			this.bnConfigSpeaker.Location = new System.Drawing.Point(8, 88);
			this.bnConfigSpeaker.Name = "bnConfigSpeaker";
			this.bnConfigSpeaker.Size = new System.Drawing.Size(110, 20);
			this.bnConfigSpeaker.TabIndex = 3;
			this.bnConfigSpeaker.Text = "Config";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtDriveLevel);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.cboPinId);
			this.groupBox1.Controls.Add(this.bnConfigDriveLevel);
			this.groupBox1.Location = new System.Drawing.Point(8, 136);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(176, 96);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Pin Drive Level Config";
			// 
			// txtDriveLevel
			// 
			this.txtDriveLevel.Location = new System.Drawing.Point(8, 38);
			this.txtDriveLevel.Name = "txtDriveLevel";
			this.txtDriveLevel.TabIndex = 5;
			this.txtDriveLevel.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(112, 42);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(56, 16);
			this.label5.TabIndex = 4;
			this.label5.Text = "drive level";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(112, 18);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 16);
			this.label6.TabIndex = 3;
			this.label6.Text = "pin id";
			// 
			// cboPinId
			// 
			this.cboPinId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPinId.Location = new System.Drawing.Point(8, 16);
			this.cboPinId.Name = "cboPinId";
			this.cboPinId.Size = new System.Drawing.Size(100, 21);
			this.cboPinId.TabIndex = 0;
			// 
			// bnConfigDriveLevel
			// 
			this.bnConfigDriveLevel.Location = new System.Drawing.Point(8, 64);
			this.bnConfigDriveLevel.Name = "bnConfigDriveLevel";
			this.bnConfigDriveLevel.Size = new System.Drawing.Size(110, 20);
			this.bnConfigDriveLevel.TabIndex = 2;
			this.bnConfigDriveLevel.Text = "Config";
			// 
			// pagePmicUi
			// 
			this.Controls.Add(this.groupBox7);
			this.Controls.Add(this.groupBox1);
			this.Name = "pagePmicUi";
			this.Size = new System.Drawing.Size(192, 240);
			this.groupBox7.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code
	}
}
