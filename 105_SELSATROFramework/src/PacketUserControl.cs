/*
 * Shows packets grouped in a tree, lists the chosen packet's fields in an editable table with its
 * raw bytes in hex, and tells registered observers when the user asks to send or decode that
 * packet. UpdateTreeView builds the nodes from the packet list, minus any hidden types, and maps
 * each child node to its packet. Selecting a node sets selectedPacket, which the table, the edit
 * dialog and the Send and Decode buttons all read. A double-click edits one field through a
 * dialog, writes the value back into the packet and redraws the table, reverting if the redraw
 * throws. A search box finds packet nodes by name and steps through the matches, and its list
 * keeps the names of sent and decoded packets, saved to and restored from configuration.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Text;


namespace SELSATRO.Framework
{
    public partial class PacketUserControl : UserControlBase, IConfigurable
    {
        /// <summary>
        /// Height kept for the raw bytes panel under the field table; ResizeHandler places the
        /// vertical splitter this far above the bottom of its container.
        /// </summary>
        const int rawBytesTextBoxPanelHeight = 42;
        /// <summary>
        /// Passed to AutoPopDelay so a field description tooltip stays up for this many
        /// milliseconds before hiding.
        /// </summary>
        const int maxToolTipTimeMs = 32766;

        /// <summary>
        /// Shows or hides the hex bytes box under the field table and reruns ResizeHandler, so the
        /// vertical splitter opens or collapses the box's panel to match.
        /// </summary>
        public bool ShowRawBytesView
        {
            get { return textBoxPacketRawBytes.Visible; }
            set
            {
                textBoxPacketRawBytes.Visible = value;
                ResizeHandler();
            }
        }

        /// <summary>
        /// Width wanted for the packet tree side of the main splitter. Any value above zero is
        /// applied on every ResizeHandler call, while zero lets ResizeHandler adopt the splitter's
        /// current distance instead.
        /// </summary>
        public int HorizontalSplitterDistance
        {
            get { return horizontalSplitterDistance; }
            set
            {
                horizontalSplitterDistance = value;
                ResizeHandler();
            }
        }

        private List<PacketBase> packetList;
        private List<Type> typesToHideList;
        /// <summary>
        /// The packet shown in the field table and used by Send, Decode and field edits; null when
        /// no packet node is selected.
        /// </summary>
        private PacketBase selectedPacket;
        /// <summary>
        /// Set while the user drags the main splitter, so SplitterMoved can tell a drag apart from
        /// distance changes made in ResizeHandler.
        /// </summary>
        private bool userMovedSplitter;
        private int horizontalSplitterDistance;

        /// <summary>
        /// Links each child node of the tree to its packet. UpdateTreeView clears and rebuilds it
        /// and never adds group nodes, so selecting a group finds no packet.
        /// </summary>
        Dictionary<TreeNode, PacketBase> treeNodeToPacketInfoMap = new Dictionary<TreeNode, PacketBase>();
        Dictionary<ListViewItem, PacketBase> listViewItemToPacketInfoMap = new Dictionary<ListViewItem, PacketBase>();
        /// <summary>
        /// Observers of the Send and Decode buttons; each receives the selected packet when its
        /// button is clicked.
        /// </summary>
        GenericNotifier<PacketBase> sendPacketNotifier = new GenericNotifier<PacketBase>();
        GenericNotifier<PacketBase> decodePacketNotifier = new GenericNotifier<PacketBase>();

        ToolTip toolTip = new ToolTip();
        string toolTipShown = "";
        /// <summary>
        /// Row color for fields that are not settable. DisplayedFieldsAreIdentical compares row
        /// colors with these two values, so they must match what UpdateSelectedPacketView sets.
        /// </summary>
        Color fixedFieldColor = Color.LightGray;
        Color fieldOmittedFromTransportColor = Color.LightCyan;

        /// <summary>
		/// Needed for Search function.
		/// </summary>
        LinkedList<TreeNode> treeNodeForSearch = new LinkedList<TreeNode>();
        /// <summary>
        /// Needed for Search function to track current TreeNode.
        /// </summary>
        TreeNode currentTreeNode = new TreeNode();

        public PacketUserControl()
            : base("Packets")
        {
            InitializeComponent();

            // Registers the list view with the tooltip using empty text, so MouseMove only has to
            // change the text later.
            toolTip.SetToolTip(listViewCurrentPacket, "");
            toolTip.AutoPopDelay = maxToolTipTimeMs;
        }

        /// <summary>
        /// Same as the parameterless constructor, but fills the tree with the given packets once
        /// InitializeComponent has created the tree view that UpdateTreeView writes to.
        /// </summary>
        public PacketUserControl(List<PacketBase> packetList)
            : base("Packets")
        {
            InitializeComponent();

            SetPacketList(packetList);

            toolTip.SetToolTip(listViewCurrentPacket, "");
            toolTip.AutoPopDelay = maxToolTipTimeMs;
        }

        /// <summary>
        /// Saves the search box list as a count under PacketHistoryCount plus one string per item,
        /// into the inherited configuration object, and returns that object.
        /// </summary>
        public Configuration GetConfiguration()
        {
            const string countKey = "PacketHistoryCount";

            int count = comboBoxPacketSearch.Items.Count;

            configuration.SetInt(countKey, count);

            // Keys are numbered from 1 while combo items index from 0, hence i-1; three items give
            // PacketHistoryItem1 to PacketHistoryItem3.
            for (int i = 1; i <= count; ++i)
            {
                string key = String.Format("PacketHistoryItem{0}", i);
                configuration.SetString(key, comboBoxPacketSearch.Items[i-1].ToString());
            }

            return configuration;
        }

        /// <summary>
        /// Reads the saved names back into the search box, adding only names not already listed, so
        /// restoring twice does not duplicate items.
        /// </summary>
        public void SetConfiguration(Configuration configuration)
        {
            const string countKey = "PacketHistoryCount";
            // With no stored count one item is read; a missing item falls back to the box's
            // current text, which is then added like a stored name.
            int count = configuration.GetInt(countKey, 1);

            for (int i = 1; i <= count; ++i)
            {
                string key = String.Format("PacketHistoryItem{0}", i);
                string defaultHistoryItem = configuration.GetString(key, comboBoxPacketSearch.Text);

                if (!comboBoxPacketSearch.Items.Contains(defaultHistoryItem))
                {
                    comboBoxPacketSearch.Items.Add(defaultHistoryItem);
                }
            }
        }

        public void EnableDecodeClick(bool buttonEnable)
        {
            buttonDecode.Enabled = buttonEnable;
        }

        public void RegisterDecodePacketClickedObserver(IObserver<PacketBase> observer)
        {
            decodePacketNotifier.RegisterObserver(observer);
        }

        public void UnregisterDecodePacketClickedObserver(IObserver<PacketBase> observer)
        {
            decodePacketNotifier.UnregisterObserver(observer);
        }

        /// <summary>
        /// Notifies decode observers first, then records the packet's name in the search list
        /// unless it is blank or already listed. A null packet, meaning nothing is selected, does
        /// neither.
        /// </summary>
        private void NotifyDecodePacketClickedObservers(PacketBase packet)
        {
            if (packet == null)
            {
                return;
            }
            decodePacketNotifier.NotifyObservers(packet);

            string packetName = packet.Info.Name;

            if (!String.IsNullOrWhiteSpace(packetName))
            {
                if (!comboBoxPacketSearch.Items.Contains(packetName))
                {
                    comboBoxPacketSearch.Items.Add(packetName);
                }
            }
        }

        public void RegisterSendPacketClickedObserver(IObserver<PacketBase> observer)
        {
            sendPacketNotifier.RegisterObserver(observer);
        }

        public void UnregisterSendPacketClickedObserver(IObserver<PacketBase> observer)
        {
            sendPacketNotifier.UnregisterObserver(observer);
        }

        /// <summary>
        /// Same pattern as the decode path but for send observers; both paths add to the one shared
        /// search list.
        /// </summary>
        private void NotifySendPacketClickedObservers(PacketBase packet)
        {
            if (packet == null)
            {
                return;
            }

            sendPacketNotifier.NotifyObservers(packet);

            string packetName = packet.Info.Name;

            if (!String.IsNullOrWhiteSpace(packetName))
            {
                if (!comboBoxPacketSearch.Items.Contains(packetName))
                {
                    comboBoxPacketSearch.Items.Add(packetName);
                }
            }
        }

        /// <summary>
        /// Columns are created here rather than in InitializeComponent, so ResizeHandler skips
        /// column sizing until Load has run; the final call sizes them once they exist.
        /// </summary>
        private void PacketUserControl_Load(object sender, EventArgs e)
        {
            treeViewPacketList.AfterSelect += new TreeViewEventHandler(treeViewPacketList_AfterSelect);

            listViewCurrentPacket.DoubleClick += new EventHandler(listViewCurrentPacket_DoubleClick);

            // Column order matters: rows are filled in this order, and the description is read
            // back from subitem index 2.
            listViewCurrentPacket.Columns.Add("Parameter Name");
            listViewCurrentPacket.Columns.Add("Value (Hex)");
            listViewCurrentPacket.Columns.Add("Description");

            ResizeHandler();
        }

		/// <summary>
		/// Update the list of packets the class will display.
		/// </summary>
		public void SetPacketList(List<PacketBase> packetList)
        {
            // The list is kept by reference; later changes to it appear in the tree only after
            // another SetPacketList or SetPacketTypesToHide call.
            this.packetList = packetList;
			
            UpdateTreeView();
        }

        /// <summary>
        /// Hides packets whose runtime type has the same full name as a type in the list, then
        /// rebuilds the tree; null hides nothing.
        /// </summary>
        public void SetPacketTypesToHide(List<Type> typeList)
        {
            typesToHideList = typeList;

            UpdateTreeView();
        }

        /// <summary>
        /// Rebuilds the tree with one root node per DisplayGroup, keyed and labelled by the group
        /// name and created when the first packet of that group appears, and one child per packet
        /// in list order. All old nodes are replaced, so any selection is lost.
        /// </summary>
        private void UpdateTreeView()
        {
            treeViewPacketList.Nodes.Clear();
            treeNodeToPacketInfoMap.Clear();

            if (packetList == null) { return; }

            foreach (PacketBase packet in packetList)
            {
                if (typesToHideList != null)
                {
                    bool skipThisPacket = false;

                    foreach (Type type in typesToHideList)
                    {
                        // Matching is by exact full name, so a derived type is not hidden when
                        // only its base type is listed.
                        if (type.FullName == packet.GetType().FullName)
                        {
                            skipThisPacket = true;
                        }
                    }

                    if (skipThisPacket)
                    {
                        continue;
                    }
                }

                // Roots are keyed by group name, so packets sharing a DisplayGroup end up under
                // one root even when they are not adjacent in the list.
                if (!treeViewPacketList.Nodes.ContainsKey(packet.Info.DisplayGroup))
                {
                    treeViewPacketList.Nodes.Add(packet.Info.DisplayGroup, packet.Info.DisplayGroup);
                }

                TreeNode childTreeNode = new TreeNode(packet.Info.Name);

                treeViewPacketList.Nodes[packet.Info.DisplayGroup].Nodes.Add(childTreeNode);

                treeNodeToPacketInfoMap.Add(childTreeNode, packet);
            }
        }

        /// <summary>
        /// A selected group node has no entry in the map, so the lookup throws and the catch clears
        /// the selection; UpdateSelectedPacketView then empties the table and hex box.
        /// </summary>
        private void treeViewPacketList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                selectedPacket = treeNodeToPacketInfoMap[treeViewPacketList.SelectedNode];

                labelCurrentPacket.Text = "Current Packet: " + selectedPacket.Info.Name;
            }
            catch (Exception)
            {
                selectedPacket = null;
                labelCurrentPacket.Text = "Current Packet: (none)";
            }

            UpdateSelectedPacketView(false);
        }

        /// <summary>
        /// Refreshes the packet's field info, then redraws the table and hex bytes. After an edit
        /// that leaves the field layout unchanged, only the value column is rewritten, keeping the
        /// selected row and scroll position; otherwise all rows are rebuilt and the previously
        /// selected row index is reselected if it still exists.
        /// </summary>
        private void UpdateSelectedPacketView(bool editedField)
        {
            if (selectedPacket != null)
            {
                selectedPacket.Info.UpdateFieldInfoFromPacket();
            }

            // Remember which field was selected so we can try to restore it later
            int selectedRow = -1;

            if ((listViewCurrentPacket.SelectedIndices != null) && (listViewCurrentPacket.SelectedIndices.Count > 0))
            {
                selectedRow = listViewCurrentPacket.SelectedIndices[0];
            }

            // Both conditions must hold; selecting a packet passes false, so a new selection
            // always rebuilds every row.
            if (DisplayedFieldsAreIdentical() && (editedField != false))
            {
                // If we just edited a field and all of the displayed fields are identical, 
                // then we don't need to refresh the display, just update the value subitems.

                if (selectedRow != -1)
                {
                    // Row index equals field index because rows are built in FieldInfoList order
                    // and the layout check confirmed equal counts.
                    PacketFieldInfo fieldInfo = selectedPacket.Info.FieldInfoList[selectedRow];

                    ListViewItem item = listViewCurrentPacket.Items[selectedRow];

                    item.SubItems[2].Tag = fieldInfo.Description;
                    item.Tag = fieldInfo;

                    // Every value cell is rewritten, not only the edited one, so any other field
                    // whose value differs after the edit is shown as well.
                    for (int i = 0; i < selectedPacket.Info.FieldInfoList.Count; ++i)
                    {
                        listViewCurrentPacket.Items[i].SubItems[1].Text = selectedPacket.Info.FieldInfoList[i].Value;
                    }
                }
            }
            else
            {
                listViewCurrentPacket.Items.Clear();
                textBoxPacketRawBytes.Clear();

                // Only this branch can meet a null packet, as DisplayedFieldsAreIdentical returns
                // false for null; the hex line at the end is therefore reached only with a packet.
                if (selectedPacket == null)
                {
                    return;
                }

                foreach (PacketFieldInfo fieldInfo in selectedPacket.Info.FieldInfoList)
                {
                    ListViewItem item = new ListViewItem(fieldInfo.ParameterName);

                    item.SubItems.Add(fieldInfo.Value);
                    // The cell shows a one-line form of the description, while the Tag keeps the
                    // full text for the MouseMove tooltip.
                    ListViewItem.ListViewSubItem description = item.SubItems.Add(FormatFieldDescription(fieldInfo.Description));
                    description.Tag = fieldInfo.Description;

                    // Not settable takes precedence: a fixed field that is also omitted from
                    // transport is shown gray only; other rows keep the default color.
                    if (fieldInfo.Settable == false)
                    {
                        item.BackColor = fixedFieldColor;
                    }
                    else
                    {
                        if (fieldInfo.OmittedFromTransport == true)
                        {
                            item.BackColor = fieldOmittedFromTransportColor;
                        }
                    }

                    item.Tag = fieldInfo;

                    listViewCurrentPacket.Items.Add(item);
                }


                // Restores the old selection only if that row index still exists; with row 5
                // selected before and four rows now, nothing is selected.
                for (int i = 0; i < listViewCurrentPacket.Items.Count; ++i)
                {
                    if (i == selectedRow)
                    {
                        listViewCurrentPacket.Items[selectedRow].Selected = true;
                        listViewCurrentPacket.Items[selectedRow].EnsureVisible();
                        break;
                    }
                }
            }

            textBoxPacketRawBytes.Text = Conversions.ByteArrayToSpacedHexString(selectedPacket.ToByteArray());
        }

        /// <summary>
        /// True when the table rows match the packet's fields one to one by name, formatted
        /// description and color; values are not compared, since the edit path rewrites them.
        /// </summary>
        private bool DisplayedFieldsAreIdentical()
        {
            if (selectedPacket == null) { return false; }

            if (selectedPacket.Info.FieldInfoList.Count != listViewCurrentPacket.Items.Count)
            {
                return false;
            }

            for (int i = 0; i < listViewCurrentPacket.Items.Count; ++i)
            {
                ListViewItem item = listViewCurrentPacket.Items[i];
                PacketFieldInfo fieldInfo = selectedPacket.Info.FieldInfoList[i];

                if (item.Text != fieldInfo.ParameterName)
                {
                    return false;
                }

                if (item.SubItems[2].Text != FormatFieldDescription(fieldInfo.Description))
                {
                    return false;
                }

                if (fieldInfo.Settable == false)
                {
                    if (item.BackColor != fixedFieldColor)
                    {
                        return false;
                    }
                }
                else
                {
                    // Settable fields that are sent normally have no color check, because their
                    // rows keep the default color.
                    if (fieldInfo.OmittedFromTransport == true)
                    {
                        if (item.BackColor != fieldOmittedFromTransportColor)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Joins the non-blank trimmed lines of a description with " / " so it fits one cell:
        /// "Mode\r\n\r\n  0 = off  \n1 = on" becomes "Mode / 0 = off / 1 = on". A description with
        /// no visible text gives an empty result.
        /// </summary>
        private string FormatFieldDescription(string description)
        {
            // Removing \r first makes \r\n and \n line endings split the same way.
            string[] descriptionLines = description.Replace("\r", "").Split('\n');

            StringBuilder result = new StringBuilder();
            bool isFirst = true;

            foreach (string line in descriptionLines)
            {
                string lineTrimmed = line.Trim();
                
                if (lineTrimmed == "")
                {
                    continue;
                }

                if (isFirst == true)
                {
                    isFirst = false;
                }
                else
                {
                    result.Append(" / ");
                }

                result.Append(lineTrimmed);
            }

            return result.ToString();
        }

        /// <summary>
        /// Edits the single selected field: builds a prompt from its description, range and
        /// transport notes, shows the value dialog, writes the new hex value into the packet and
        /// redraws. If the redraw throws, the old value is written back and the table redrawn, and
        /// any warnings the packet then reports go to the log observers.
        /// </summary>
        private void listViewCurrentPacket_DoubleClick(object sender, EventArgs e)
        {
            if (listViewCurrentPacket.SelectedIndices.Count != 1) { return; }

            PacketFieldInfo fieldInfo = (PacketFieldInfo)listViewCurrentPacket.SelectedItems[0].Tag;
            if (fieldInfo.Settable == false)
            {
                MessageBoxes.ShowErrorBox("Field is not settable");
                return;
            }

		    string oldValue = fieldInfo.Value;
		    PacketFieldValueForm pfvf = new PacketFieldValueForm();
		    pfvf.Title = "Enter New Value";
		    pfvf.Description = "Enter new value for " + fieldInfo.ParameterName;
		    if (fieldInfo.Description.Trim() != "")
			    pfvf.Description += "\r\n\r\nDescription:\r\n" + fieldInfo.Description.Trim();
		    pfvf.Description = pfvf.Description.Trim();
		    if (fieldInfo.MinValueHex != "" || fieldInfo.MaxValueHex != "")
			    pfvf.Description += "\r\n";
		    if (fieldInfo.MinValueHex != "")
			    pfvf.Description += "\r\nMinimum value: 0x" + fieldInfo.MinValueHex;
		    if (fieldInfo.MaxValueHex != "")
			    pfvf.Description += "\r\nMaximum value: 0x" + fieldInfo.MaxValueHex;
		    if (fieldInfo.OmittedFromTransport)
			    pfvf.Description += "\r\n\r\nThis field is for your packet building convenience only.  The bytes from this field will not be sent to the device.";
		    else if (fieldInfo.Length > 8)
			    if (fieldInfo.LittleEndianTransport)
				    pfvf.Description += "\r\n\r\nThis field is little endian.  The bytes for this field will be sent to the device in the reverse order that you enter them.";
			    else
				    pfvf.Description += "\r\n\r\nThis field is big endian.  The bytes for this field will be sent to the device in the same order that you enter them.";
		    pfvf.HexValueString = oldValue;
		    // Rounds the length up to whole bytes, treating Length as a bit count: 12 gives 12 / 8
		    // + 1 = 2, while 16 gives exactly 2.
		    pfvf.HexValueLengthInBytes = ((fieldInfo.Length % 8) == 0) ? (fieldInfo.Length / 8) : ((fieldInfo.Length / 8) + 1);
		    pfvf.DefaultDataEntryMode = fieldInfo.DataEntryMode;
		    // In custom entry mode the dialog converts between its shown text and hex through the
		    // packet's own conversions, reached via the two shims below.
		    if (fieldInfo.DataEntryMode == DataEntryMode.Custom)
		    {
			    pfvf.ConvertDisplayedTextToHexString = new PacketFieldValueForm.CustomStringConversionDelegate(ConvertFieldDisplayedTextToHexStringShim);
			    pfvf.ConvertHexStringToDisplayedText = new PacketFieldValueForm.CustomStringConversionDelegate(ConvertFieldHexStringToDisplayedTextShim);
		    }
            try
            {
                // Cancelling the dialog leaves the packet untouched.
                if (pfvf.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBoxes.ShowErrorBox(ex.Message);
                return;
            }
		    string newValue = pfvf.HexValueString;

		    // The selected row index doubles as the field index, since rows follow FieldInfoList
		    // order.
		    int displayedFieldIndex = listViewCurrentPacket.SelectedIndices[0];
            try
            {
                selectedPacket.Info.UpdatePacketFromFieldInfo(displayedFieldIndex, newValue);
            }
            catch (Exception ex)
            {
                MessageBoxes.ShowErrorBox(ex.Message);
                return;
            }

            try
            {
                // Passing true lets the redraw keep the existing rows when the edit did not change
                // the field layout.
                UpdateSelectedPacketView(true);
            }
            catch (Exception)
            {
                MessageBoxes.ShowErrorBox("The entered value caused an exception to be thrown when updating the packet.  Reverting to the previous value." + "\r\n\r\n" + "This typically happens when the value causes additional fields to be added that make the packet an invalid size.");

                try
                {
                    // If this revert also throws, the method returns without redrawing and without
                    // logging warnings.
                    selectedPacket.Info.UpdatePacketFromFieldInfo(displayedFieldIndex, oldValue);
                }
                catch (Exception ex)
                {
                    MessageBoxes.ShowErrorBox(ex.Message);
                    return;
                }
                UpdateSelectedPacketView(true);
			
            }

            // Runs whether the new value was kept or reverted.
            foreach (string warning in selectedPacket.GetWarnings())
            {
                NotifyLogMessageObservers(new LogMessage(LogMessageType.Warning, warning));
            }
        }

        private void buttonSendPacket_Click(object sender, EventArgs e)
        {
            // The selection may be null; the notify method then does nothing.
            NotifySendPacketClickedObservers(selectedPacket);
        }

        private void buttonDecode_Click(object sender, EventArgs e)
        {
            NotifyDecodePacketClickedObservers(selectedPacket);
        }

        private void PacketUserControl_Resize(object sender, EventArgs e)
        {
            ResizeHandler();
        }

        /// <summary>
        /// Lays out the raw bytes panel first, then the main splitter, then the three column
        /// widths.
        /// </summary>
        private void ResizeHandler()
        {
            if (textBoxPacketRawBytes.Visible == true)
            {
                splitContainerVertical.Panel2MinSize = 25;
                // Leaves rawBytesTextBoxPanelHeight pixels for the bytes panel; a container 236
                // pixels tall puts the splitter at 194.
                splitContainerVertical.SplitterDistance = splitContainerVertical.Height - rawBytesTextBoxPanelHeight;
                splitContainerVertical.IsSplitterFixed = false;
            }
            else
            {
                splitContainerVertical.Panel2MinSize = 0;
                // Moving the splitter to the full height collapses the bytes panel, and fixing it
                // stops the user dragging the panel back open.
                splitContainerVertical.SplitterDistance = splitContainerVertical.Height;
                splitContainerVertical.IsSplitterFixed = true;
            }

            if (horizontalSplitterDistance > 0)
            {
                splitContainerHorizontal.SplitterDistance = horizontalSplitterDistance;
            }
            else
            {
                horizontalSplitterDistance = splitContainerHorizontal.SplitterDistance;
            }

            int treeViewPacketListWidth = splitContainerHorizontal.SplitterDistance;

            if (listViewCurrentPacket.Columns.Count > 0)
            {
                // Columns get 35%, 15% and 50% of the list width, minus the scroll bar width plus
                // 4 shared between them, the last column absorbing the remainder. With width 253
                // and a 17-pixel scroll bar: total 21, share 7, widths 88-7=81, 37-7=30 and
                // 126-7=119.
                int totalWidthForResizing = SystemInformation.VerticalScrollBarWidth + 4;
                int columnSeperatorWidth = totalWidthForResizing / listViewCurrentPacket.Columns.Count;

                listViewCurrentPacket.Columns[0].Width = ((listViewCurrentPacket.Width * 35) / 100) - columnSeperatorWidth;
                totalWidthForResizing -= columnSeperatorWidth;

                listViewCurrentPacket.Columns[1].Width = ((listViewCurrentPacket.Width * 15) / 100) - columnSeperatorWidth;
                totalWidthForResizing -= columnSeperatorWidth;

                listViewCurrentPacket.Columns[2].Width = ((listViewCurrentPacket.Width * 50) / 100) - totalWidthForResizing;
            }
        }

        /// <summary>
        /// Shows the full description of the cell under the pointer as a tooltip; only description
        /// cells carry a string Tag, so other cells and empty space clear it.
        /// </summary>
        private void listViewCurrentPacket_MouseMove(object sender, MouseEventArgs e)
        {
            bool hasDescription = true;
            ListViewItem itemAt = listViewCurrentPacket.GetItemAt(e.X, e.Y);
            ListViewHitTestInfo hit = listViewCurrentPacket.HitTest(e.X, e.Y);
            if (itemAt == null)
            {
                hasDescription = false;
            }
            else if (hit.SubItem == null)
            {
                hasDescription = false;
            }
            else if (hit.SubItem.Tag == null)
            {
                hasDescription = false;
            }

            if (hasDescription)
            {
                // Repeated moves over one cell do not call SetToolTip again; the text is only set
                // when it changes.
                if (toolTipShown != (string)hit.SubItem.Tag)
                {
                    toolTip.SetToolTip(listViewCurrentPacket, (string)hit.SubItem.Tag);
                    toolTipShown = (string)hit.SubItem.Tag;
                }
            }
            else
            {
                toolTip.SetToolTip(listViewCurrentPacket, "");
                toolTipShown = "";
            }
        }

        private void PacketUserControl_VisibleChanged(object sender, EventArgs e)
        {
            // Reapplies the layout each time the control becomes visible.
            if (this.Visible == true)
            {
                ResizeHandler();
            }
        }

        private void splitContainerHorizontal_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            userMovedSplitter = true;
        }

        /// <summary>
        /// Only drags update the stored distance; ResizeHandler changes the distance without
        /// raising SplitterMoving, so the flag stays false for its moves.
        /// </summary>
        private void splitContainerHorizontal_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (userMovedSplitter == true)
            {
                horizontalSplitterDistance = splitContainerHorizontal.SplitterDistance;
                userMovedSplitter = false;
            }
        }

        /// <summary>
        /// Shim between PacketFieldValueForm and PacketInfo.
        /// </summary>
        /// <param name="displayedText"></param>
        /// <returns></returns>
        private string ConvertFieldDisplayedTextToHexStringShim(string displayedText)
        {
            // Reads the field from the selected row; the dialog calls this while it is open, with
            // the double-clicked row still selected.
            PacketFieldInfo fieldInfo = (PacketFieldInfo)listViewCurrentPacket.SelectedItems[0].Tag;
            return selectedPacket.Info.ConvertFieldDisplayedTextToHexString(fieldInfo.ParameterName, displayedText);
        }

        /// <summary>
        /// Shim between PacketFieldValueForm and PacketInfo.
        /// </summary>
        /// <param name="hexString"></param>
        /// <returns></returns>
        private string ConvertFieldHexStringToDisplayedTextShim(string hexString)
        {
            PacketFieldInfo fieldInfo = (PacketFieldInfo)listViewCurrentPacket.SelectedItems[0].Tag;
            return selectedPacket.Info.ConvertFieldHexStringToDisplayedText(fieldInfo.ParameterName, hexString);
        }

        //Begin Search Code
        private void buttonPacketSearch_Click(object sender, EventArgs e)
        {
            SearchPacket(comboBoxPacketSearch.Text);
        }

        /// <summary>
        /// Collects packet nodes, the second tree level only, whose text contains the name,
        /// ignoring case, in tree order, then selects the first match, which AfterSelect shows. An
        /// empty name just clears the matches; no match leaves the selection unchanged.
        /// </summary>
        private void SearchPacket(string packetName)
        {
            treeNodeForSearch.Clear();

            if (packetName != "")
            {
                foreach (TreeNode groupTreeNode in treeViewPacketList.Nodes)
                {
                    if (groupTreeNode.Nodes.Count > 0)
                    {
                        foreach (TreeNode packetTreeNode in groupTreeNode.Nodes)
                        {
                            if (packetTreeNode.Text.ToLower().Contains(packetName.ToLower()))
                            {
                                treeNodeForSearch.AddLast(packetTreeNode);
                            }
                        }
                    }
                }
                if (treeNodeForSearch.Count > 0)
                {
                    currentTreeNode = treeNodeForSearch.First.Value;
                    treeViewPacketList.SelectedNode = currentTreeNode;
                    treeViewPacketList.Focus();
                }
            }
        }

        private void buttonPreviousPacket_Click(object sender, EventArgs e)
        {
            if (currentTreeNode != null && treeNodeForSearch.Count > 0)
            {
                // Finds the current match in the list and steps back; at the first match it
                // reselects the same node. The list stays empty until a search finds something, so
                // the guard blocks stepping before then.
                LinkedListNode<TreeNode> tempTreeNode = treeNodeForSearch.Find(currentTreeNode);
                tempTreeNode = tempTreeNode.Previous;

                if (tempTreeNode != null)
                {
                    currentTreeNode = tempTreeNode.Value;
                    treeViewPacketList.SelectedNode = currentTreeNode;
                    treeViewPacketList.Focus();
                }
                else
                {
                    treeViewPacketList.SelectedNode = currentTreeNode;
                    treeViewPacketList.Focus();
                }
            }
        }

        private void buttonNextPacket_Click(object sender, EventArgs e)
        {
            if (currentTreeNode != null && treeNodeForSearch.Count > 0)
            {
                // Steps to the next match the same way; at the last match the same node stays
                // selected.
                LinkedListNode<TreeNode> tempTreeNode = treeNodeForSearch.Find(currentTreeNode);
                tempTreeNode = tempTreeNode.Next;

                if (tempTreeNode != null)
                {
                    currentTreeNode = tempTreeNode.Value;
                    treeViewPacketList.SelectedNode = currentTreeNode;
                    treeViewPacketList.Focus();
                }
                else
                {
                    treeViewPacketList.SelectedNode = currentTreeNode;
                    treeViewPacketList.Focus();
                }
            }
        }
        //End Search Code

        private void buttonClearHistory_Click(object sender, EventArgs e)
        {
            // Clears only the box's list; saved configuration follows on the next GetConfiguration
            // call.
            comboBoxPacketSearch.SelectedItem = null;
            comboBoxPacketSearch.Items.Clear();
        }

        private void comboBoxPacketSearch_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Raised when the user picks an item from the list, so SelectedItem holds that pick.
            SearchPacket(comboBoxPacketSearch.SelectedItem.ToString());
        }

        private void comboBoxPacketSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the box runs the same search as the Search button.
            if (e.KeyCode == Keys.Return)
            {
                buttonPacketSearch_Click(this, new EventArgs());
            }
        }
    }
}
