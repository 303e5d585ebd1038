using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
    public partial class pageWLANBoardDataXmlEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.splitContMain = new System.Windows.Forms.SplitContainer();
            this.gboxQcaNvV3StandAloneFileControl = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.ckOverwriteXml = new System.Windows.Forms.CheckBox();
            this.ckOverwriteBin = new System.Windows.Forms.CheckBox();
            this.tbXmlErrStr = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.tbQCANV_TplFileName = new System.Windows.Forms.TextBox();
            this.bnBrowseQCANV_TPL = new System.Windows.Forms.Button();
            this.tbQCANV_BinFileName = new System.Windows.Forms.TextBox();
            this.bnBrowseQCANV_BIN = new System.Windows.Forms.Button();
            this.bnQCANV_NVBINtoXML = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.tbQCANV_XmlFileName = new System.Windows.Forms.TextBox();
            this.bnQCANV_XMLtoNVBIN = new System.Windows.Forms.Button();
            this.bnBrowseQCANV_XML = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnLoadXML = new System.Windows.Forms.Button();
            this.gpBrdDataEditor = new System.Windows.Forms.GroupBox();
            this.pnlBoardDataViewer = new System.Windows.Forms.Panel();
            this.splitXMLDataEditor = new System.Windows.Forms.SplitContainer();
            this.treeBoardData = new System.Windows.Forms.TreeView();
            this.propBoardDataItems = new System.Windows.Forms.PropertyGrid();
            ((System.ComponentModel.ISupportInitialize)(this.splitContMain)).BeginInit();
            this.splitContMain.Panel1.SuspendLayout();
            this.splitContMain.Panel2.SuspendLayout();
            this.splitContMain.SuspendLayout();
            this.gboxQcaNvV3StandAloneFileControl.SuspendLayout();
            this.gpBrdDataEditor.SuspendLayout();
            this.pnlBoardDataViewer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitXMLDataEditor)).BeginInit();
            this.splitXMLDataEditor.Panel1.SuspendLayout();
            this.splitXMLDataEditor.Panel2.SuspendLayout();
            this.splitXMLDataEditor.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContMain
            // 
            this.splitContMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContMain.Location = new System.Drawing.Point(0, 0);
            this.splitContMain.Name = "splitContMain";
            this.splitContMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContMain.Panel1
            // 
            this.splitContMain.Panel1.Controls.Add(this.gboxQcaNvV3StandAloneFileControl);
            this.splitContMain.Panel1.Controls.Add(this.textBox1);
            this.splitContMain.Panel1.Controls.Add(this.btnLoadXML);
            // 
            // splitContMain.Panel2
            // 
            this.splitContMain.Panel2.Controls.Add(this.gpBrdDataEditor);
            this.splitContMain.Size = new System.Drawing.Size(892, 463);
            this.splitContMain.SplitterDistance = 209;
            this.splitContMain.TabIndex = 0;
            // 
            // gboxQcaNvV3StandAloneFileControl
            // 
            this.gboxQcaNvV3StandAloneFileControl.Controls.Add(this.label22);
            this.gboxQcaNvV3StandAloneFileControl.Controls.Add(this.label21);
            this.gboxQcaNvV3StandAloneFileControl.Controls.Add(this.ckOverwriteXml);
            this.gboxQcaNvV3StandAloneFileControl.Controls.Add(this.ckOverwriteBin);
            this.gboxQcaNvV3StandAloneFileControl.Controls.Add(this.tbXmlErrStr);
            this.gboxQcaNvV3StandAloneFileControl.Controls.Add(this.label46);
            this.gboxQcaNvV3StandAloneFileControl.Controls.Add(this.tbQCANV_TplFileName);
            this.gboxQcaNvV3StandAloneFileControl.Controls.Add(this.bnBrowseQCANV_TPL);
            this.gboxQcaNvV3StandAloneFileControl.Controls.Add(this.tbQCANV_BinFileName);
            this.gboxQcaNvV3StandAloneFileControl.Controls.Add(this.bnBrowseQCANV_BIN);
            this.gboxQcaNvV3StandAloneFileControl.Controls.Add(this.bnQCANV_NVBINtoXML);
            this.gboxQcaNvV3StandAloneFileControl.Controls.Add(this.label19);
            this.gboxQcaNvV3StandAloneFileControl.Controls.Add(this.tbQCANV_XmlFileName);
            this.gboxQcaNvV3StandAloneFileControl.Controls.Add(this.bnQCANV_XMLtoNVBIN);
            this.gboxQcaNvV3StandAloneFileControl.Controls.Add(this.bnBrowseQCANV_XML);
            this.gboxQcaNvV3StandAloneFileControl.Location = new System.Drawing.Point(13, 13);
            this.gboxQcaNvV3StandAloneFileControl.Name = "gboxQcaNvV3StandAloneFileControl";
            this.gboxQcaNvV3StandAloneFileControl.Size = new System.Drawing.Size(490, 138);
            this.gboxQcaNvV3StandAloneFileControl.TabIndex = 58;
            this.gboxQcaNvV3StandAloneFileControl.TabStop = false;
            this.gboxQcaNvV3StandAloneFileControl.Text = "QCA6174 bin to XML/XML to bin";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(436, 25);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(44, 13);
            this.label22.TabIndex = 42;
            this.label22.Text = "Allowed";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(433, 10);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(52, 13);
            this.label21.TabIndex = 41;
            this.label21.Text = "Overwrite";
            // 
            // ckOverwriteXml
            // 
            this.ckOverwriteXml.AutoSize = true;
            this.ckOverwriteXml.Location = new System.Drawing.Point(450, 75);
            this.ckOverwriteXml.Name = "ckOverwriteXml";
            this.ckOverwriteXml.Size = new System.Drawing.Size(15, 14);
            this.ckOverwriteXml.TabIndex = 40;
            this.ckOverwriteXml.UseVisualStyleBackColor = true;
            // 
            // ckOverwriteBin
            // 
            this.ckOverwriteBin.AutoSize = true;
            this.ckOverwriteBin.Location = new System.Drawing.Point(450, 43);
            this.ckOverwriteBin.Name = "ckOverwriteBin";
            this.ckOverwriteBin.Size = new System.Drawing.Size(15, 14);
            this.ckOverwriteBin.TabIndex = 39;
            this.ckOverwriteBin.UseVisualStyleBackColor = true;
            // 
            // tbXmlErrStr
            // 
            this.tbXmlErrStr.Location = new System.Drawing.Point(4, 109);
            this.tbXmlErrStr.Name = "tbXmlErrStr";
            this.tbXmlErrStr.ReadOnly = true;
            this.tbXmlErrStr.Size = new System.Drawing.Size(476, 20);
            this.tbXmlErrStr.TabIndex = 38;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(122, 16);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(103, 13);
            this.label46.TabIndex = 37;
            this.label46.Text = "Full Path File Names";
            // 
            // tbQCANV_TplFileName
            // 
            this.tbQCANV_TplFileName.Location = new System.Drawing.Point(84, 82);
            this.tbQCANV_TplFileName.Name = "tbQCANV_TplFileName";
            this.tbQCANV_TplFileName.Size = new System.Drawing.Size(274, 20);
            this.tbQCANV_TplFileName.TabIndex = 35;
            // 
            // bnBrowseQCANV_TPL
            // 
            this.bnBrowseQCANV_TPL.Location = new System.Drawing.Point(4, 81);
            this.bnBrowseQCANV_TPL.Name = "bnBrowseQCANV_TPL";
            this.bnBrowseQCANV_TPL.Size = new System.Drawing.Size(74, 22);
            this.bnBrowseQCANV_TPL.TabIndex = 36;
            this.bnBrowseQCANV_TPL.Tag = "QCANV_TPL";
            this.bnBrowseQCANV_TPL.Text = "Browse TPL";
            this.bnBrowseQCANV_TPL.Click += new System.EventHandler(this.bnBrowseQCANVfiles_Click);
            // 
            // tbQCANV_BinFileName
            // 
            this.tbQCANV_BinFileName.Location = new System.Drawing.Point(84, 58);
            this.tbQCANV_BinFileName.Name = "tbQCANV_BinFileName";
            this.tbQCANV_BinFileName.Size = new System.Drawing.Size(274, 20);
            this.tbQCANV_BinFileName.TabIndex = 33;
            // 
            // bnBrowseQCANV_BIN
            // 
            this.bnBrowseQCANV_BIN.Location = new System.Drawing.Point(4, 57);
            this.bnBrowseQCANV_BIN.Name = "bnBrowseQCANV_BIN";
            this.bnBrowseQCANV_BIN.Size = new System.Drawing.Size(74, 22);
            this.bnBrowseQCANV_BIN.TabIndex = 34;
            this.bnBrowseQCANV_BIN.Tag = "QCANV_BIN";
            this.bnBrowseQCANV_BIN.Text = "Browse bin";
            this.bnBrowseQCANV_BIN.Click += new System.EventHandler(this.bnBrowseQCANVfiles_Click);
            // 
            // bnQCANV_NVBINtoXML
            // 
            this.bnQCANV_NVBINtoXML.Location = new System.Drawing.Point(364, 69);
            this.bnQCANV_NVBINtoXML.Name = "bnQCANV_NVBINtoXML";
            this.bnQCANV_NVBINtoXML.Size = new System.Drawing.Size(72, 24);
            this.bnQCANV_NVBINtoXML.TabIndex = 32;
            this.bnQCANV_NVBINtoXML.Text = "bin to XML";
            this.bnQCANV_NVBINtoXML.Click += new System.EventHandler(this.bnQCANV_NVBINtoXML_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(117, 16);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(0, 13);
            this.label19.TabIndex = 25;
            // 
            // tbQCANV_XmlFileName
            // 
            this.tbQCANV_XmlFileName.Location = new System.Drawing.Point(84, 34);
            this.tbQCANV_XmlFileName.Name = "tbQCANV_XmlFileName";
            this.tbQCANV_XmlFileName.Size = new System.Drawing.Size(274, 20);
            this.tbQCANV_XmlFileName.TabIndex = 2;
            // 
            // bnQCANV_XMLtoNVBIN
            // 
            this.bnQCANV_XMLtoNVBIN.Location = new System.Drawing.Point(364, 37);
            this.bnQCANV_XMLtoNVBIN.Name = "bnQCANV_XMLtoNVBIN";
            this.bnQCANV_XMLtoNVBIN.Size = new System.Drawing.Size(72, 24);
            this.bnQCANV_XMLtoNVBIN.TabIndex = 31;
            this.bnQCANV_XMLtoNVBIN.Text = "XML to Bin";
            this.bnQCANV_XMLtoNVBIN.Click += new System.EventHandler(this.bnQCANV_XMLtoNVBIN_Click);
            // 
            // bnBrowseQCANV_XML
            // 
            this.bnBrowseQCANV_XML.Location = new System.Drawing.Point(4, 33);
            this.bnBrowseQCANV_XML.Name = "bnBrowseQCANV_XML";
            this.bnBrowseQCANV_XML.Size = new System.Drawing.Size(74, 22);
            this.bnBrowseQCANV_XML.TabIndex = 30;
            this.bnBrowseQCANV_XML.Tag = "QCANV_XML";
            this.bnBrowseQCANV_XML.Text = "Browse xml";
            this.bnBrowseQCANV_XML.Click += new System.EventHandler(this.bnBrowseQCANVfiles_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(153, 173);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(374, 20);
            this.textBox1.TabIndex = 2;
            this.textBox1.Visible = false;
            // 
            // btnLoadXML
            // 
            this.btnLoadXML.Location = new System.Drawing.Point(547, 169);
            this.btnLoadXML.Name = "btnLoadXML";
            this.btnLoadXML.Size = new System.Drawing.Size(141, 24);
            this.btnLoadXML.TabIndex = 1;
            this.btnLoadXML.Text = "Load XML";
            this.btnLoadXML.UseVisualStyleBackColor = true;
            this.btnLoadXML.Visible = false;
            this.btnLoadXML.Click += new System.EventHandler(this.btnLoadXML_Click);
            // 
            // gpBrdDataEditor
            // 
            this.gpBrdDataEditor.Controls.Add(this.pnlBoardDataViewer);
            this.gpBrdDataEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpBrdDataEditor.Location = new System.Drawing.Point(0, 0);
            this.gpBrdDataEditor.Name = "gpBrdDataEditor";
            this.gpBrdDataEditor.Size = new System.Drawing.Size(892, 250);
            this.gpBrdDataEditor.TabIndex = 1;
            this.gpBrdDataEditor.TabStop = false;
            this.gpBrdDataEditor.Text = "Board Data Editor";
            this.gpBrdDataEditor.Visible = false;
            // 
            // pnlBoardDataViewer
            // 
            this.pnlBoardDataViewer.Controls.Add(this.splitXMLDataEditor);
            this.pnlBoardDataViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBoardDataViewer.Location = new System.Drawing.Point(3, 16);
            this.pnlBoardDataViewer.Name = "pnlBoardDataViewer";
            this.pnlBoardDataViewer.Size = new System.Drawing.Size(886, 231);
            this.pnlBoardDataViewer.TabIndex = 2;
            // 
            // splitXMLDataEditor
            // 
            this.splitXMLDataEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitXMLDataEditor.Location = new System.Drawing.Point(0, 0);
            this.splitXMLDataEditor.Name = "splitXMLDataEditor";
            // 
            // splitXMLDataEditor.Panel1
            // 
            this.splitXMLDataEditor.Panel1.Controls.Add(this.treeBoardData);
            // 
            // splitXMLDataEditor.Panel2
            // 
            this.splitXMLDataEditor.Panel2.Controls.Add(this.propBoardDataItems);
            this.splitXMLDataEditor.Size = new System.Drawing.Size(886, 231);
            this.splitXMLDataEditor.SplitterDistance = 295;
            this.splitXMLDataEditor.TabIndex = 0;
            // 
            // treeBoardData
            // 
            this.treeBoardData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeBoardData.Location = new System.Drawing.Point(0, 0);
            this.treeBoardData.Name = "treeBoardData";
            this.treeBoardData.Size = new System.Drawing.Size(295, 231);
            this.treeBoardData.TabIndex = 0;
            // 
            // propBoardDataItems
            // 
            this.propBoardDataItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propBoardDataItems.Location = new System.Drawing.Point(0, 0);
            this.propBoardDataItems.Name = "propBoardDataItems";
            this.propBoardDataItems.Size = new System.Drawing.Size(587, 231);
            this.propBoardDataItems.TabIndex = 0;
            // 
            // pageWLANBoardDataXmlEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContMain);
            this.Name = "pageWLANBoardDataXmlEditor";
            this.Size = new System.Drawing.Size(892, 463);
            this.splitContMain.Panel1.ResumeLayout(false);
            this.splitContMain.Panel1.PerformLayout();
            this.splitContMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContMain)).EndInit();
            this.splitContMain.ResumeLayout(false);
            this.gboxQcaNvV3StandAloneFileControl.ResumeLayout(false);
            this.gboxQcaNvV3StandAloneFileControl.PerformLayout();
            this.gpBrdDataEditor.ResumeLayout(false);
            this.pnlBoardDataViewer.ResumeLayout(false);
            this.splitXMLDataEditor.Panel1.ResumeLayout(false);
            this.splitXMLDataEditor.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitXMLDataEditor)).EndInit();
            this.splitXMLDataEditor.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
