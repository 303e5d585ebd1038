/*
 * Provides a Windows Forms page for choosing an analog multiplexer select value and scale value,
 * each from 0 to 15. The constructor builds the controls, then configAMUX registers the two combo
 * boxes by name and fills them with labelled values. It wraps both boxes as one-byte inputs of a
 * single ftmAction named for the PMIC AMUX config call, and hands that action to the base class to
 * drive the Config button.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageAnalogMux.
	/// </summary>
	public class pageAnalogMux : genericTestApi
	{
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboScale;
		private System.Windows.Forms.ComboBox cboSelect;
		private System.Windows.Forms.Button bnConfigAMux;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent must run before configAMUX, because configAMUX reads the combo boxes
		/// and their Name values, which exist only after the designer code creates them.
		/// </summary>
		public pageAnalogMux()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			testApiTitle = "PMIC AMUX";
			configAMUX();
		}
		
		/// <summary>
		/// Each list pairs a display label with the number from 0 to 15 it stands for; the
		/// DropDownList style set in InitializeComponent keeps the user to those sixteen entries.
		/// </summary>
		private void configAMUX()
		{
			// The key is the Name set by the designer, so the boxes are stored under "cboScale"
			// and "cboSelect".
			this.ctrlTable.Add(cboScale.Name, cboScale);
			this.ctrlTable.Add(cboSelect.Name, cboSelect);
			
			ArrayList pairList = new ArrayList();
			pairList.Add(new CFtmDataPair("MUXSEL0",0));
			pairList.Add(new CFtmDataPair("MUXSEL1",1));
			pairList.Add(new CFtmDataPair("MUXSEL2",2));			
			pairList.Add(new CFtmDataPair("MUXSEL3",3));			
			pairList.Add(new CFtmDataPair("MUXSEL4",4));
			pairList.Add(new CFtmDataPair("MUXSEL5",5));
			pairList.Add(new CFtmDataPair("MUXSEL6",6));			
			pairList.Add(new CFtmDataPair("MUXSEL7",7));			
			pairList.Add(new CFtmDataPair("MUXSEL8",8));
			pairList.Add(new CFtmDataPair("MUXSEL9",9));
			pairList.Add(new CFtmDataPair("MUXSEL10",10));
			pairList.Add(new CFtmDataPair("MUXSEL11",11));
			pairList.Add(new CFtmDataPair("MUXSEL12",12));
			pairList.Add(new CFtmDataPair("MUXSEL13",13));
			pairList.Add(new CFtmDataPair("MUXSEL14",14));
			pairList.Add(new CFtmDataPair("MUXSEL15",15));
			ComboDataBind(cboSelect, pairList);

			ArrayList pairList2 = new ArrayList();
			pairList2.Add(new CFtmDataPair("MUXSCALE0",0));
			pairList2.Add(new CFtmDataPair("MUXSCALE1",1));
			pairList2.Add(new CFtmDataPair("MUXSCALE2",2));			
			pairList2.Add(new CFtmDataPair("MUXSCALE3",3));			
			pairList2.Add(new CFtmDataPair("MUXSCALE4",4));
			pairList2.Add(new CFtmDataPair("MUXSCALE5",5));
			pairList2.Add(new CFtmDataPair("MUXSCALE6",6));			
			pairList2.Add(new CFtmDataPair("MUXSCALE7",7));			
			pairList2.Add(new CFtmDataPair("MUXSCALE8",8));
			pairList2.Add(new CFtmDataPair("MUXSCALE9",9));
			pairList2.Add(new CFtmDataPair("MUXSCALE10",10));
			pairList2.Add(new CFtmDataPair("MUXSCALE11",11));
			pairList2.Add(new CFtmDataPair("MUXSCALE12",12));
			pairList2.Add(new CFtmDataPair("MUXSCALE13",13));
			pairList2.Add(new CFtmDataPair("MUXSCALE14",14));
			pairList2.Add(new CFtmDataPair("MUXSCALE15",15));
			ComboDataBind(cboScale, pairList2);

			ftmAction ActNormal = new ftmAction(this);
			// Both inputs are sized as one unsigned byte, which holds every listed value from 0 to
			// 15.
			ftmCtrlData mux = new ftmCtrlData(cboSelect, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData scale = new ftmCtrlData(cboScale, FTMDATASIZE.FTM_UCHAR);
			// Select is added before scale, so the action holds its inputs in that order.
			ActNormal.addInput(mux);			
			ActNormal.addInput(scale);						
			ActNormal.apiTestName = "QLIB_FTM_PMIC_AMUX_CONFIG";
			ActNormal.testBriefDesp = "Configure the analog multiplexer." ;
			
			ArrayList actList = new ArrayList();
			actList.Add(ActNormal);			
			// The button is wired through a one-item list holding this single action.
			this.Actions2Button(actList,bnConfigAMux);						
		}
		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when Dispose is called explicitly, not on the
			// path where disposing is false.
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
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cboScale = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cboSelect = new System.Windows.Forms.ComboBox();
			this.bnConfigAMux = new System.Windows.Forms.Button();
			this.groupBox7.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.label2);
			this.groupBox7.Controls.Add(this.cboScale);
			this.groupBox7.Controls.Add(this.label1);
			this.groupBox7.Controls.Add(this.cboSelect);
			this.groupBox7.Controls.Add(this.bnConfigAMux);
			this.groupBox7.Location = new System.Drawing.Point(8, 8);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(176, 96);
			this.groupBox7.TabIndex = 0;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Analog Mux Config";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(112, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "scale";
			// 
			// cboScale
			// 
			this.cboScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboScale.Location = new System.Drawing.Point(8, 38);
			this.cboScale.Name = "cboScale";
			this.cboScale.Size = new System.Drawing.Size(100, 21);
			this.cboScale.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(112, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "select";
			// 
			// cboSelect
			// 
			this.cboSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSelect.Location = new System.Drawing.Point(8, 16);
			this.cboSelect.Name = "cboSelect";
			this.cboSelect.Size = new System.Drawing.Size(100, 21);
			this.cboSelect.TabIndex = 0;
			// 
			// bnConfigAMux
			// 
			this.bnConfigAMux.Location = new System.Drawing.Point(8, 64);
			this.bnConfigAMux.Name = "bnConfigAMux";
			this.bnConfigAMux.Size = new System.Drawing.Size(110, 20);
			this.bnConfigAMux.TabIndex = 2;
			this.bnConfigAMux.Text = "Config";
			// 
			// PageAnalogMux
			// 
			this.Controls.Add(this.groupBox7);
			this.Name = "pageAnalogMux";
			this.Size = new System.Drawing.Size(192, 112);
			this.groupBox7.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
