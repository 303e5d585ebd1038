/*
 * Shows the IM2 values returned by one hardware test call in four read-only boxes. The constructor
 * builds the controls, gives the boxes new names and adds them to ctrlTable under those names. It
 * then binds one action to the Get IM2 button. That action's four outputs fill suppression and the
 * I, Q and transconductor values.
 */
#define _SaveAndRestoreExtendedState

using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageMFGetIM2.
	/// </summary>
	public class pageMFGetIM2 : genericTestApi
	{
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button bnGetIM2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtSuppression;
        private System.Windows.Forms.TextBox txtIIM2;
        private System.Windows.Forms.TextBox txtQIM2;
        private System.Windows.Forms.TextBox txtGMIM2;
		private System.ComponentModel.IContainer components = null;

		#region constructor

		/// <summary>
		/// Get IM2 page constructor.
		/// </summary>
		public pageMFGetIM2()
		{
			InitializeComponent();

			testApiTitle="Get IM2";

            // This comes after InitializeComponent so that it replaces the designer's names. These
            // strings, not the txt field names, are the keys added to ctrlTable.
            txtIIM2.Name = "IChannelIM2";
            txtQIM2.Name = "QChannelIM2";
            txtGMIM2.Name = "TransconductorIM2";
            txtSuppression.Name = "Suppression";

            ctrlTable.Add(txtIIM2.Name, txtIIM2);
            ctrlTable.Add(txtQIM2.Name, txtQIM2);
            ctrlTable.Add(txtGMIM2.Name, txtGMIM2);
            ctrlTable.Add(txtSuppression.Name, txtSuppression);

			{
				ftmAction action0=new ftmAction(this);

                // Suppression comes back as a signed 16-bit value, and each of the three IM2
                // settings comes back as one unsigned byte.
                ftmCtrlData outputData0 = new ftmCtrlData(txtSuppression, FTMDATASIZE.FTM_SHORT);
                ftmCtrlData outputData1 = new ftmCtrlData(txtIIM2, FTMDATASIZE.FTM_UCHAR);
                ftmCtrlData outputData2 = new ftmCtrlData(txtQIM2, FTMDATASIZE.FTM_UCHAR);
                ftmCtrlData outputData3 = new ftmCtrlData(txtGMIM2, FTMDATASIZE.FTM_UCHAR);

                // The outputs are held in the order added: suppression, then I, Q and
                // transconductor. This matches the top-to-bottom order of the boxes on the page.
                action0.addOutput(outputData0);
                action0.addOutput(outputData1);
                action0.addOutput(outputData2);
                action0.addOutput(outputData3);

				action0.apiTestName="QLIB_FTM_MF_GET_IM2";
                action0.testBriefDesp = "Get the optimum IM2 cal values for the current band";
				ArrayList actions=new ArrayList();
				actions.Add(action0);
				Actions2Button(actions, this.bnGetIM2);
			}
		}
		#endregion constructor

		#region dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer container is released only on an explicit Dispose, not from a
			// finalizer; base.Dispose runs in both cases.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion dispose



		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.bnGetIM2 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSuppression = new System.Windows.Forms.TextBox();
            this.txtIIM2 = new System.Windows.Forms.TextBox();
            this.txtQIM2 = new System.Windows.Forms.TextBox();
            this.txtGMIM2 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // bnGetIM2
            // 
            this.bnGetIM2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnGetIM2.Location = new System.Drawing.Point(8, 104);
            this.bnGetIM2.Name = "bnGetIM2";
            this.bnGetIM2.Size = new System.Drawing.Size(110, 20);
            this.bnGetIM2.TabIndex = 4;
            this.bnGetIM2.Text = "Get IM2";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(112, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Suppression";
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(112, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "I Channel IM2";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(110, 82);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "Transconductor IM2";
            // 
            // label4
            // 
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(112, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 16);
            this.label4.TabIndex = 7;
            this.label4.Text = "Q Channel IM2";
            // 
            // txtSuppression
            // 
            this.txtSuppression.Location = new System.Drawing.Point(8, 8);
            this.txtSuppression.Name = "txtSuppression";
            this.txtSuppression.ReadOnly = true;
            this.txtSuppression.TabIndex = 0;
            this.txtSuppression.Text = "";
            // 
            // txtIIM2
            // 
            this.txtIIM2.Location = new System.Drawing.Point(8, 32);
            this.txtIIM2.Name = "txtIIM2";
            this.txtIIM2.ReadOnly = true;
            this.txtIIM2.TabIndex = 1;
            this.txtIIM2.Text = "";
            // 
            // txtQIM2
            // 
            this.txtQIM2.Location = new System.Drawing.Point(8, 54);
            this.txtQIM2.Name = "txtQIM2";
            this.txtQIM2.ReadOnly = true;
            this.txtQIM2.TabIndex = 2;
            this.txtQIM2.Text = "";
            // 
            // txtGMIM2
            // 
            this.txtGMIM2.Location = new System.Drawing.Point(8, 80);
            this.txtGMIM2.Name = "txtGMIM2";
            this.txtGMIM2.ReadOnly = true;
            this.txtGMIM2.TabIndex = 3;
            this.txtGMIM2.Text = "";
            // 
            // pageMFGetIM2
            // 
            this.Controls.Add(this.txtGMIM2);
            this.Controls.Add(this.txtQIM2);
            this.Controls.Add(this.txtIIM2);
            this.Controls.Add(this.txtSuppression);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.bnGetIM2);
            this.Name = "pageMFGetIM2";
            this.Size = new System.Drawing.Size(216, 128);
            this.ResumeLayout(false);
		}
		#endregion
	}
}
