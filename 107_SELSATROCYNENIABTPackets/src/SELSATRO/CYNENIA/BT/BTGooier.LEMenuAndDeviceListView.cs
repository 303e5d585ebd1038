using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace SELSATRO.CYNENIA.BT
{
    /// <summary>
    /// Class refers to gui functions
    /// </summary>
    public partial class BTGooier : Framework.GooierBase, Framework.IObserver<Framework.ConnectionStateChangeInfo>, Framework.IConfigurable
    {
        #region Event Handlers
        /// <summary>
        /// Creates a dialog window that asks the user to select a max and min Hold Mode Timeout.
        /// Will not check values, just pass whatever the user inputs.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void holdModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Every handler in this region reads SelectedItems[0], so it needs a selected row;
            // with none selected the indexer throws ArgumentOutOfRangeException. MultiSelect is
            // off, so at most one row is selected, and its Text holds the BD address.
            ListViewItem listViewItemSelected = btDeviceListView.SelectedItems[0];
            string bdAddress = listViewItemSelected.Text;

            int connectionHandler = this.BTLERemoteDeviceInfoList.GetBTRemoteDeviceConnectionHandlerByBDAddress(bdAddress);

            // A new dialog is built on each click, seeded with the last accepted intervals so the
            // user's previous values show again.
            holdParameters = new HoldParameters();
            holdParameters.MaxInterval = HoldMaxInterval;
            holdParameters.MinInterval = HoldMinInterval;
            holdParameters.ShowDialog();
            // The stored intervals change only on OK. A cancelled dialog leaves them, and the
            // link, as they were.
            if (holdParameters.DialogResult == DialogResult.OK)
            {
                HoldMaxInterval = holdParameters.MaxInterval;
                HoldMinInterval = holdParameters.MinInterval;
                // The intervals are saved even when the device has no connection, so they are
                // ready for the next hold request.
                if (connectionHandler != 0)
                {
                    this.HoldModeHandler(connectionHandler);
                }
            }
        }

        /// <summary>
        /// This will open a dialog to Edit a selected BT Device.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editSelectedDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem listViewItemSelected = btDeviceListView.SelectedItems[0];
            string bdAddress = listViewItemSelected.Text;

            BTLERemoteDeviceInfo.BTRemoteDeviceInfo deviceInfo;
            if (this.BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceInfoByBDAddress(bdAddress, out deviceInfo))
            {

                    this.EditSelectedDeviceHandler(deviceInfo);
              
            }
        }

        /// <summary>
        /// This will remove a selected BT Device from the BT Remote Device List and GUI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void removeSelectedDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem listViewItemSelected = btDeviceListView.SelectedItems[0];
            string bdAddress = listViewItemSelected.Text;

            // The device is dropped from the data structure first and then from the view, so the
            // two stay in step.
            this.BTLERemoteDeviceInfoList.RemoveBTRemoteDeviceByBDAddress(bdAddress);
            this.RemoveItemFromListView(listViewItemSelected);
            // The LE header row sits just after the last BT device row, so removing a row above it
            // moves it up by one.
            this.LocalLEDeviceIndex--;
        }

        /// <summary>
        /// This will perform a LE Connection procedure when selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void leConnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem listViewItemSelected = btDeviceListView.SelectedItems[0];
            string bdAddress = listViewItemSelected.Text;
            UInt32 RemoteAddressType = 0;

            // The stored address type is passed along with the address so the LE connection uses
            // the type the device was found with.
            RemoteAddressType = this.BTLERemoteDeviceInfoList.GetLERemoteDeviceAddressTypeByBDAddress(bdAddress);

            this.LEConnectionHandler(bdAddress, RemoteAddressType);
        }

        /// <summary>
        /// This will Disconnect from a LE device when selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void leDisconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem listViewItemSelected = btDeviceListView.SelectedItems[0];
            string bdAddress = listViewItemSelected.Text;
            int connectionHandler = this.BTLERemoteDeviceInfoList.GetLERemoteDeviceConnectionHandlerByBDAddress(bdAddress);

            // defaultConnectionHandle marks a device with no live link, so no request is sent for
            // it.
            if (connectionHandler != this.BTLERemoteDeviceInfoList.defaultConnectionHandle)
            {
                this.BTDisconnectionHandler(connectionHandler);
            }
        }

        /// <summary>
        /// This will perform the LE Read Remote Version procedure when selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void readRemoteVersionInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem listViewItemSelected = btDeviceListView.SelectedItems[0];
            string bdAddress = listViewItemSelected.Text;
            int connectionHandler = this.BTLERemoteDeviceInfoList.GetLERemoteDeviceConnectionHandlerByBDAddress(bdAddress);

            if (connectionHandler != this.BTLERemoteDeviceInfoList.defaultConnectionHandle)
            {
                this.LEReadRemoteVersionHandler(connectionHandler);
            }
        }

        /// <summary>
        /// This will perform the Logical Transport Read Channel Map when selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void readChannelMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem listViewItemSelected = btDeviceListView.SelectedItems[0];
            string bdAddress = listViewItemSelected.Text;
            int connectionHandler = this.BTLERemoteDeviceInfoList.GetLERemoteDeviceConnectionHandlerByBDAddress(bdAddress);

            if (connectionHandler != this.BTLERemoteDeviceInfoList.defaultConnectionHandle)
            {
                this.LEReadChannelMapHandler(connectionHandler);
            }
        }

        /// <summary>
        /// This will perform the LE Read Remote Feature procedure when selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void readRemoteFeatureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem listViewItemSelected = btDeviceListView.SelectedItems[0];
            string bdAddress = listViewItemSelected.Text;
            int connectionHandler = this.BTLERemoteDeviceInfoList.GetLERemoteDeviceConnectionHandlerByBDAddress(bdAddress);

            if (connectionHandler != this.BTLERemoteDeviceInfoList.defaultConnectionHandle)
            {
                this.LEReadRemoteFeatureHandler(connectionHandler);
            }
        }

        /// <summary>
        /// Will open a dialog that allows the user to Edit a LE device selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editSelectedLEDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem listViewItemSelected = btDeviceListView.SelectedItems[0];
            string bdAddress = listViewItemSelected.Text;

            BTLERemoteDeviceInfo.LERemoteDeviceInfo deviceInfo;
            if (this.BTLERemoteDeviceInfoList.CheckAndGetLERemoteDeviceInfoByBDAddress(bdAddress, out deviceInfo))
            {

                this.LEEditSelectedDeviceHandler(deviceInfo);

            }
        }

        /// <summary>
        /// Will perform a LE Start Encryption procedure when selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void startEncryptionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem listViewItemSelected = btDeviceListView.SelectedItems[0];
            string bdAddress = listViewItemSelected.Text;
            int connectionHandler = this.BTLERemoteDeviceInfoList.GetLERemoteDeviceConnectionHandlerByBDAddress(bdAddress);

            if (connectionHandler != this.BTLERemoteDeviceInfoList.defaultConnectionHandle)
            {
                this.LEStartEncryptionHandler(connectionHandler);
            }
        }

        /// <summary>
        /// Will perform a LE Connection Update procedure when selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updateConnectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem listViewItemSelected = btDeviceListView.SelectedItems[0];
            string bdAddress = listViewItemSelected.Text;
            int connectionHandler = this.BTLERemoteDeviceInfoList.GetLERemoteDeviceConnectionHandlerByBDAddress(bdAddress);

            if (connectionHandler != this.BTLERemoteDeviceInfoList.defaultConnectionHandle)
            {
                this.LEUpdateConnectionHandler(connectionHandler);
            }
        }

        /// <summary>
        /// This will remove a LE Device on screen and form LE Device List
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void removeSelectedLEDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem listViewItemSelected = btDeviceListView.SelectedItems[0];
            string bdAddress = listViewItemSelected.Text;

            // LE rows sit below the LE header, so removing one does not move LocalLEDeviceIndex.
            this.BTLERemoteDeviceInfoList.RemoveLERemoteDeviceByBDAddress(bdAddress);
            this.RemoveItemFromListView(listViewItemSelected);
        }
        #endregion


        /// <summary>
        /// Sets up the Device List View Box to handle bluetooth and le devices
        /// </summary>
        /// <param name="listView"></param>
        public override void SetDeviceListView(System.Windows.Forms.ListView listView)
        {
            // The view is split into sections by two header rows. Row LocalBTDeviceIndex is the BT
            // header, BT devices and their SCO/eSCO child rows follow, then row LocalLEDeviceIndex
            // is the LE header, and LE devices run to the end. The update methods below rely on
            // this layout.
            btDeviceListView = listView;

            //Setup column header
            btDeviceListView.Columns.Add("BD Address", 130);
            btDeviceListView.Columns.Add("RSSI", 40);
            btDeviceListView.Columns.Add("M/S");
            btDeviceListView.Columns.Add("EIR");

            //Add Local BT Device List Item
            ListViewItem localBTDeviceListItem = new ListViewItem("Local Bluetooth Devices");
            localBTDeviceListItem.ForeColor = Color.Blue;
            localBTDeviceListItem.Font = new Font(listView.Font, FontStyle.Bold);
            // StateImageIndex 2 and 3 pick the BTLocal and LELocal icons in pinnedStateImageList,
            // which mark these rows as headers and not devices.
            localBTDeviceListItem.StateImageIndex = 2;
            btDeviceListView.Items.Add(localBTDeviceListItem);

            //Add Local LE Device List Item
            ListViewItem localLEDeviceListItem = new ListViewItem("Local LE Devices");
            localLEDeviceListItem.ForeColor = Color.Blue;
            localLEDeviceListItem.Font = new Font(listView.Font, FontStyle.Bold);
            localLEDeviceListItem.StateImageIndex = 3;
            btDeviceListView.Items.Add(localLEDeviceListItem);

            //Setup the device 
            btDeviceListView.FullRowSelect = true;
            btDeviceListView.HideSelection = true;
            btDeviceListView.MultiSelect = false;

            //Allow the user to sort by clicking on the headers
            btDeviceListView.ColumnClick += new ColumnClickEventHandler(btDeviceListView_ColumnClick);

            #region Images

            //Add Connection State images
            connectionStateImageList.Images.Add(Properties.Resources.Remote);
            connectionStateImageList.Images.Add(Properties.Resources.Connect);
            connectionStateImageList.Images.Add(Properties.Resources.BTLocal);
            connectionStateImageList.Images.Add(Properties.Resources.LELocal);

            //Add Connection Mode Image
            connectionStateImageList.Images.Add(Properties.Resources.Sniff);
            connectionStateImageList.Images.Add(Properties.Resources.Hold);
            connectionStateImageList.Images.Add(Properties.Resources.Park);
            connectionStateImageList.Images.Add(Properties.Resources.SCO);
            connectionStateImageList.Images.Add(Properties.Resources.ESCO);

            //Set the image lists to the List View
            btDeviceListView.SmallImageList = connectionStateImageList;

            //Add pinned lock Images
            pinnedStateImageList.Images.Add(Properties.Resources.Unpin);
            pinnedStateImageList.Images.Add(Properties.Resources.Pin);
            pinnedStateImageList.Images.Add(Properties.Resources.BTLocal);
            pinnedStateImageList.Images.Add(Properties.Resources.LELocal);

            //Set the image lists to the List View
            btDeviceListView.StateImageList = pinnedStateImageList;
            #endregion

            //Add Event Hander for mouse clicking
            listView.MouseUp += new MouseEventHandler(listView_MouseUp);
        }

        /// <summary>
        /// This will update the bluetooth device list view with new devices and update existing devices
        /// 
        /// Need to update the connection status
        /// </summary>
        /// <param name="listViewItem">List View Item to be Updated</param>
        public void UpdateBTDeviceListView(ListViewItem listViewItem)
        {
            // Updates can arrive before SetDeviceListView has attached a view, so they are ignored
            // until then.
            if (this.btDeviceListView == null)
            {
                return;
            }
            ListViewItem tempListViewItem = null;
            
                // A non-null item updates or adds one BT device. A null item clears the BT and LE
                // sections, keeping only the pinned devices.
                if (listViewItem != null)
                {
                    // Only the BT section, between the two header rows, is searched.
                    for (int index = LocalBTDeviceIndex + 1; index < LocalLEDeviceIndex; index++)
                    {
                        tempListViewItem = btDeviceListView.Items[index];
                        if (tempListViewItem.Text == listViewItem.Text)
                        {
                            //Clear the sub items
                            tempListViewItem.SubItems.Clear();

                            //Set an image for the list item if provided
                            tempListViewItem.ImageIndex = listViewItem.ImageIndex;

                            //Set the bd address to the first column
                            tempListViewItem.Text = listViewItem.Text;

                            //RSSI is always at second sub item.
                            tempListViewItem.SubItems.Add(listViewItem.SubItems[1]);

                            //EIR, Class Type, or LAP is the third subitem
                            if (listViewItem.SubItems.Count > 2)
                            {
                                tempListViewItem.SubItems.Add(listViewItem.SubItems[2]);
                            }

                            //Save Ram, don't check other devices
                            return;
                        }
                    }
                    // New devices start unpinned. Inserting into the BT section shifts the LE
                    // header down.
                    listViewItem.StateImageIndex = 0;
                    InsertItemToListView(listViewItem);
                }
                else
                {
                    //Keep pinned devices as disconnected, remove the others
                    int endPoint = LocalBTDeviceIndex + 1;
                    while (endPoint < LocalLEDeviceIndex && btDeviceListView.Items[endPoint].StateImageIndex == 1)
                    {
                        this.BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceConnectionStatus(btDeviceListView.Items[endPoint].Text, false);
                        btDeviceListView.Items[endPoint].ImageIndex = 0;
                        endPoint++;
                    }
                    //Shrink list to get rid of extra space
                    for (int index = endPoint; index < LocalLEDeviceIndex; index++)
                    {
                        this.RemoveItemAtIndexFromListView(endPoint);
                    }
                    // After the shrink, the LE header is the row right after the kept BT rows.
                    this.LocalLEDeviceIndex = endPoint;
                    // Count is read after the BT rows were removed, so it matches the current list
                    // for the LE pass.
                    int count = btDeviceListView.Items.Count;
                    // Skips the LE header row itself before scanning the pinned LE devices.
                    endPoint++;
                    while (endPoint < count && btDeviceListView.Items[endPoint].StateImageIndex == 1)
                    {
                        this.BTLERemoteDeviceInfoList.UpdateLERemoteDeviceConnectionStatus(btDeviceListView.Items[endPoint].Text, false);
                        btDeviceListView.Items[endPoint].ImageIndex = 0;
                        endPoint++;
                    }
                    //Shrink list to get rid of extra space
                    for (int index = endPoint; index < count; index++)
                    {
                        this.RemoveItemAtIndexFromListView(endPoint);
                    }
                }
        }

        /// <summary>
        /// Verify that BT connection is connected to the device
        /// 
        /// </summary>
        /// <param name="bdAddress">BT BD Address to check the connection status</param>
        public bool CheckBTConnectionStatusByBDAddress(string bdAddress)
        {
            BTLERemoteDeviceInfo.BTRemoteDeviceInfo deviceInfo;
            // An unknown address counts as not connected.
            if (this.BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceInfoByBDAddress(bdAddress, out deviceInfo) && deviceInfo.connected)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Verify that LE connection is connected to the device
        /// 
        /// </summary>
        /// <param name="bdAddress">LE BD Address to check the connection status</param>
        public bool CheckLEConnectionStatusByBDAddress(string bdAddress)
        {
            BTLERemoteDeviceInfo.LERemoteDeviceInfo deviceInfo;
            if (this.BTLERemoteDeviceInfoList.CheckAndGetLERemoteDeviceInfoByBDAddress(bdAddress, out deviceInfo) && deviceInfo.connected)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This will update the le device list view with new devices and update existing devices
        /// 
        /// Need to update the connection status
        /// </summary>
        /// <param name="listViewItem">List View Item to be Updated</param>
        public void UpdateLEDeviceListView(ListViewItem listViewItem)
        {
            if (this.btDeviceListView == null)
            {
                return;
            }

            if (listViewItem != null)
            {
                // Only the LE section, after its header, is searched. A known device is left as it
                // is, and its RSSI is updated separately.
                for (int index = LocalLEDeviceIndex + 1; index < btDeviceListView.Items.Count; index++)
                {
                    if (btDeviceListView.Items[index].Text == listViewItem.Text)
                    {
                        //Save Ram, don't check other devices
                        return;
                    }
                }
                listViewItem.StateImageIndex = 0;
                // LE devices go after the header, so they are appended to the end of the list.
                this.AddItemToListView(listViewItem);
            }
            else if (btDeviceListView.Items.Count > this.LocalLEDeviceIndex + 1)
            {
                //Remove Old Devices
                for (int index = btDeviceListView.Items.Count - 1; index > LocalLEDeviceIndex; index--)
                {
                    this.RemoveItemAtIndexFromListView(this.LocalLEDeviceIndex + 1);
                }
            }
        }

        /// <summary>
        /// This will change the connection state of the device represented by the BD ADDR
        /// </summary>
        /// <param name="bdAddress">BD Address of the List View Item</param>
        /// <param name="connected">true or false for the connected state</param>
        public void UpdateLEDeviceConnectionStatus(string bdAddress, bool connected)
        {
            // The data structure is updated even when no row matches the address.
            this.BTLERemoteDeviceInfoList.UpdateLERemoteDeviceConnectionStatus(bdAddress, connected);

            int count = btDeviceListView.Items.Count;
            for (int index = LocalLEDeviceIndex + 1; index < count; index++)
            {
                ListViewItem tempListViewItem = btDeviceListView.Items[index];
                if (tempListViewItem.Text == bdAddress)
                {
                    if (connected)
                    {
                        tempListViewItem.ImageIndex = 1;
                    }
                    else
                    {
                        tempListViewItem.ImageIndex = 0;
                    }
                    break;
                }
            }
        }

        public void UpdateLEDeviceConnectionRSSI(string bdAddress, bool connected, String rssi)
        {
            // RSSI is only written while connected. Sub item 1 is the RSSI column, so the row must
            // already have that sub item.
            int count = btDeviceListView.Items.Count;
            for (int index = LocalLEDeviceIndex + 1; index < count; index++)
            {
                ListViewItem tempListViewItem = btDeviceListView.Items[index];
                if (tempListViewItem.Text == bdAddress)
                {
                    if (connected)
                    {
                        tempListViewItem.SubItems[1].Text = rssi;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Sets the LE Advertising menu item checked
        /// </summary>
        /// <param name="itemCheck">True if the check box is true, false if not</param>
        public void SetAdvertiseToolStripMenuItemCheck(bool itemCheck)
        {
            // The Tag holds the pending requested state. It is applied only when the call confirms
            // success, and it is cleared in every case so a stale request cannot be applied later.
            if (itemCheck)
            {
                if (advertiseToolStripMenuItem.Tag != null)
                {
                    if ((bool)advertiseToolStripMenuItem.Tag)
                    {
                        advertiseToolStripMenuItem.Checked = true;
                        toolStripButtonLEAdvertising.Checked = true;
                    }
                    else
                    {
                        advertiseToolStripMenuItem.Checked = false;
                        toolStripButtonLEAdvertising.Checked = false;
                    }
                }
            }
            else
            {
                advertiseToolStripMenuItem.Checked = false;
                toolStripButtonLEAdvertising.Checked = false;
            }
            advertiseToolStripMenuItem.Tag = null;
        }

        /// <summary>
        /// Sets the LE Scanning menu item checked
        /// </summary>
        public void SetScanToolStripMenuItemCheck()
        {
            // With no pending Tag the checks are left unchanged. The Tag is consumed once it has
            // been applied.
            if(scanToolStripMenuItem.Tag != null)
            {
                if ((bool)scanToolStripMenuItem.Tag)
                {
                    scanToolStripMenuItem.Checked = true;
                    toolStripButtonLEScan.Checked = true;
                }
                else
                {
                    scanToolStripMenuItem.Checked = false;
                    toolStripButtonLEScan.Checked = false;
                }
                
                scanToolStripMenuItem.Tag = null;
            }
        }

        /// <summary>
        /// This will evaluate the mode change and set the appopriate icons in the List View.  This will also
        /// update the Internal Data Structure with the curreent mode.
        /// </summary>
        /// <param name="bdAddress">BD Address of the connection</param>
        /// <param name="currentMode">The current mode of the device</param>
        /// <see cref="SELSATRO.CYNENIA.BT.BTLERemoteDeviceInfo"/>
        public void UpdateBTDeviceConnectionModeListView(string bdAddress, Packets.HciModeChange.UserFieldsWrapper.CurrentModeEnum currentMode)
        {
            for (int index = LocalBTDeviceIndex + 1; index < LocalLEDeviceIndex; index++)
            {
                ListViewItem tempListViewItem = btDeviceListView.Items[index];
                if (tempListViewItem.Text == bdAddress)
                {
                    // Only Active mode marks the device connected in the data structure. The other
                    // modes change the icon and store the mode name in Tag, and Active clears that
                    // Tag.
                    if (currentMode == Packets.HciModeChange.UserFieldsWrapper.CurrentModeEnum.Active_Mode)
                    {
                        BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceConnectionStatus(bdAddress, true);
                        tempListViewItem.ImageIndex = 1;
                        tempListViewItem.Tag = null;
                        return;
                    }
                    else if (currentMode == Packets.HciModeChange.UserFieldsWrapper.CurrentModeEnum.Hold_Mode)
                    {
                        tempListViewItem.ImageIndex = 5;
                        tempListViewItem.Tag = "Hold";
                        return;                        
                    }
                    else if (currentMode == Packets.HciModeChange.UserFieldsWrapper.CurrentModeEnum.Sniff_Mode)
                    {
                        tempListViewItem.ImageIndex = 4;
                        tempListViewItem.Tag = "Sniff";
                        return;
                    }
                    else if (currentMode == Packets.HciModeChange.UserFieldsWrapper.CurrentModeEnum.Park_State)
                    {
                        tempListViewItem.ImageIndex = 6;
                        tempListViewItem.Tag = "Park";
                        return;
                    }
                    // Any other mode value leaves the row unchanged.
                    break;
                }
            }
        }

        /// <summary>
        /// This will evaluate the role change and set the appopriate icons in the List View.
        /// </summary>
        /// <param name="bdAddress">BD Address of the connection</param>
        /// <param name="role">The current role of the device</param>
        public void UpdateBTDeviceConnectionRole(string bdAddress, string role)
        {
            for (int index = LocalBTDeviceIndex + 1; index < LocalLEDeviceIndex; index++)
            {
                ListViewItem tempListViewItem = btDeviceListView.Items[index];
                if (tempListViewItem.Text == bdAddress)
                {
                    // The role is sent through UpdateBTDeviceListView as sub item 2, so the row is
                    // rebuilt with its current icon and RSSI and the new role text.
                    ListViewItem tempItem = new ListViewItem();
                    tempItem.ImageIndex = tempListViewItem.ImageIndex;
                    tempItem.StateImageIndex = tempItem.StateImageIndex;
                    tempItem.Text = tempListViewItem.Text;
                    tempItem.Tag = tempListViewItem.Tag;
                    tempItem.SubItems.Add(tempListViewItem.SubItems[1]);
                    tempItem.SubItems.Add(role);
                    UpdateBTDeviceListView(tempItem);
                    break;                
                }
            }
        }

        /// <summary>
        /// This will change the connection state of the device represented by the BD ADDR
        /// </summary>
        /// <param name="bdAddress">BD Address of the List View Item</param>
        /// <param name="connected">true or false for the connected state</param>
        public void UpdateBTDeviceConnectionStatus(string bdAddress, bool connected)
        {
            //Update the data structure first
            this.BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceConnectionStatus(bdAddress, connected);

            for (int index = LocalBTDeviceIndex + 1; index < LocalLEDeviceIndex; index++)
            {
                ListViewItem tempListViewItem = btDeviceListView.Items[index];
                if (tempListViewItem.Text == bdAddress)
                {
                    if (connected)
                    {
                        tempListViewItem.ImageIndex = 1;
                        FileDataTranfer(true);
                        this.UpdateBTConnectionHandler(tempListViewItem.Text);
                    }
                    else
                    {
                        tempListViewItem.ImageIndex = 0;
                        // Disconnecting drops any Hold, Sniff or Park marker, so a later connect
                        // starts from Active.
                        tempListViewItem.Tag = null; //Clear the Connection State.

                        FileDataTranfer(false);
                    }
                    break;
                }
            }
        }

        public void UpdateBLEDeviceConnectionStatus(string bdAddress, bool connected)
        {
            this.UpdateLEConnectionHandler(bdAddress);
        }
        /// <summary>
        /// This will add the SCO and eSCO items under the respective Bluetooth device in the List Controller
        /// </summary>
        /// <param name="bdAddress">BD Address of the connection under which the values will be placed</param>
        /// <param name="listViewItem">This will be the ListViewItem under which the Constant Item will be placed</param>
        public void UpdateBTSCODeviceListView(string bdAddress, ListViewItem listViewItem)
        {
            if (btDeviceListView == null)
            {
                return;
            }
            //Find the bd Address and add the SCO items under it
            ListViewItem tempListViewItem;
            // The loop leaves storedindex at the matching row. If no row matches, it ends at the
            // last BT row, and if the section is empty it stays at -1.
            int storedindex = -1;
            if (listViewItem != null)
            {
                for (int index = LocalBTDeviceIndex + 1; index < LocalLEDeviceIndex; index++)
                {
                    tempListViewItem = btDeviceListView.Items[index];
                    storedindex = tempListViewItem.Index;
                    if (tempListViewItem.Text == bdAddress)
                    {
                        //Then break, we have the index in the list
                        break;
                    }
                }

                //Verify that there are no more SCO, eSCO, Sniff, or Hold, Park items
                tempListViewItem = btDeviceListView.Items[storedindex + 1];
                if ((string)tempListViewItem.Tag != "SCO" && (string)tempListViewItem.Tag != "ESCO")
                {
                    //insert the item in the list after the device
                    InsertItemToListView(storedindex + 1, listViewItem);

                    //have it refer to a tag to be read back to the description
                    if ((string)listViewItem.Tag == "SCO")
                    {
                        // Indented with the SCO or ESCO icon (7 or 8) so it reads as a child of
                        // the device above. The Tag keeps the link type for later lookups.
                        btDeviceListView.Items[storedindex + 1].IndentCount = 1;
                        btDeviceListView.Items[storedindex + 1].ImageIndex = 7;
                    }
                    else if ((string)listViewItem.Tag == "ESCO")
                    {
                        btDeviceListView.Items[storedindex + 1].IndentCount = 1;
                        btDeviceListView.Items[storedindex + 1].ImageIndex = 8;
                    }
                    this.LocalLEDeviceIndex++;
                }
            }
        }

        /// <summary>
        /// Remove an item from the list with a matching bdAddress.
        /// This will remove an item from the list.
        /// </summary>
        /// <param name="bdAddress">BD Address of the item to be removed</param>
        public void RemoveBTDevice(string bdAddress)
        {
            // Only the BT section is searched, and only the first matching row is removed.
            // Removing it moves the LE header up by one.
            for (int index = LocalBTDeviceIndex + 1; index < LocalLEDeviceIndex; index++)
            {
                ListViewItem tempListViewItem = btDeviceListView.Items[index];
                if (tempListViewItem.Text == bdAddress)
                {
                    this.RemoveItemFromListView(tempListViewItem);
                    this.LocalLEDeviceIndex--;
                    break;
                }
            }
        }
    }
}
