/*
 * Reads gain tables from a QCN file through pageDiffQcnsV2.ExtractxPTDataFromQCN, expands each
 * table with one QLIB_rf_common_xpt_expand_dpd_data call, and writes the results to a text file.
 * Mode 105 uses three tables and other modes use two. button1_Click carries the whole flow. It
 * parses the RF NV ID, maps the xPT type box to a mode and splits each space-separated table into
 * 16 ushort inputs. It then runs one action per table through executeActions and reads each result
 * back from the hidden m_txtResult box. That one box receives every call's output, so each result
 * is copied out before the next call runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QRCT.GUI
{
    public class pageExpandNV_xPT_Data : genericTestApi
    {
        public pageExpandNV_xPT_Data()
        {
            InitializeComponent();



            // Registers the DPD output path box with the base page, with an empty default value
            // and empty help text.
            AddControl(txtDpdFileName, "", "");

           // Replaces the designer default with a path one folder above the program's startup
           // folder, so the NV definition file is found relative to where the program runs.
           txtNVDefPath.Text =  System.Windows.Forms.Application.StartupPath + @"\..\databases\nvfiles\nvdefinition.xml";

            OPEN_EXIST_FILE_STRUCT swt;
            swt = default(OPEN_EXIST_FILE_STRUCT);
            swt.checkFileExists = true;
            swt.txtBox = txtDpdFileName;
            swt.filter = "Text files (*.txt)|*.txt|All files(*.*)|*.*";
            swt.path = "..\\Databases\\QRCTSampleFiles";
       }
                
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
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtDpdFileName;
        private System.Windows.Forms.ComboBox cboXptType;
        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.Button bnExtract;

    

        private System.Windows.Forms.TextBox txtQCN;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtNVDefPath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboIndex;
        private System.Windows.Forms.Label label4;

        private System.Windows.Forms.TextBox txtRFNV;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox m_txtResult;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Code du concepteur</summary>
        private void InitializeComponent()
        {
            this.label5 = new System.Windows.Forms.Label();
            this.txtDpdFileName = new System.Windows.Forms.TextBox();
            this.cboXptType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.bnExtract = new System.Windows.Forms.Button();
            this.txtQCN = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNVDefPath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboIndex = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtRFNV = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.m_txtResult = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label5.Location = new System.Drawing.Point(268, 136);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 16);
            this.label5.TabIndex = 12;
            this.label5.Text = "DPD File";
            // 
            // txtDpdFileName
            // 
            this.txtDpdFileName.Location = new System.Drawing.Point(4, 136);
            this.txtDpdFileName.Name = "txtDpdFileName";
            this.txtDpdFileName.Size = new System.Drawing.Size(248, 20);
            this.txtDpdFileName.TabIndex = 11;
            this.txtDpdFileName.Text = "C:\\Talvavan\\ELBERIA\\Temp\\QRCT_DPD.txt";
            // 
            // cboXptType
            // 
            this.cboXptType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboXptType.Items.AddRange(new object[] {
            "ET(105)",
            "EPT(104)"});
            this.cboXptType.Location = new System.Drawing.Point(6, 82);
            this.cboXptType.Name = "cboXptType";
            this.cboXptType.Size = new System.Drawing.Size(100, 21);
            this.cboXptType.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(121, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "xPT Type";
            // 
            // bnExtract
            // 
            this.bnExtract.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnExtract.Location = new System.Drawing.Point(3, 162);
            this.bnExtract.Name = "bnExtract";
            this.bnExtract.Size = new System.Drawing.Size(131, 20);
            this.bnExtract.TabIndex = 13;
            this.bnExtract.Text = "Extract and Expand";
            this.bnExtract.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtQCN
            // 
            this.txtQCN.Location = new System.Drawing.Point(4, 3);
            this.txtQCN.Name = "txtQCN";
            this.txtQCN.Size = new System.Drawing.Size(296, 20);
            this.txtQCN.TabIndex = 1;
            this.txtQCN.Text = "C:\\Talvavan\\ELBERIA\\temp\\QCN_With_Multi_LinV3.qcn";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(329, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "QCN";
            // 
            // txtNVDefPath
            // 
            this.txtNVDefPath.Location = new System.Drawing.Point(4, 29);
            this.txtNVDefPath.Name = "txtNVDefPath";
            this.txtNVDefPath.Size = new System.Drawing.Size(296, 20);
            this.txtNVDefPath.TabIndex = 3;
            this.txtNVDefPath.Text = "d:\\temp\\nvdefinition.xml";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(329, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 20);
            this.label2.TabIndex = 4;
            this.label2.Text = "NV Def Path";
            // 
            // comboIndex
            // 
            this.comboIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboIndex.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3"});
            this.comboIndex.Location = new System.Drawing.Point(6, 109);
            this.comboIndex.Name = "comboIndex";
            this.comboIndex.Size = new System.Drawing.Size(100, 21);
            this.comboIndex.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(121, 109);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 16);
            this.label4.TabIndex = 10;
            this.label4.Text = "Index";
            // 
            // txtRFNV
            // 
            this.txtRFNV.Location = new System.Drawing.Point(4, 55);
            this.txtRFNV.Name = "txtRFNV";
            this.txtRFNV.Size = new System.Drawing.Size(102, 20);
            this.txtRFNV.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label6.Location = new System.Drawing.Point(112, 55);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(114, 20);
            this.label6.TabIndex = 6;
            this.label6.Text = "Multi-Lin V3 RF NV ID";
            // 
            // m_txtResult
            // 
            this.m_txtResult.Location = new System.Drawing.Point(271, 84);
            this.m_txtResult.Name = "m_txtResult";
            this.m_txtResult.Size = new System.Drawing.Size(100, 20);
            this.m_txtResult.TabIndex = 23;
            this.m_txtResult.Visible = false;
            // 
            // pageExpandNV_xPT_Data
            // 
            this.Controls.Add(this.m_txtResult);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtRFNV);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboIndex);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtNVDefPath);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtQCN);
            this.Controls.Add(this.bnExtract);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtDpdFileName);
            this.Controls.Add(this.cboXptType);
            this.Controls.Add(this.label3);
            this.Name = "pageExpandNV_xPT_Data";
            this.Size = new System.Drawing.Size(446, 189);
            this.Load += new System.EventHandler(this.pageExpandNV_xPT_Data_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void bnEditFile_Click(object sender, EventArgs e)
        {
            // The path is passed as typed, with no check that the file exists.
            System.Diagnostics.Process.Start("notepad", txtDpdFileName.Text);
        }

        /// <summary>
        /// The steps run strictly in order: extract the tables, check their lengths, build the
        /// inputs, run one expand call per table, then write the file, since each step feeds the
        /// next.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string strData = "";
            int nRFNV;
            // Any parse failure, whether the box is empty or not numeric, shows the message and
            // ends the click before anything is extracted or written.
            try { nRFNV = int.Parse(txtRFNV.Text); }
            catch
            {
                MessageBox.Show("RFNV must be non-empty !");
                return;
            }
            // Index 0 gives mode 105 and index 1 gives 104. With nothing selected the mode stays
            // 0, which behaves like 104 below: no third table, no third call, and a third header
            // line of 0.
            int xptMode = 0;
            if (cboXptType.SelectedIndex == 0) xptMode = 105;
            else if (cboXptType.SelectedIndex == 1) xptMode = 104;
            // SelectedIndex is -1 when no index is chosen, and that value goes to the extraction
            // unchanged.
            int nIndex = comboIndex.SelectedIndex;
            string PA0String = "", PA1String="", PA2String="";
            // Fills the PA strings by reference. Because they start empty, a table the call leaves
            // unset splits to one empty token and fails the length check.
            pageDiffQcnsV2.ExtractxPTDataFromQCN(txtNVDefPath.Text, txtQCN.Text, ref strData, nRFNV, xptMode, nIndex, ref PA0String, ref PA1String, ref PA2String);

            // Splitting on single spaces keeps empty tokens. For example, "1  2" gives three
            // entries with an empty middle one, which counts toward the 16 but fails ushort
            // parsing.
            char[] pSep = { ' ' };
            string[] PA0Array = PA0String.Split(pSep);
            string[] PA1Array = PA1String.Split(pSep);
            // Outside mode 105 this one-element placeholder is never split or used, so the length
            // check skips it.
            string[] PA2Array = { "" };

            if(xptMode==105)
                PA2Array = PA2String.Split(pSep);

            ftmAction act = new ftmAction(this);
            ftmAction act0 = new ftmAction(this);
            ftmAction act2 = new ftmAction(this);
            // The first input differs per table: 0, 1 and 2. The last input is InputTemp (4) for
            // the first two tables and InputTempDm (8) for the third.
            ftmValueData InputXPT = new ftmValueData(0, FTMDATASIZE.FTM_UCHAR);
            ftmValueData InputXPT0 = new ftmValueData(1, FTMDATASIZE.FTM_UCHAR);
            ftmValueData InputXPT2 = new ftmValueData(2, FTMDATASIZE.FTM_UCHAR);
            ftmValueData InputTemp = new ftmValueData(4, FTMDATASIZE.FTM_USHORT);
            ftmValueData InputTempDm = new ftmValueData(8, FTMDATASIZE.FTM_USHORT);
            ftmValueData[] InputPA0 = new ftmValueData[16];
            ftmValueData[] InputPA1 = new ftmValueData[16];
            ftmValueData[] InputPA2 = new ftmValueData[16];
            // All three calls bind their output to this one control, so m_txtResult.Text is read
            // right after each executeActions, before the next call runs.
            ftmCtrlData TxtbCtrlResult = new ftmCtrlData(m_txtResult, FTMDATASIZE.FTM_STRING);

            string OutPALowGain, OutPAMidGain, OutPADeltaMidBiasGain;
            OutPALowGain = OutPAMidGain = OutPADeltaMidBiasGain = "";
            // Each table must split into at least 16 tokens, else the run stops here. A token that is
            // not a ushort leaves its slot null.
            if (PA0Array.Length < 16 || PA1Array.Length < 16 || (xptMode == 105 && PA2Array.Length < 16))
            {
                MessageBox.Show("Extracted xPT table has fewer than 16 entries !");
                return;
            }
            // Only the first 16 tokens of each table are used, and any extra tokens are ignored.
            for(int i=0; i<16; i++)
            {
                ushort val;
                ushort val0;
                if (ushort.TryParse(PA0Array[i], out val))
                {
                    InputPA0[i] = new ftmValueData(val, FTMDATASIZE.FTM_USHORT);
                }
                if (ushort.TryParse(PA1Array[i], out val0))
                {
                    InputPA1[i] = new ftmValueData(val0, FTMDATASIZE.FTM_USHORT);
                }
             }

            // Each call gets 18 inputs in order: the table selector, 16 table values, then the
            // trailing value.
            act.addInput(InputXPT);
            for (int i = 0; i < 16; i++)
                act.addInput(InputPA0[i]);
            act.addInput(InputTemp);
            act.apiTestName = "QLIB_rf_common_xpt_expand_dpd_data";
            act.addOutput(TxtbCtrlResult);

            System.Collections.ArrayList myActions = new System.Collections.ArrayList();
            myActions.Add(act);
            executeActions(myActions);
            OutPALowGain = m_txtResult.Text;

            act0.addInput(InputXPT0);
            for (int i = 0; i < 16; i++)
                act0.addInput(InputPA1[i]);
            act0.addInput(InputTemp);
            act0.apiTestName = "QLIB_rf_common_xpt_expand_dpd_data";
            act0.addOutput(TxtbCtrlResult);

            System.Collections.ArrayList myActions0 = new System.Collections.ArrayList();
            myActions0.Add(act0);
            executeActions(myActions0);
            OutPAMidGain = m_txtResult.Text;

            // The third table is parsed and expanded only in mode 105.
            if (xptMode == 105)
            {
                for (int i = 0; i < 16; i++)
                {
                    ushort val;
                    if (ushort.TryParse(PA2Array[i], out val))
                    {
                        InputPA2[i] = new ftmValueData(val, FTMDATASIZE.FTM_USHORT);
                    }
                }
                act2.addInput(InputXPT2);
                for (int i = 0; i < 16; i++)
                    act2.addInput(InputPA2[i]);
                act2.addInput(InputTempDm);
                act2.apiTestName = "QLIB_rf_common_xpt_expand_dpd_data";
                act2.addOutput(TxtbCtrlResult);

                System.Collections.ArrayList myActions2 = new System.Collections.ArrayList();
                myActions2.Add(act2);
                executeActions(myActions2);
                OutPADeltaMidBiasGain = m_txtResult.Text;
            }
            
            // Opens the file named in the DPD box and replaces any existing content.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(txtDpdFileName.Text);
            // Three header lines come first: 64, 64, then 128 in mode 105 or 0 otherwise.
            sw.WriteLine("64");
            sw.WriteLine("64");
            if (xptMode==105)
                sw.WriteLine("128");
            else
                sw.WriteLine("0");

            // Each token of an expanded result goes on its own line. An empty result still writes
            // one blank line, since splitting "" gives one empty element.
            string[] gain0 = OutPALowGain.Split(pSep);
            string[] gain1 = OutPAMidGain.Split(pSep);
            for (int i = 0; i < gain0.Length; i++)
                sw.WriteLine(gain0[i]);
            for (int j = 0; j < gain1.Length; j++)
                sw.WriteLine(gain1[j]);

            if (xptMode == 105)
            {
                string[] gain2 = OutPADeltaMidBiasGain.Split(pSep);
                for (int k = 0; k < gain2.Length; k++)
                    sw.WriteLine(gain2[k]);
            }

            sw.Close();
        }

        private void pageExpandNV_xPT_Data_Load(object sender, EventArgs e)
        {

        }
    }
}
