/*
 * A WinForms test page that converts between the XML and binary forms of a QCA NV file and can
 * also show an XML file as a tree. For a conversion, the XML, bin and template paths and one
 * overwrite checkbox become ordered inputs of a single ftmAction, which runs through
 * executeActions and writes its error text into tbXmlErrStr. Empty error text means success. The
 * tree path reads the XML into nested BDataCfg nodes keyed by element name, then copies them into
 * treeBoardData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using System.IO;

namespace QRCT.GUI
{
    public partial class pageWLANBoardDataXmlEditor : genericTestApi
    {
        private SplitContainer splitContMain;
        private SplitContainer splitXMLDataEditor;
        private TreeView treeBoardData;
        private PropertyGrid propBoardDataItems;
        private TextBox textBox1;
        private Button btnLoadXML;
        private GroupBox gpBrdDataEditor;
        private Panel pnlBoardDataViewer;
        private GroupBox gboxQcaNvV3StandAloneFileControl;
        private Label label22;
        private Label label21;
        private CheckBox ckOverwriteXml;
        private CheckBox ckOverwriteBin;
        private TextBox tbXmlErrStr;
        private Label label46;
        private TextBox tbQCANV_TplFileName;
        private Button bnBrowseQCANV_TPL;
        private TextBox tbQCANV_BinFileName;
        private Button bnBrowseQCANV_BIN;
        private Button bnQCANV_NVBINtoXML;
        private Label label19;
        private TextBox tbQCANV_XmlFileName;
        private Button bnQCANV_XMLtoNVBIN;
        private Button bnBrowseQCANV_XML;

        public pageWLANBoardDataXmlEditor() 
        {
            InitializeComponent();
            testApiTitle = "QCA XML<->BData";
        }

        /// <summary>
        /// Shows the exceptions from the whole load chain in a message box: a missing file, a file
        /// with no nodes, or an XmlReader parse error.
        /// </summary>
        private void btnLoadXML_Click(object sender, EventArgs e)
        {
            try {
                OpenFileDialog ofdBrdData = new OpenFileDialog();
                ofdBrdData.Filter = ("XML files (*.xml)|*.xml");
                
                if (ofdBrdData.ShowDialog() == DialogResult.OK) {
                    LoadBoardDataXML(ofdBrdData.FileName);
                }
            } catch (Exception ex) {
                MessageBox.Show("Exception: " + ex.Message);
            }
        }

      private void LoadBoardDataXML(string fileName)
        {
            // The read finishes before the clear, so if the read throws, the tree already on
            // screen stays.
            BDataCfg bDataItems = ReadBoardDataFile(fileName);

            ClearBoardDataItemsOnUI();

            DisplayBoardData(bDataItems);
        }

		/// <summary>
		/// The top node takes the name of the first node Read returns, with a null value. Only
		/// elements are collected below it; attributes and text are dropped.
		/// </summary>
		private BDataCfg ReadBoardDataFile(string fileName)
        {
            if (!File.Exists(fileName)) {
                throw new Exception("File does not exist: please check input");
            }

            XmlReader reader = XmlReader.Create(fileName);
            BDataCfg bDataItems;
            if (reader.Read()) {
                bDataItems = new BDataCfg(reader.Name, null);
            } else {
                throw new Exception("File does not have proper XML tags to load");
            }
            ReadBoardDataSection(reader, bDataItems);
            return bDataItems;
        }

		/// <summary>
		/// Adds each element at Depth 1 as a child and recurses on it. ReadSubtree gives a reader
		/// scoped to that element, where the element is at depth 0, so Depth 1 again picks only
		/// direct children. Example: &lt;a&gt;&lt;b&gt;&lt;c/&gt;&lt;/b&gt;&lt;d/&gt;&lt;/a&gt;
		/// yields a with children b and d, and b with child c.
		/// </summary>
		private void ReadBoardDataSection(XmlReader reader, BDataCfg items)
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Depth == 1)
                {
                    items.SubItems.Add(new BDataCfg(reader.Name, null));
                    // The node just appended is the last in the list, so the recursion fills that
                    // node.
                    ReadBoardDataSection(reader.ReadSubtree(), items.SubItems[items.SubItems.Count - 1]);
                }
            }
        }
        
        private void ClearBoardDataItemsOnUI()
        {
            treeBoardData.Nodes.Clear();
        }

        private void DisplayBoardData(BDataCfg bDataItems)
        {
            // A root with no child elements adds nothing, so after the clear the tree stays empty.
            if (bDataItems.SubItems.Count > 0)
            {
                System.Windows.Forms.TreeNode rootNode = new System.Windows.Forms.TreeNode(bDataItems.Item.Key);
                PopulateBoardDataItems(bDataItems.SubItems.ToArray(), rootNode);
                treeBoardData.Nodes.Add(rootNode);
            }
        }

        /// <summary>
        /// Builds each child's subtree before attaching it. Both branches add the node, so leaves
        /// and inner nodes both appear. Example: b with child c becomes TreeNode b holding TreeNode
        /// c, and then b is added under its parent.
        /// </summary>
        private void PopulateBoardDataItems(BDataCfg[] subItems, System.Windows.Forms.TreeNode nodeToAdd)
        {
            System.Windows.Forms.TreeNode subNodeToAdd = null;

            foreach (BDataCfg subItem in subItems)
            {
                subNodeToAdd = new System.Windows.Forms.TreeNode(subItem.Item.Key);

                if (subItem.SubItems.Count == 0)
                {
                    nodeToAdd.Nodes.Add(subNodeToAdd);
                }
                else
                {
                    PopulateBoardDataItems(subItem.SubItems.ToArray(), subNodeToAdd);
                    
                    nodeToAdd.Nodes.Add(subNodeToAdd);
                }

            }
        }

		/// <summary>
		/// Shared by the three browse buttons, which set Tag to QCANV_XML, QCANV_BIN or QCANV_TPL.
		/// The Tag picks the text box that gets the chosen path. Any other Tag, or a cancelled
		/// dialog, changes nothing. The dialog has no file filter.
		/// </summary>
		private void bnBrowseQCANVfiles_Click(object sender, EventArgs e)
		{
			Button bn = (Button)sender;
            OpenFileDialog OBFileDiag = new OpenFileDialog();
			DialogResult result = OBFileDiag.ShowDialog();
            if (result == DialogResult.OK)
			{
                switch ((string)bn.Tag)
				{
					case "QCANV_XML":
						tbQCANV_XmlFileName.Text = OBFileDiag.FileName;
						break;
					case "QCANV_BIN":
						tbQCANV_BinFileName.Text = OBFileDiag.FileName;
						break;
					case "QCANV_TPL":
						tbQCANV_TplFileName.Text = OBFileDiag.FileName;
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Input order is XML, bin, template, overwrite flag. The bin-to-XML handler uses the same
		/// order and changes only the API name and the checkbox. The flag comes from
		/// ckOverwriteBin, sized as an unsigned char.
		/// </summary>
		private void bnQCANV_XMLtoNVBIN_Click(object sender, EventArgs e)
		{
			ArrayList actions = new ArrayList();
            ftmAction action = new ftmAction(this);
            action.apiTestName = "QLIB_FTM_WLAN_QCA_READ_XML_WRITE_NVBIN";
			action.testBriefDesp = "Read XML file and write contents to NV Bin";
			ftmCtrlData in_val0 = new ftmCtrlData(	tbQCANV_XmlFileName,	FTMDATASIZE.FTM_STRING	);
            ftmCtrlData in_val1 = new ftmCtrlData(	tbQCANV_BinFileName,	FTMDATASIZE.FTM_STRING	);
            ftmCtrlData in_val2 = new ftmCtrlData(	tbQCANV_TplFileName,	FTMDATASIZE.FTM_STRING	);
            ftmCtrlData in_val3 = new ftmCtrlData(	ckOverwriteBin,			FTMDATASIZE.FTM_UCHAR	);
			action.addInput(in_val0); action.addInput(in_val1); action.addInput(in_val2); action.addInput(in_val3); 
            ftmCtrlData out_err = new ftmCtrlData(tbXmlErrStr, FTMDATASIZE.FTM_STRING);
            action.addOutput(out_err);
            actions.Add(action);
			// Shows a placeholder and forces a repaint, so the status is visible before
			// executeActions runs.
			tbXmlErrStr.Text = "Executing";
			tbXmlErrStr.Invalidate();
			tbXmlErrStr.Update();
			tbXmlErrStr.Refresh();
            this.executeActions(actions);
            // Success depends on executeActions replacing this text with the returned error
            // string. Any non-empty text is logged as an error, including the placeholder if it
            // was not replaced. Only on success is the text replaced with the output bin path.
            if (tbXmlErrStr.Text != "")
            {
                frameMain.ftmDebugMsg.GUIError("Error: " + tbXmlErrStr.Text);
            }
            else
            {
                tbXmlErrStr.Text = "Output file: " + tbQCANV_BinFileName.Text + " written!";
                frameMain.ftmDebugMsg.GUILog(tbXmlErrStr.Text);
            }            
		}

		/// <summary>
		/// Mirrors the XML-to-bin handler with the same three path inputs. It passes ckOverwriteXml
		/// as the flag and reports the XML path as the output file.
		/// </summary>
		private void bnQCANV_NVBINtoXML_Click(object sender, EventArgs e)
		{
			ArrayList actions = new ArrayList();
            ftmAction action = new ftmAction(this);
            action.apiTestName = "QLIB_FTM_WLAN_QCA_READ_NVBIN_WRITE_XML";
			action.testBriefDesp = "Read NV Bin file and write contents to XML";
			ftmCtrlData in_val0 = new ftmCtrlData(	tbQCANV_XmlFileName,	FTMDATASIZE.FTM_STRING	);
			ftmCtrlData in_val1 = new ftmCtrlData(	tbQCANV_BinFileName,	FTMDATASIZE.FTM_STRING	);
			ftmCtrlData in_val2 = new ftmCtrlData(	tbQCANV_TplFileName,	FTMDATASIZE.FTM_STRING	);
			ftmCtrlData in_val3 = new ftmCtrlData(	ckOverwriteXml,			FTMDATASIZE.FTM_UCHAR	);
			action.addInput(in_val0); action.addInput(in_val1); action.addInput(in_val2); action.addInput(in_val3); 
            ftmCtrlData out_err = new ftmCtrlData(tbXmlErrStr, FTMDATASIZE.FTM_STRING);
            action.addOutput(out_err);
            actions.Add(action);
			tbXmlErrStr.Text = "Executing";
			tbXmlErrStr.Invalidate();
			tbXmlErrStr.Update();
			tbXmlErrStr.Refresh();
            this.executeActions(actions);
            if (tbXmlErrStr.Text != "")
            {
                frameMain.ftmDebugMsg.GUIError("Error: " + tbXmlErrStr.Text);
            }
            else
            {
                tbXmlErrStr.Text = "Output file: " + tbQCANV_XmlFileName.Text + " written!";
                frameMain.ftmDebugMsg.GUILog(tbXmlErrStr.Text);
            }
        }



		#region "Properties"

		/// <summary>
		/// A tree node holding a key/value pair and a list of child nodes. The list starts empty
		/// and becomes null only if the setter assigns null.
		/// </summary>
		public class BDataCfg
        {
            private KeyValuePair<string, string> item;
            public KeyValuePair<string, string> Item
            {
                get { return item; }
                set { item = value; }
            }

            public List<BDataCfg> SubItems
            {
                get { return subItems; }
                set { subItems = value; }
            }
            private List<BDataCfg> subItems = new List<BDataCfg>();

            //Constructor for items with one data node
            public BDataCfg( string key, string val )
            {
                // Callers in this page pass the element name as key and null as value.
                item = new KeyValuePair<string, string>( key, val );
            }
        }
		
        #endregion
    }
}
