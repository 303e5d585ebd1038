/*
 * A debug-window plug-in that edits one calibration entry in an XML parameter file whose root
 * element is "CalV4". btn_display_params_Click reads the file into cal_v4_params and looks for the
 * entry named from the tech, band and device values, which come from host Maintenance messages or
 * the three-argument constructor. FillTree then draws that entry by reflection, keying each tree
 * node so that HasSweepNumber, VariableName and GetParamFieldInfo can turn a selected node's key
 * back into a public "m_" field. Selecting a node shows the field's value, Update writes the new
 * text into the field, and Write saves the whole list back under a "CalV4" root. The expected
 * order is Open, Display, select, Update, then Write. m_node_location and m_sweep_num carry the
 * chosen entry and sweep between these handlers.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Threading;

using RALNOZA.QTMInterface;

namespace ESCParamView
{
    /// <summary>
    /// Host plug-in window. Host messages arrive through OnMsg. The button, tree and text-box
    /// handlers share cal_v4_params, m_node_location, m_sweep_num and m_num_sweeps.
    /// </summary>
    public class CESCParamView : DebugWindowPlugIn
    {
        /// <summary>
        /// Groups the objects a reflected field may live on: the displayed entry, its NV generation
        /// block, the selected sweep and that sweep's device selection and waveform.
        /// SetCalV4ParamValue and GetCalV4ParamValue choose one of these as the target for
        /// FieldInfo.SetValue or GetValue.
        /// </summary>
        public struct esc_parameters
        {
            public Node_Name node_name;
            public Node_Name.NV_Generation_Params nv_gen_params;
            public Node_Name.Sweep_Params sweep_parameters;
            public Node_Name.Sweep_Params.Device_Selection device_selection;
            public Node_Name.Sweep_Params.Waveform waveform;
        }

        /// <summary>
        /// FieldInfo slots filled by GetParamFieldInfo. SetCalV4ParamValue and GetCalV4ParamValue
        /// test them in declaration order, node name first and waveform last, and use only the
        /// first non-null one.
        /// </summary>
        public struct calv4_fields
        {
            public FieldInfo fi_node_name;
            public FieldInfo fi_nv_gen;
            public FieldInfo fi_sweep_params;
            public FieldInfo fi_device_selection;
            public FieldInfo fi_waveform;
        }

        /// <summary>
        /// Batches of host messages waiting for Dequeue. OnMsg locks its SyncRoot around both
        /// enqueueing and draining.
        /// </summary>
        Queue messageQueue = new Queue();
        /// <summary>
        /// Held by Dequeue while one batch is processed, and released before Dequeue recurses for
        /// the next batch.
        /// </summary>
        private Mutex mutMessageQueue = new Mutex(false);

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.GroupBox group_box_params;
        private System.Windows.Forms.TreeView tree_params;
        private System.Windows.Forms.Button btn_display_params;
        /// <summary>
        /// Starts disabled. It is enabled only after btn_Update_Param_Click has changed a value,
        /// and the Write handler disables it again.
        /// </summary>
        private System.Windows.Forms.Button btn_write_params;
        private System.Windows.Forms.TextBox txt_bx_current_value;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_params_file;
        private System.Windows.Forms.TextBox txt_bx_new_value;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Starts disabled. txt_bx_new_value_TextChanged enables it whenever the new-value box
        /// holds text.
        /// </summary>
        private System.Windows.Forms.Button btn_Update_Param;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox txt_bx_params_file;
          
        /// <summary>
        /// Parts of the entry name searched for on Display, e.g. "T", "5" and "2" give
        /// "T_B5_Dev2_0". Set by Maintenance messages or the three-argument constructor.
        /// </summary>
        string m_tech, m_band, m_device;
        
        /// <summary>
        /// Index into cal_v4_params of the entry shown in the tree. The select, update and edit
        /// handlers index the list with it, so it must be set by a successful Display first.
        /// </summary>
        private int m_node_location;
        /// <summary>
        /// Sweep index used when building esc_parameters. HasSweepNumber sets it as a side effect,
        /// so it keeps its last value, starting at 0, when a non-sweep node is chosen.
        /// </summary>
        public int m_sweep_num;
        /// <summary>
        /// Number of sweeps FillTree drew, i.e. the last k plus one. button1_Click uses it as the
        /// number of the next sweep and then increments it.
        /// </summary>
        public int m_num_sweeps;
        /// <summary>
        /// Entries read from the parameter file. The edit handlers change them in place, and
        /// btn_write_params_Click serializes the whole list back to the file.
        /// </summary>
        public List<Node_Name> cal_v4_params = new List<Node_Name>();

        /// <summary>
        /// Presets the three parts of the entry name that btn_display_params_Click searches for. No
        /// other members are set here.
        /// </summary>
        public CESCParamView(string tech, string band, string device)
        {
            m_tech = tech;
            m_band = band;
            m_device = device;
        }

        // constructor
        public CESCParamView()
		{
            // Field initializers already create these three objects; assigning them again here
            // replaces them with fresh empties before any message can arrive.
            messageQueue = new Queue();
            mutMessageQueue = new Mutex(false);
            cal_v4_params = new List<Node_Name>();
			
            // The host-facing plug-in name is taken from the Caption override, "ESC Parameter
            // Editor".
            this.plugInConfigInfo.PlugInName = this.Caption;
			
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.group_box_params = new System.Windows.Forms.GroupBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.tree_params = new System.Windows.Forms.TreeView();
            this.btn_display_params = new System.Windows.Forms.Button();
            this.btn_write_params = new System.Windows.Forms.Button();
            this.txt_bx_current_value = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_bx_new_value = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_Update_Param = new System.Windows.Forms.Button();
            this.txt_bx_params_file = new System.Windows.Forms.TextBox();
            this.lbl_params_file = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.group_box_params.SuspendLayout();
            this.SuspendLayout();
            // 
            // group_box_params
            // 
            this.group_box_params.AutoSize = true;
            this.group_box_params.Controls.Add(this.btnOpen);
            this.group_box_params.Controls.Add(this.tree_params);
            this.group_box_params.Controls.Add(this.btn_display_params);
            this.group_box_params.Controls.Add(this.btn_write_params);
            this.group_box_params.Controls.Add(this.txt_bx_current_value);
            this.group_box_params.Controls.Add(this.label1);
            this.group_box_params.Controls.Add(this.txt_bx_new_value);
            this.group_box_params.Controls.Add(this.label2);
            this.group_box_params.Controls.Add(this.btn_Update_Param);
            this.group_box_params.Controls.Add(this.txt_bx_params_file);
            this.group_box_params.Controls.Add(this.lbl_params_file);
            this.group_box_params.Dock = System.Windows.Forms.DockStyle.Left;
            this.group_box_params.Location = new System.Drawing.Point(0, 0);
            this.group_box_params.Name = "group_box_params";
            this.group_box_params.Size = new System.Drawing.Size(875, 600);
            this.group_box_params.TabIndex = 0;
            this.group_box_params.TabStop = false;
            this.group_box_params.Text = "ESC Parameter Editor";
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(643, 16);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(175, 23);
            this.btnOpen.TabIndex = 6;
            this.btnOpen.Text = "Open ESC Parameter File";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // tree_params
            // 
            this.tree_params.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tree_params.Location = new System.Drawing.Point(36, 45);
            this.tree_params.Name = "tree_params";
            this.tree_params.Size = new System.Drawing.Size(369, 420);
            this.tree_params.TabIndex = 0;
            this.tree_params.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tree_params_AfterLabelEdit);
            this.tree_params.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_params_AfterSelect);
            // 
            // btn_display_params
            // 
            this.btn_display_params.Location = new System.Drawing.Point(422, 45);
            this.btn_display_params.Name = "btn_display_params";
            this.btn_display_params.Size = new System.Drawing.Size(85, 41);
            this.btn_display_params.TabIndex = 1;
            this.btn_display_params.Text = "Display ESC Parameters";
            this.btn_display_params.UseVisualStyleBackColor = true;
            this.btn_display_params.Click += new System.EventHandler(this.btn_display_params_Click);
            // 
            // btn_write_params
            // 
            this.btn_write_params.Enabled = false;
            this.btn_write_params.Location = new System.Drawing.Point(422, 91);
            this.btn_write_params.Name = "btn_write_params";
            this.btn_write_params.Size = new System.Drawing.Size(85, 48);
            this.btn_write_params.TabIndex = 2;
            this.btn_write_params.Text = "Write ESC Parameters to File";
            this.btn_write_params.UseVisualStyleBackColor = true;
            this.btn_write_params.Click += new System.EventHandler(this.btn_write_params_Click);
            // 
            // txt_bx_current_value
            // 
            this.txt_bx_current_value.Enabled = false;
            this.txt_bx_current_value.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_bx_current_value.Location = new System.Drawing.Point(422, 165);
            this.txt_bx_current_value.Name = "txt_bx_current_value";
            this.txt_bx_current_value.Size = new System.Drawing.Size(354, 20);
            this.txt_bx_current_value.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(419, 149);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Current Value";
            // 
            // txt_bx_new_value
            // 
            this.txt_bx_new_value.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_bx_new_value.Location = new System.Drawing.Point(422, 204);
            this.txt_bx_new_value.Name = "txt_bx_new_value";
            this.txt_bx_new_value.Size = new System.Drawing.Size(354, 20);
            this.txt_bx_new_value.TabIndex = 3;
            this.txt_bx_new_value.TextChanged += new System.EventHandler(this.txt_bx_new_value_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(419, 188);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "New Value";
            // 
            // btn_Update_Param
            // 
            this.btn_Update_Param.Enabled = false;
            this.btn_Update_Param.Location = new System.Drawing.Point(513, 46);
            this.btn_Update_Param.Name = "btn_Update_Param";
            this.btn_Update_Param.Size = new System.Drawing.Size(83, 40);
            this.btn_Update_Param.TabIndex = 5;
            this.btn_Update_Param.Text = "Update ESC Parameters";
            this.btn_Update_Param.UseVisualStyleBackColor = true;
            this.btn_Update_Param.Click += new System.EventHandler(this.btn_Update_Param_Click);
            // 
            // txt_bx_params_file
            // 
            this.txt_bx_params_file.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_bx_params_file.Location = new System.Drawing.Point(137, 20);
            this.txt_bx_params_file.Name = "txt_bx_params_file";
            this.txt_bx_params_file.Size = new System.Drawing.Size(500, 20);
            this.txt_bx_params_file.TabIndex = 3;
            // 
            // lbl_params_file
            // 
            this.lbl_params_file.AutoSize = true;
            this.lbl_params_file.Location = new System.Drawing.Point(33, 20);
            this.lbl_params_file.Name = "lbl_params_file";
            this.lbl_params_file.Size = new System.Drawing.Size(98, 13);
            this.lbl_params_file.TabIndex = 4;
            this.lbl_params_file.Text = "ESC Parameter File";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // CESCParamView
            // 
            this.Controls.Add(this.group_box_params);
            this.Name = "CESCParamView";
            this.Size = new System.Drawing.Size(875, 700);
            this.group_box_params.ResumeLayout(false);
            this.group_box_params.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes designer-owned components only when called from Dispose(), not from a
            // finalizer, then lets the base class release the window.
            if( disposing )
            {
                if(components != null)
                {
                	components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void txt_bx_new_value_TextChanged(object sender, EventArgs e)
        {
            // The first test already passes for any non-empty text, whitespace included, so the
            // button is disabled only when the box is empty. Clearing the box after an update
            // therefore disables Update again.
            if (!String.IsNullOrEmpty(txt_bx_new_value.Text) || !String.IsNullOrWhiteSpace(txt_bx_new_value.Text))
            {
                btn_Update_Param.Enabled = true;
            }
            else
            {
                btn_Update_Param.Enabled = false;
            }
        }

        // The window caption, for instance displayed in window menus.
        public override string Caption
		{
			get
			{
                return "ESC Parameter Editor";
			}
		}

        /// <summary>
        /// Host entry point for message batches. The lock on the queue's SyncRoot covers enqueueing
        /// and the complete drain that follows. Any exception is swallowed, so a bad batch does not
        /// reach the host.
        /// </summary>
        public override void OnMsg(ArrayList mList)
        {
            try
            {
                lock (messageQueue.SyncRoot)
                {
                    Enqueue(mList);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Queues the batch and drains at once, so processing runs on the caller's thread inside
        /// OnMsg's lock.
        /// </summary>
        private void Enqueue(ArrayList mList)
        {
            messageQueue.Enqueue(mList);
            Dequeue();
        }

        /// <summary>
        /// Removes one batch, passes each MsgData in it to ProcessMessage, and then calls itself
        /// again while batches remain. A cast failure inside a batch abandons the rest of that
        /// batch only.
        /// </summary>
        private void Dequeue()
        {
            // The mutex is taken before the count check and released after the batch, so two
            // drains never process batches at the same time.
            mutMessageQueue.WaitOne();
            if (messageQueue.Count > 0)
            {
                try
                {
                    ArrayList arrayList = (ArrayList)messageQueue.Dequeue();
                    foreach (MsgData mData in arrayList)
                    {
                        ProcessMessage(mData);
                    }
                }
                catch
                {
                }
            }
            mutMessageQueue.ReleaseMutex();
            // The check runs after ReleaseMutex, so the recursive call takes the mutex again
            // itself. Each queued batch costs one level of recursion.
            if (messageQueue.Count > 0)
            {
                Dequeue();
            }
        }

        /// <summary>
        /// Only Maintenance messages change anything. Unknown and every other type are ignored, and
        /// any exception from a malformed payload is swallowed.
        /// </summary>
        private void ProcessMessage(MsgData msgData)
        {
            try
            {
                switch (msgData.msgType)
                {
                    // Maintenance message
                    case TestMsgType.Maintenance:
                        {
                            // ParamResult must be an object array whose element 0 is an ArrayList
                            // of ParamValue. Element 1 is also cast to ArrayList, so a payload
                            // with fewer than two elements throws and is ignored.
                            object obj = new object();
                            obj = msgData.ParamResult;
                            object[] objArray = (object[])obj;

                            // Get the test parameters
                            ArrayList paramList = (ArrayList)objArray[0];
                            ArrayList paramListSwRst = (ArrayList)objArray[1];

                            // Tech, Band and Device take the first entry of their Value list as
                            // text. Other parameter names leave all three unchanged.
                            foreach (object element in paramList)
                            {
                                ParamValue paramValue = (ParamValue)element;

                                if (paramValue.ParamName == "Tech")
                                {
                                    m_tech = paramValue.Value[0].ToString();
                                }
                                else if (paramValue.ParamName == "Band")
                                {
                                    m_band = paramValue.Value[0].ToString();
                                }
                                else if (paramValue.ParamName == "Device")
                                {
                                    m_device = paramValue.Value[0].ToString();
                                }
                                // Runs once per parameter, not once per message. The tree and both
                                // boxes are cleared so no value from the old entry stays visible.
                                // The user must press Display again to load the entry for the new
                                // tech, band and device.
                                try
                                {
                                    // clears the current tree when a new test is opened
                                    tree_params.Nodes.Clear();
                                    txt_bx_current_value.Text = "";
                                    txt_bx_new_value.Text = "";
                                }
                                catch
                                {
                                }
                            }
                        }
                        break;

                    case TestMsgType.Unknown:

                        break;

                    default:
                        {
                        }
                        break;
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// QTM MessageHandler to capture incoming window messages.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public override bool MenuMessages(string key)
        {
            // Every menu key is reported as handled, and none changes any state.
            return true;
        }

        /// <summary>
        /// QTM handler to receive windows configuration information.
        /// </summary>
        /// <param name="wsc"></param>
        public override void OnConfigInfo(WSpaceConfig wsc)
        {
        }

        public override void DebugText(string winName, string winText)
        {
            // Debug output from QC.ElbeRia.DebugText

            string[] sTextLine = winText.Split("\n".ToCharArray());
            
        }

        /// <summary>
        /// Reloads the file named in the text box and draws the entry whose name matches the tech,
        /// band and device. An empty path does nothing.
        /// </summary>
        private void btn_display_params_Click(object sender, EventArgs e)
        {
            if (txt_bx_params_file.Text != "")
            {
                string rootXmlNode = "CalV4";
                // Reset before the search because the loop below counts skipped entries into it.
                m_node_location = 0;
                tree_params.BeginUpdate();
                tree_params.Nodes.Clear();
                tree_params.EndUpdate();
                XmlReader reader = null;
                try
                {
                    reader = XmlReader.Create(txt_bx_params_file.Text);
                    XmlRootAttribute xroot = new XmlRootAttribute(rootXmlNode);
                    XmlSerializer deserializer = new XmlSerializer(typeof(List<Node_Name>), xroot);
                    // If the root element is not "CalV4", nothing is read and cal_v4_params keeps
                    // its previous contents, while the tree stays cleared.
                    if (deserializer.CanDeserialize(reader))
                    {
                        cal_v4_params = (List<Node_Name>)deserializer.Deserialize(reader);
                        // Example: tech "T", band "5", device "2" give "T_B5_Dev2_0". The loop
                        // compares against the same expression.
                        string comp_name = m_tech + "_B" + m_band + "_Dev" + m_device + "_0";

                        foreach (Node_Name a in cal_v4_params)
                        {
                            // On a match, m_node_location equals the number of entries before it,
                            // e.g. a match third in the list leaves it at 2. With no match it ends
                            // equal to the list's count and the tree stays empty.
                            if (a.m_name == (m_tech + "_B" + m_band + "_Dev" + m_device + "_0"))
                            {
                                FillTree(a);
                                break;
                            }
                            else
                            {
                                m_node_location++;
                                continue;
                            }
                        }
                    }
                }
                catch (XmlException)
                {

                }
                catch (InvalidOperationException)
                {

                }
                catch (IOException)
                {

                }
                finally
                {
                    // Closes the reader whether or not parsing succeeded. The file is not held
                    // open between Display and Write.
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Saves cal_v4_params over the file in two passes. The first pass serializes under
        /// XmlSerializer's default root for a list. The second pass reloads that output and moves
        /// its children under a "CalV4" root, the root Display expects.
        /// </summary>
        private void btn_write_params_Click(object sender, EventArgs e)
        {
            btn_write_params.Enabled = false;
            // No root attribute is given here, unlike the reader, which is why the root is
            // replaced afterwards.
            XmlSerializer serializer = new XmlSerializer(typeof(List<Node_Name>));
            TextWriter sw = new StreamWriter(txt_bx_params_file.Text);
            serializer.Serialize(sw, cal_v4_params);
            sw.Close();

            XmlDocument doc = new XmlDocument();
            doc.Load(txt_bx_params_file.Text);

            XmlDocument newDoc = new XmlDocument();

            // Create the root element

            XmlElement RootNode = newDoc.CreateElement("CalV4");
            newDoc.AppendChild(RootNode);

            // Copies the serialized Node_Name elements as markup, so the new root holds the same
            // children as the default root did.
            RootNode.InnerXml = doc.DocumentElement.InnerXml;

            string result = newDoc.OuterXml;
            // Overwrites the same path again, so the file ends with the "CalV4" root.
            newDoc.Save(txt_bx_params_file.Text);
        }

        /// <summary>
        /// Writes the new-value text into the reflected field behind the selected node. It then
        /// redraws the tree and reselects that node.
        /// </summary>
        private void btn_Update_Param_Click(object sender, EventArgs e)
        {
            if (tree_params.SelectedNode == null)
            {
                return;
            }
            string node = tree_params.SelectedNode.Name;
            System.Windows.Forms.TreeNode curNode = tree_params.SelectedNode;
            int i = curNode.Text.IndexOf(":");
            string curvalue = curNode.Text.Substring(i + 2, curNode.Text.Length - i - 2);
            // Must run before esc_parameters is built, because it sets m_sweep_num, which picks
            // the sweep read below. Example: key "sweep1_gain" selects sweep 1.
            bool hasSweepNumber = HasSweepNumber(node);
            // Enabled before the value is set, so Write becomes available even if the set throws.
            btn_write_params.Enabled = true;
            esc_parameters current_parameters;
            // m_node_location must index a valid entry, and that entry needs a sweep at
            // m_sweep_num, even when the selected node is not a sweep node.
            current_parameters.node_name = cal_v4_params[m_node_location];
            current_parameters.nv_gen_params = cal_v4_params[m_node_location].m_nv_generation_params;
            current_parameters.sweep_parameters = cal_v4_params[m_node_location].m_sweep_params[m_sweep_num];
            current_parameters.device_selection = cal_v4_params[m_node_location].m_sweep_params[m_sweep_num].m_device_selection;
            current_parameters.waveform = cal_v4_params[m_node_location].m_sweep_params[m_sweep_num].m_waveform;

            var cal_v4_fields = new calv4_fields();
            cal_v4_fields.fi_node_name = null;
            cal_v4_fields.fi_nv_gen = null;
            cal_v4_fields.fi_sweep_params = null;
            cal_v4_fields.fi_waveform = null;
            cal_v4_fields.fi_device_selection = null;

            // The text is passed as a string, so the matched field must accept a string value.
            SetCalV4ParamValue(current_parameters, cal_v4_fields, node, hasSweepNumber, txt_bx_new_value.Text);
            tree_params.Nodes.Clear();
            FillTree(cal_v4_params[m_node_location]);
            // Finds the node again by its key, searching the whole tree and taking the first
            // match. Reselecting fires tree_params_AfterSelect, which fills both boxes with the
            // stored value.
            tree_params.SelectedNode = tree_params.Nodes.Find(curNode.Name, true)[0];
            tree_params.SelectedNode.Expand();
            tree_params.Focus();
            // Cleared after the reselect so the new-value box ends empty. Through TextChanged,
            // this also disables Update.
            txt_bx_new_value.Text = "";
        }

        /// <summary>
        /// Builds a detached TreeNode layout for a sweep numbered m_num_sweeps from a freshly
        /// constructed Sweep_Params, then advances the sweep count.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            int new_sweep_num = m_num_sweeps;
            Node_Name.Sweep_Params params_curSweep = new Node_Name.Sweep_Params();
            params_curSweep.m_device_selection = new Node_Name.Sweep_Params.Device_Selection();
            params_curSweep.m_waveform = new Node_Name.Sweep_Params.Waveform();

            PropertyInfo[] sweep_params_props = typeof(Node_Name.Sweep_Params).GetProperties();

            // Keys follow FillTree's scheme, "sweep N" for the group and "sweepN_name" for
            // children, so HasSweepNumber can parse them.
            TreeNode subNode = new TreeNode("sweep " + new_sweep_num);
            subNode.Nodes.Add("sweep " + new_sweep_num, "sweep " + new_sweep_num);

            if (sweep_params_props != null)
            {
                foreach (PropertyInfo p_info in sweep_params_props)
                {
                    // Add a node for each sweep parameter under the new sweep node
                    subNode.Nodes["sweep " + new_sweep_num].Nodes.Add("sweep" + new_sweep_num + "_" + p_info.Name, p_info.Name);
                    // device_selection and waveform become group nodes with one child per property
                    // of their type, each labelled with an empty value.
                    if (String.Compare(p_info.Name, "device_selection") == 0)
                    {
                        PropertyInfo[] device_selection_props = typeof(Node_Name.Sweep_Params.Device_Selection).GetProperties();
                        Node_Name.Sweep_Params.Device_Selection myDeviceSelection = params_curSweep.m_device_selection;

                        foreach (PropertyInfo p_name in device_selection_props)
                        {
                            FieldInfo p_info2 = typeof(Node_Name.Sweep_Params.Device_Selection).GetField("m_" + p_name.Name);
                            string str2 = "";
                            // Add a subnode under the device_selection node
                            subNode.Nodes["sweep " + new_sweep_num].Nodes["sweep" + new_sweep_num + "_" + p_info.Name].Nodes.Add("sweep" + new_sweep_num + "_" + p_name.Name, p_name.Name + ": " + str2);
                        }
                    }
                    else if (String.Compare(p_info.Name, "waveform") == 0)
                    {
                        PropertyInfo[] waveform_props = typeof(Node_Name.Sweep_Params.Waveform).GetProperties();
                        Node_Name.Sweep_Params.Waveform myWaveform = params_curSweep.m_waveform;
                        foreach (PropertyInfo p_name in waveform_props)
                        {
                            FieldInfo p_info2 = typeof(Node_Name.Sweep_Params.Waveform).GetField("m_" + p_name.Name);
                            string str2 = "";
                            // Add a subnode under the waveform node
                            subNode.Nodes["sweep " + new_sweep_num].Nodes["sweep" + new_sweep_num + "_" + p_info.Name].Nodes.Add("sweep" + new_sweep_num + "_" + p_name.Name, p_name.Name + ": " + str2);
                        }
                    }
                    else
                    {
                        Node_Name.Sweep_Params myParams = params_curSweep;
                        // Other properties read the public "m_" field of the new Sweep_Params. The
                        // label shows a value only when its text is non-empty.
                        FieldInfo p_info1 = typeof(Node_Name.Sweep_Params).GetField("m_" + p_info.Name);
                        object refValue1 = myParams;
                        string str3 = (p_info1.GetValue(refValue1)).ToString();
                        if (str3 != "")
                        {
                            subNode.Nodes["sweep " + new_sweep_num].Nodes["sweep" + new_sweep_num + "_" + p_info.Name].Text = p_info.Name + ": " + (p_info1.GetValue(refValue1)).ToString();
                        }
                    }
                }
            }
            // Only m_num_sweeps outlives the method. Each call raises it by one.
            new_sweep_num++;
            m_num_sweeps = m_num_sweeps + 1;
            PropertyInfo[] sweep_props = typeof(Node_Name.Sweep_Params).GetProperties();
        }

        /// <summary>
        /// Shows the stored value of the newly selected node in both boxes. Copying it into the
        /// new-value box also sets the Update button through TextChanged.
        /// </summary>
        private void tree_params_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // when a tree node is selected
            string node = tree_params.SelectedNode.Name;
            // Called first because it sets m_sweep_num, which the indexing below uses.
            bool hasSweepNumber = HasSweepNumber(node);
            esc_parameters current_parameters;
            current_parameters.node_name = cal_v4_params[m_node_location];
            current_parameters.nv_gen_params = cal_v4_params[m_node_location].m_nv_generation_params;
            current_parameters.sweep_parameters = cal_v4_params[m_node_location].m_sweep_params[m_sweep_num];
            current_parameters.device_selection = cal_v4_params[m_node_location].m_sweep_params[m_sweep_num].m_device_selection;
            current_parameters.waveform = cal_v4_params[m_node_location].m_sweep_params[m_sweep_num].m_waveform;

            var cal_v4_fields = new calv4_fields();
            cal_v4_fields.fi_node_name = null;
            cal_v4_fields.fi_nv_gen = null;
            cal_v4_fields.fi_sweep_params = null;
            cal_v4_fields.fi_waveform = null;
            cal_v4_fields.fi_device_selection = null;

            // When no public "m_" field matches the node key, the result is the text "error". That
            // text then appears in both boxes.
            string curr_value = GetCalV4ParamValue(current_parameters, cal_v4_fields, node, hasSweepNumber);
            txt_bx_current_value.Text = curr_value;
            txt_bx_new_value.Text = curr_value;
        }

        /// <summary>
        /// Applies a typed label as an edit. The label text is used as the field key, and the text
        /// after ": " in the node's current label is used as the value.
        /// </summary>
        private void tree_params_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // When the node is not editing, label editing is switched on for the whole tree. Until
            // this runs, the tree starts with label editing off.
            if (e.Node.IsEditing == true)
            {
                // EDIT VALUES
                System.Windows.Forms.TreeNode curNode = tree_params.SelectedNode;
                string newLabel = e.Label;
                // The colon position comes from the typed label but is applied to the old node
                // text. The value is everything from two characters past that position, skipping
                // ": ".
                int i = e.Label.IndexOf(":");
                string curvalue = curNode.Text.Substring(i + 2, curNode.Text.Length - i - 2);
                bool HasSweepNumber = this.HasSweepNumber(newLabel);
                esc_parameters current_parameters;
                current_parameters.node_name = cal_v4_params[m_node_location];
                current_parameters.nv_gen_params = cal_v4_params[m_node_location].m_nv_generation_params;
                current_parameters.sweep_parameters = cal_v4_params[m_node_location].m_sweep_params[m_sweep_num];
                current_parameters.device_selection = cal_v4_params[m_node_location].m_sweep_params[m_sweep_num].m_device_selection;
                current_parameters.waveform = cal_v4_params[m_node_location].m_sweep_params[m_sweep_num].m_waveform;

                var cal_v4_fields = new calv4_fields();
                cal_v4_fields.fi_node_name = null;
                cal_v4_fields.fi_nv_gen = null;
                cal_v4_fields.fi_sweep_params = null;
                cal_v4_fields.fi_waveform = null;
                cal_v4_fields.fi_device_selection = null;

                // HasSweepNumber was already called on the typed label, so m_sweep_num follows the
                // "sweepN_" prefix in that label, not the node's key.
                SetCalV4ParamValue(current_parameters, cal_v4_fields, newLabel, HasSweepNumber, curvalue);

                tree_params.Nodes.Clear();
                FillTree(cal_v4_params[m_node_location]);
                tree_params.SelectedNode = tree_params.Nodes.Find(curNode.Name, true)[0];
                tree_params.SelectedNode.Expand();
                tree_params.Focus();
                // Cancelling stops the typed label from replacing node text. The rebuilt tree
                // already shows the stored value.
                e.CancelEdit = true;
            }
            else
            {
                tree_params.LabelEdit = true;
            }
        }

        /// <summary>
        /// Draws one entry under a "CalV4" root by reflection. Each public property of Node_Name
        /// becomes a child keyed by its name. Its value comes from the public field named "m_" plus
        /// that name, so every such property other than the two group ones needs a matching field
        /// with a non-null value.
        /// </summary>
        private void FillTree(Node_Name calv4_params)
        {
            // The nested types decide which group subtrees are drawn. Only NV_Generation_Params
            // and Sweep_Params are handled.
            Type[] param_types = calv4_params.GetType().GetNestedTypes();
            Node_Name current_calv4_params = calv4_params;
            Type calv4_type = current_calv4_params.GetType();

            // top level parameters
            PropertyInfo[] properties = typeof(Node_Name).GetProperties();
            FieldInfo[] fields = typeof(Node_Name).GetFields();

            object refValue;
            // Expects a cleared tree. A second "CalV4" root would make the key lookups below
            // resolve to the first one.
            tree_params.Nodes.Add("CalV4", "CalV4");
            // add nodes 2 levels deep at a time
            foreach (PropertyInfo p_info in properties)
            {
                // Add two nodes below the top node
                tree_params.Nodes["CalV4"].Nodes.Add(p_info.Name, p_info.Name);
                Node_Name myprops = calv4_params;
                FieldInfo p_info1 = typeof(Node_Name).GetField("m_" + p_info.Name);
                int nv_gen_parameter = String.Compare(p_info.Name, "nv_generation_params");
                int sweep_parameter = String.Compare(p_info.Name, "sweep_params");
                // nv_generation_params and sweep_params are left as bare group labels here and get
                // their children in the loop below.
                if ((nv_gen_parameter != 0) && (sweep_parameter != 0))
                {
                    refValue = myprops;
                    tree_params.Nodes["CalV4"].Nodes[p_info.Name].Text = p_info.Name + ": " + (p_info1.GetValue(refValue)).ToString();
                }
            }

            foreach (Type param_type in param_types)
            {
                if (String.Compare(param_type.Name, "NV_Generation_Params") == 0)
                {
                    PropertyInfo[] nv_gen_props = typeof(Node_Name.NV_Generation_Params).GetProperties();
                    if (nv_gen_props != null)
                    {
                        foreach (PropertyInfo p_info in nv_gen_props)
                        {
                            Node_Name.NV_Generation_Params myProperties = calv4_params.m_nv_generation_params;
                            // Each NV generation property is labelled "name: value" from its "m_"
                            // field, keyed by the property name alone.
                            FieldInfo p_info1 = typeof(Node_Name.NV_Generation_Params).GetField("m_" + p_info.Name);
                            object refValue1 = myProperties;
                            string str1 = (p_info1.GetValue(refValue1)).ToString();

                            tree_params.Nodes["CalV4"].Nodes["nv_generation_params"].Nodes.Add(p_info.Name, p_info.Name + ": " + str1);
                        }
                    }
                }
                else if (String.Compare(param_type.Name, "Sweep_Params") == 0)
                {
                    // One "sweep k" group per sweep, keyed with a space. Its children are keyed
                    // "sweepk_name" with no space, so only children parse as sweep nodes in
                    // HasSweepNumber.
                    for (int k = 0; k < calv4_params.m_sweep_params.Count; k++)
                    {
                        PropertyInfo[] sweep_params_props = typeof(Node_Name.Sweep_Params).GetProperties();
                        tree_params.Nodes["CalV4"].Nodes["sweep_params"].Nodes.Add("sweep " + k, "sweep " + k);
                        if (sweep_params_props != null)
                        {
                            foreach (PropertyInfo p_info in sweep_params_props)
                            {
                                // Add two nodes under the top node
                                if (String.Compare(p_info.Name, "device_selection") == 0)
                                {
                                    // device_selection leaves are keyed "sweepk_" plus the leaf's
                                    // own name. GetParamFieldInfo therefore looks that name up on
                                    // Sweep_Params, Device_Selection and Waveform. A name found on
                                    // Sweep_Params wins because it is tested first.
                                    tree_params.Nodes["CalV4"].Nodes["sweep_params"].Nodes["sweep " + k].Nodes.Add("sweep" + k + "_" + p_info.Name, p_info.Name);
                                    PropertyInfo[] device_selection_props = typeof(Node_Name.Sweep_Params.Device_Selection).GetProperties();
                                    Node_Name.Sweep_Params.Device_Selection myDeviceSelection = new Node_Name.Sweep_Params.Device_Selection();
                                    myDeviceSelection = calv4_params.m_sweep_params[k].m_device_selection;

                                    foreach (PropertyInfo p_name in device_selection_props)
                                    {
                                        FieldInfo p_info2 = typeof(Node_Name.Sweep_Params.Device_Selection).GetField("m_" + p_name.Name);
                                        object refValue2 = myDeviceSelection;
                                        string str2 = p_info2.GetValue(refValue2).ToString();
                                        // Add a subnode under the device_selection node
                                        tree_params.Nodes["CalV4"].Nodes["sweep_params"].Nodes["sweep " + k].Nodes["sweep" + k + "_" + p_info.Name].Nodes.Add("sweep" + k + "_" + p_name.Name, p_name.Name + ": " + str2);
                                    }
                                }
                                else if (String.Compare(p_info.Name, "waveform") == 0)
                                {
                                    // Add two nodes under the top node
                                    tree_params.Nodes["CalV4"].Nodes["sweep_params"].Nodes["sweep " + k].Nodes.Add("sweep" + k + "_" + p_info.Name, p_info.Name);
                                    PropertyInfo[] waveform_props = typeof(Node_Name.Sweep_Params.Waveform).GetProperties();
                                    Node_Name.Sweep_Params.Waveform myWaveform = calv4_params.m_sweep_params[k].m_waveform;
                                    foreach (PropertyInfo p_name in waveform_props)
                                    {
                                        FieldInfo p_info2 = typeof(Node_Name.Sweep_Params.Waveform).GetField("m_" + p_name.Name);
                                        object refValue2 = myWaveform;
                                        string str2 = p_info2.GetValue(refValue2).ToString();
                                        // Add a subnode under the waveform node
                                        tree_params.Nodes["CalV4"].Nodes["sweep_params"].Nodes["sweep " + k].Nodes["sweep" + k + "_" + p_info.Name].Nodes.Add("sweep" + k + "_" + p_name.Name, p_name.Name + ": " + str2);
                                    }
                                }
                                else
                                {
                                    Node_Name.Sweep_Params myParams = calv4_params.m_sweep_params[k];
                                    FieldInfo p_info1 = typeof(Node_Name.Sweep_Params).GetField("m_" + p_info.Name);

                                    object refValue1 = myParams;
                                    // Properties without a matching public "m_" field on
                                    // Sweep_Params get no node at all.
                                    if (p_info1 != null)
                                    {
                                        // Add two nodes under the top node
                                        tree_params.Nodes["CalV4"].Nodes["sweep_params"].Nodes["sweep " + k].Nodes.Add("sweep" + k + "_" + p_info.Name, p_info.Name);
                                        string str1 = (p_info1.GetValue(refValue1)).ToString();
                                        // A field whose text is empty is removed again, so empty
                                        // sweep values never appear.
                                        if (str1 != "")
                                        {
                                            tree_params.Nodes["CalV4"].Nodes["sweep_params"].Nodes["sweep " + k].Nodes["sweep" + k + "_" + p_info.Name].Text = p_info.Name + ": " + (p_info1.GetValue(refValue1)).ToString();
                                        }
                                        else
                                        {
                                            tree_params.Nodes["CalV4"].Nodes["sweep_params"].Nodes["sweep " + k].Nodes.RemoveByKey("sweep" + k + "_" + p_info.Name);
                                        }
                                    }
                                }
                            }
                        }
                        // Ends as the sweep count. It is left unchanged when the entry has no
                        // sweeps.
                        m_num_sweeps = k + 1;
                    }
                    PropertyInfo[] sweep_props = typeof(Node_Name.Sweep_Params).GetProperties();
                }
            }
        }

        /// <summary>
        /// Resolves the node key to a field and stores param_value in it, on the first target in
        /// the order node name, NV generation, sweep, device selection, waveform. If no field
        /// matches, nothing is written and nothing signals it.
        /// </summary>
        public void SetCalV4ParamValue(esc_parameters cal_v4_parameters, calv4_fields cal_v4_fields, string node, bool hasSweepNumber, string param_value)
        {
            // The struct is passed by value, so the resolved FieldInfos live only in this local
            // copy.
            cal_v4_fields = GetParamFieldInfo(cal_v4_fields, node, hasSweepNumber);
            object refValue = null;
            if (cal_v4_fields.fi_node_name != null)
            {
                refValue = cal_v4_parameters.node_name;
                cal_v4_fields.fi_node_name.SetValue(refValue, param_value);
            }
            else if (cal_v4_fields.fi_nv_gen != null)
            {
                refValue = cal_v4_parameters.nv_gen_params;
                cal_v4_fields.fi_nv_gen.SetValue(refValue, param_value);
            }
            else if (cal_v4_fields.fi_sweep_params != null)
            {
                refValue = cal_v4_parameters.sweep_parameters;
                cal_v4_fields.fi_sweep_params.SetValue(refValue, param_value);
            }
            else if (cal_v4_fields.fi_device_selection != null)
            {
                refValue = cal_v4_parameters.device_selection;
                cal_v4_fields.fi_device_selection.SetValue(refValue, param_value);
            }
            else if (cal_v4_fields.fi_waveform != null)
            {
                refValue = cal_v4_parameters.waveform;
                cal_v4_fields.fi_waveform.SetValue(refValue, param_value);
            }
        }

        /// <summary>
        /// Read counterpart of SetCalV4ParamValue, with the same precedence. It returns the field's
        /// ToString text, or "error" when no field matches the key.
        /// </summary>
        public string GetCalV4ParamValue(esc_parameters cal_v4_parameters, calv4_fields cal_v4_fields, string node, bool hasSweepNumber)
        {
            cal_v4_fields = GetParamFieldInfo(cal_v4_fields, node, hasSweepNumber);
            object refValue = null;
            if (cal_v4_fields.fi_node_name != null)
            {
                refValue = cal_v4_parameters.node_name;
                return cal_v4_fields.fi_node_name.GetValue(refValue).ToString();
            }
            else if (cal_v4_fields.fi_nv_gen != null)
            {
                refValue = cal_v4_parameters.nv_gen_params;
                return cal_v4_fields.fi_nv_gen.GetValue(refValue).ToString();
            }
            else if (cal_v4_fields.fi_sweep_params != null)
            {
                refValue = cal_v4_parameters.sweep_parameters;
                return cal_v4_fields.fi_sweep_params.GetValue(refValue).ToString();
            }
            else if (cal_v4_fields.fi_device_selection != null)
            {
                refValue = cal_v4_parameters.device_selection;
                return cal_v4_fields.fi_device_selection.GetValue(refValue).ToString();
            }
            else if (cal_v4_fields.fi_waveform != null)
            {
                refValue = cal_v4_parameters.waveform;
                return cal_v4_fields.fi_waveform.GetValue(refValue).ToString();
            }
            else { return "error"; }
        }

        /// <summary>
        /// For sweep keys such as "sweep1_gain", it looks up "m_gain" on Sweep_Params,
        /// Device_Selection and Waveform. For every key it also tries "m_" plus the whole key on
        /// Node_Name and NV_Generation_Params. Lookups find public fields only.
        /// </summary>
        public calv4_fields GetParamFieldInfo(calv4_fields cal_v4_fields, string node, bool hasSweepNumber)
        {
            if (hasSweepNumber == true)
            {
                cal_v4_fields.fi_sweep_params = typeof(Node_Name.Sweep_Params).GetField("m_" + VariableName(node));
                cal_v4_fields.fi_device_selection = typeof(Node_Name.Sweep_Params.Device_Selection).GetField("m_" + VariableName(node));
                cal_v4_fields.fi_waveform = typeof(Node_Name.Sweep_Params.Waveform).GetField("m_" + VariableName(node));
            }
            // Set even for sweep keys, where the whole-key name such as "m_sweep1_gain" must not
            // exist. Otherwise it would win over the sweep fields.
            cal_v4_fields.fi_node_name = typeof(Node_Name).GetField("m_" + node);
            cal_v4_fields.fi_nv_gen = typeof(Node_Name.NV_Generation_Params).GetField("m_" + node);
            return cal_v4_fields;
        }

        /// <summary>
        /// Returns the text after the first underscore, e.g. "sweep0_device_selection" gives
        /// "device_selection". Without an underscore, IndexOf gives -1 and the whole name is
        /// returned.
        /// </summary>
        private string VariableName(string node_name)
        {
            int i = node_name.IndexOf("_");
            return node_name.Substring(i + 1, node_name.Length - i - 1);
        }

        /// <summary>
        /// Returns true when the text before the first underscore is "sweep" followed by one
        /// character, and stores that character as m_sweep_num. Example: "sweep2_amp" has its
        /// underscore at 6, the prefix "sweep2" splits into "sweep" and "2", and m_sweep_num
        /// becomes 2. "nv_generation_params" gives prefix "nv" and returns false.
        /// </summary>
        private bool HasSweepNumber(string node_name)
        {
            // Determine if there is a word with the prefix sweep and a space index on the node name
            int sweep_index = node_name.IndexOf("_");
            // Zero is excluded as well as -1, so a key starting with an underscore is treated as
            // not a sweep.
            if (sweep_index > 0)
            {
                string sweep_number = node_name.Substring(0, sweep_index);
                // if a sweep node is found, get the sweep location and store it in member variable m_sweep_num
                if (String.Compare("sweep", sweep_number.Substring(0, sweep_index - 1)) == 0)
                {
                    // int.Parse throws if the character before the underscore is not a digit.
                    m_sweep_num = int.Parse(sweep_number[sweep_index - 1].ToString());
                    return true;
                }
                else
                { 
                    return false; 
                }
            }
            else
            {
                return false;
            }
        }

         /// <summary>
         /// Only stores the chosen path in the file box. Nothing is read until Display is pressed.
         /// </summary>
         private void btnOpen_Click(object sender, EventArgs e)
        {
            // open a file
            OpenFileDialog openFiledlg = new OpenFileDialog();
            openFiledlg.Filter = "XML Files (.xml)|*.xml|All Files (*.*)|*.*";
            openFiledlg.FilterIndex = 1;
            // Several files may be selected, but FileName returns only the first. That path is the
            // one used.
            openFiledlg.Multiselect = true;
            DialogResult result = openFiledlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                //This is to open the first selected file
                txt_bx_params_file.Text = openFiledlg.FileName;
            }
        }
    }
}
