/*
 * Page that turns an EFS DPD file, optionally with a detrough file, into a DPD output file through
 * one QLIB_FTM_XPT_Get_Qrct_DPD_File action built in the constructor. The action takes nine inputs
 * read from the page's controls. It is attached to the Create File button and is also passed to
 * Actions2Control_OnEnter for each input control. Two check boxes gate the other fields: the
 * detrough file box and the scale option depend on Add Detrough, and the four scaling values
 * depend on both check boxes.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace QRCT.GUI
{
    public class pageXptGetQrctDpdFile : genericTestApi
    {
        public pageXptGetQrctDpdFile()
        {
            InitializeComponent();

            testApiTitle = "Convert EFS DPD to QRCT compatible file ";
            ftmAction swt = new ftmAction(this);

            // Each AddControl call gives a control its default value and help text.
            // loadDefaultValues_V2 runs only after all nine controls are registered.
            AddControl(txtEfsDpdFile, "dpd.bin", "EFS DPD file that contains the DPD data to be saved to the output file");
            AddControl(chkAddDetrough, true, "Specifies whether to add detrough data to the output file");
            AddControl(txtDetFile, "detrough.txt", "(Optional) Detrough file containing the detrough data to be saved to the output file");
            AddControl(chkScaleDet, true, "Specifies whether to scale the detrough values");
            AddControl(txtQpoetVdMin, "0.6", "(Optional) QPOET output voltage at value 0 detrough entry. Used to calculate scaled detrough table");
            AddControl(txtQpoetVdMax, "3.8", "(Optional) QPOET output voltage at value 2^15 detrough entry. Used to calculate scaled detrough table");
            AddControl(txtEtVdMin, "0.9", "(Optional) Specifies Vdmin for ET performance, could be adjusted based on PA lab characterization. Used to calculate scaled detrough table");
            AddControl(txtPaBias, "3400", "(Optional) Specifies the PA Bias(x1000) used to calculate the scaled detrough table");
            AddControl(txtQrctDpdFile, @"C:\QRCT_dpd.txt", "Output file name/path that will be created in QRCT Load DPD format");

            // The check boxes are sent as FTM_UCHAR, the four scaling values as FTM_DOUBLE and the
            // three paths as strings.
            ftmCtrlData c0 = new ftmCtrlData(txtEfsDpdFile, FTMDATASIZE.FTM_STRING);
            ftmCtrlData c1 = new ftmCtrlData(chkAddDetrough, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData c2 = new ftmCtrlData(txtDetFile, FTMDATASIZE.FTM_STRING);
            ftmCtrlData c3 = new ftmCtrlData(chkScaleDet, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData c4 = new ftmCtrlData(txtQpoetVdMin, FTMDATASIZE.FTM_DOUBLE);
            ftmCtrlData c5 = new ftmCtrlData(txtQpoetVdMax, FTMDATASIZE.FTM_DOUBLE);
            ftmCtrlData c6 = new ftmCtrlData(txtEtVdMin, FTMDATASIZE.FTM_DOUBLE);
            ftmCtrlData c7 = new ftmCtrlData(txtPaBias, FTMDATASIZE.FTM_DOUBLE);
            ftmCtrlData c8 = new ftmCtrlData(txtQrctDpdFile, FTMDATASIZE.FTM_STRING);
            
            // Inputs are added in the order c0 to c8, and that is the order the action holds them.
            // Inserting or moving one here shifts every later input.
            swt.addInput(c0);
            swt.addInput(c1);
            swt.addInput(c2);
            swt.addInput(c3);
            swt.addInput(c4);
            swt.addInput(c5);
            swt.addInput(c6);
            swt.addInput(c7);
            swt.addInput(c8);

            swt.apiTestName = "QLIB_FTM_XPT_Get_Qrct_DPD_File";
            swt.testBriefDesp = "Creates a QRCT Formatted DPD File from the data in the EFS file and optionally from the detrough file";

            // The same one-action list goes to the button and to each of the nine input controls.
            ArrayList ar = new ArrayList(); ar.Add(swt);
            Actions2Button(ar, bnCreateFile);
            Actions2Control_OnEnter(ar, txtEfsDpdFile);
            Actions2Control_OnEnter(ar, txtDetFile);
            Actions2Control_OnEnter(ar, chkAddDetrough);
            Actions2Control_OnEnter(ar, chkScaleDet);
            Actions2Control_OnEnter(ar, txtQpoetVdMin);
            Actions2Control_OnEnter(ar, txtQpoetVdMax);
            Actions2Control_OnEnter(ar, txtEtVdMin);
            Actions2Control_OnEnter(ar, txtPaBias);
            Actions2Control_OnEnter(ar, txtQrctDpdFile);

            // Called last, once every control is registered and the action list is attached.
            loadDefaultValues_V2();
        }

        #region Designer controls

        /// <summary>
        /// Frees the designer container, if one exists, before the base class disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtEfsDpdFile;
        private System.Windows.Forms.Button bnCreateFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtQrctDpdFile;
        private System.Windows.Forms.CheckBox chkAddDetrough;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDetFile;
        private System.Windows.Forms.CheckBox chkScaleDet;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtQpoetVdMin;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtQpoetVdMax;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtEtVdMin;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtPaBias;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label7 = new System.Windows.Forms.Label();
            this.txtEfsDpdFile = new System.Windows.Forms.TextBox();
            this.bnCreateFile = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtQrctDpdFile = new System.Windows.Forms.TextBox();
            this.chkAddDetrough = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDetFile = new System.Windows.Forms.TextBox();
            this.chkScaleDet = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtQpoetVdMin = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtQpoetVdMax = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtEtVdMin = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPaBias = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label7
            // 
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label7.Location = new System.Drawing.Point(209, 6);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(75, 16);
            this.label7.TabIndex = 34;
            this.label7.Text = "EFS DPD File";
            // 
            // txtEfsDpdFile
            // 
            this.txtEfsDpdFile.Location = new System.Drawing.Point(3, 3);
            this.txtEfsDpdFile.Name = "txtEfsDpdFile";
            this.txtEfsDpdFile.Size = new System.Drawing.Size(200, 20);
            this.txtEfsDpdFile.TabIndex = 0;
            // 
            // bnCreateFile
            // 
            this.bnCreateFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnCreateFile.Location = new System.Drawing.Point(3, 245);
            this.bnCreateFile.Name = "bnCreateFile";
            this.bnCreateFile.Size = new System.Drawing.Size(110, 20);
            this.bnCreateFile.TabIndex = 9;
            this.bnCreateFile.Text = "Create File";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(209, 222);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 16);
            this.label1.TabIndex = 36;
            this.label1.Text = "Output File";
            // 
            // txtQrctDpdFile
            // 
            this.txtQrctDpdFile.Location = new System.Drawing.Point(3, 219);
            this.txtQrctDpdFile.Name = "txtQrctDpdFile";
            this.txtQrctDpdFile.Size = new System.Drawing.Size(200, 20);
            this.txtQrctDpdFile.TabIndex = 8;
            // 
            // chkAddDetrough
            // 
            this.chkAddDetrough.Location = new System.Drawing.Point(3, 29);
            this.chkAddDetrough.Name = "chkAddDetrough";
            this.chkAddDetrough.Size = new System.Drawing.Size(156, 24);
            this.chkAddDetrough.TabIndex = 2;
            this.chkAddDetrough.Text = "Add Detrough to File";
            this.chkAddDetrough.CheckedChanged += new System.EventHandler(this.chkAddDetrough_CheckedChanged);
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(209, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 16);
            this.label2.TabIndex = 39;
            this.label2.Text = "Detrough File";
            // 
            // txtDetFile
            // 
            this.txtDetFile.Location = new System.Drawing.Point(3, 59);
            this.txtDetFile.Name = "txtDetFile";
            this.txtDetFile.Size = new System.Drawing.Size(200, 20);
            this.txtDetFile.TabIndex = 1;
            // 
            // chkScaleDet
            // 
            this.chkScaleDet.Location = new System.Drawing.Point(3, 85);
            this.chkScaleDet.Name = "chkScaleDet";
            this.chkScaleDet.Size = new System.Drawing.Size(156, 24);
            this.chkScaleDet.TabIndex = 3;
            this.chkScaleDet.Text = "Scale Detrough";
            this.chkScaleDet.CheckedChanged += new System.EventHandler(this.chkScaleDet_CheckedChanged);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(107, 117);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(88, 16);
            this.label8.TabIndex = 42;
            this.label8.Text = "QPOET VD Min";
            // 
            // txtQpoetVdMin
            // 
            this.txtQpoetVdMin.Location = new System.Drawing.Point(3, 115);
            this.txtQpoetVdMin.Name = "txtQpoetVdMin";
            this.txtQpoetVdMin.Size = new System.Drawing.Size(100, 20);
            this.txtQpoetVdMin.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(107, 143);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 16);
            this.label3.TabIndex = 44;
            this.label3.Text = "QPOET VD Max";
            // 
            // txtQpoetVdMax
            // 
            this.txtQpoetVdMax.Location = new System.Drawing.Point(3, 141);
            this.txtQpoetVdMax.Name = "txtQpoetVdMax";
            this.txtQpoetVdMax.Size = new System.Drawing.Size(100, 20);
            this.txtQpoetVdMax.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(107, 169);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 16);
            this.label4.TabIndex = 46;
            this.label4.Text = "ET VD Min";
            // 
            // txtEtVdMin
            // 
            this.txtEtVdMin.Location = new System.Drawing.Point(3, 167);
            this.txtEtVdMin.Name = "txtEtVdMin";
            this.txtEtVdMin.Size = new System.Drawing.Size(100, 20);
            this.txtEtVdMin.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(107, 195);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 16);
            this.label5.TabIndex = 48;
            this.label5.Text = "PA Bias";
            // 
            // txtPaBias
            // 
            this.txtPaBias.Location = new System.Drawing.Point(3, 193);
            this.txtPaBias.Name = "txtPaBias";
            this.txtPaBias.Size = new System.Drawing.Size(100, 20);
            this.txtPaBias.TabIndex = 7;
            // 
            // pageXptGetQrctDpdFile
            // 
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtPaBias);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtEtVdMin);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtQpoetVdMax);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtQpoetVdMin);
            this.Controls.Add(this.chkScaleDet);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDetFile);
            this.Controls.Add(this.chkAddDetrough);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtQrctDpdFile);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtEfsDpdFile);
            this.Controls.Add(this.bnCreateFile);
            this.Name = "pageXptGetQrctDpdFile";
            this.Size = new System.Drawing.Size(306, 266);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// When unchecked, disables the detrough file box, the scale box and all four scaling
        /// fields, whatever the scale box holds. When checked, enables the file box and the scale
        /// box, then reruns the scale handler so the four fields follow the scale box's current
        /// state.
        /// </summary>
        private void chkAddDetrough_CheckedChanged(object sender, EventArgs e)
        {
            if(chkAddDetrough.Checked)
            {
                txtDetFile.Enabled = true;
                chkScaleDet.Enabled = true;
                chkScaleDet_CheckedChanged(sender, e);
            }
            else
            {
                txtDetFile.Enabled = false;
                chkScaleDet.Enabled = false;
                txtQpoetVdMin.Enabled = false;
                txtQpoetVdMax.Enabled = false;
                txtEtVdMin.Enabled = false;
                txtPaBias.Enabled = false;
            }
        }

        /// <summary>
        /// Enables or disables the four scaling fields together to match the scale box. It does not
        /// read Add Detrough, so that gating comes only from the scale box being disabled while Add
        /// Detrough is off.
        /// </summary>
        private void chkScaleDet_CheckedChanged(object sender, EventArgs e)
        {
            if(chkScaleDet.Checked)
            {
                txtQpoetVdMin.Enabled = true;
                txtQpoetVdMax.Enabled = true;
                txtEtVdMin.Enabled = true;
                txtPaBias.Enabled = true;
            }
            else
            {
                txtQpoetVdMin.Enabled = false;
                txtQpoetVdMax.Enabled = false;
                txtEtVdMin.Enabled = false;
                txtPaBias.Enabled = false;
            }
        }
        #endregion
    }
}
