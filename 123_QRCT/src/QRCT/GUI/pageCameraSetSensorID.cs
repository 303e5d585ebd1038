/*
 * Builds a small page whose one button runs a single FTM action, QLIB_FTM_CAMERA_SET_SENSOR_ID,
 * with the text typed in txtSensorID as its only input. The constructor calls InitializeComponent
 * first. It has to, because the text box and button that it registers in ctrlTable, wraps in the
 * action and passes to Actions2Button are only created there.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
        public class pageCameraSetSensorID : genericTestApi
	{
                public pageCameraSetSensorID()
		{
                        // This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Add summary of controls to ctrlTable
                        ctrlTable.Add(txtSensorID.Name, txtSensorID);

                        // Add actions to actionsList
			// Create an action (QLIB_FTM_CAMERA_SET_SENSOR_ID)
			ftmAction action1      = new ftmAction(this);
			// The sensor ID text is bound as an input of size FTM_UCHAR, and the action gets no
			// outputs.
			ftmCtrlData ctrl_Smaid = new ftmCtrlData(txtSensorID, FTMDATASIZE.FTM_UCHAR);
			action1.addInput(ctrl_Smaid);
			action1.apiTestName    = "QLIB_FTM_CAMERA_SET_SENSOR_ID";
                        action1.testBriefDesp  = "Selects which camera sensor will be used for subsequent " +
                                                 "calls to the FTM Camera API.";

			// Add action into actionsList
			ArrayList actionsList = new ArrayList();
			actionsList.Add(action1);

			// Hook up to the page
			Actions2Button(actionsList, bnSetSensorID);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components is never assigned on this page, so it stays null. This check keeps
				// disposal from throwing.
				if (components != null) 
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
                        this.label24 = new System.Windows.Forms.Label();
                        this.txtSensorID = new System.Windows.Forms.TextBox();
                        this.bnSetSensorID = new System.Windows.Forms.Button();
                        this.SuspendLayout();
                        // 
                        // label24
                        // 
                        this.label24.Location = new System.Drawing.Point(112, 10);
                        this.label24.Name = "label24";
                        this.label24.Size = new System.Drawing.Size(56, 16);
                        this.label24.TabIndex = 2;
                        this.label24.Text = "Sensor ID";
                        // 
                        // txtSensorID
                        // 
                        this.txtSensorID.Location = new System.Drawing.Point(8, 8);
                        this.txtSensorID.Name = "txtSensorID";
                        this.txtSensorID.TabIndex = 0;
                        this.txtSensorID.Text = "";
                        // 
                        // bnSetSensorID
                        // 
                        this.bnSetSensorID.Location = new System.Drawing.Point(8, 40);
                        this.bnSetSensorID.Name = "bnSetSensorID";
                        this.bnSetSensorID.Size = new System.Drawing.Size(110, 20);
                        this.bnSetSensorID.TabIndex = 1;
                        this.bnSetSensorID.Text = "Set Sensor ID";
                        // 
                        // pageCameraSetSensorID
                        // 
                        this.Controls.Add(this.label24);
                        this.Controls.Add(this.txtSensorID);
                        this.Controls.Add(this.bnSetSensorID);
                        this.Name = "pageCameraSetSensorID";
                        this.Size = new System.Drawing.Size(176, 72);
                        this.ResumeLayout(false);

		}
		#endregion

		private Label label24;
		private TextBox txtSensorID;
		private Button bnSetSensorID;
		private System.ComponentModel.IContainer components = null;
	}
}
