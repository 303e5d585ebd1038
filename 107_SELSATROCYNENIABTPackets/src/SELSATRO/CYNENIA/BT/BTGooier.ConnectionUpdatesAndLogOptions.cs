/*
 * Sends LE connection requests and keeps the form's current connection handle in step with the
 * device selected by address. The update methods look up the handle (and, for LE, the CIS handle)
 * in BTLERemoteDeviceInfoList, show it in the status bar, and store it in
 * currentBTConnectionHandler and currentCisHandle. They then pass it to the data transfer, SCO and
 * ISO controls and to the script variables. The menu handlers flip ToolStripMenuItem check marks
 * and copy the new state into btConfigSettings or btAPI display and log settings, keeping some
 * groups mutually exclusive. The scan mode dialog sends WriteScanEnable and mirrors the result on
 * the toolbar, and DUT mode sends one packet.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;
using static SELSATRO.CYNENIA.BT.ProtocolHCI;

namespace SELSATRO.CYNENIA.BT
{
    public partial class BTGooier : GooierBase, SELSATRO.Framework.IObserver<ConnectionStateChangeInfo>, IConfigurable
    {
        /// <summary>
        /// An address type of 2 is rejected with a logged error and no packet is sent; every other
        /// value goes on to the send below.
        /// </summary>
        private void LEConnectionHandler(string bdAddress, uint addressType)
        {

            if (addressType == 2)
            {
                string msg = string.Format("Address Type {0} is not supported", addressType);
                logger.Enqueue(new LogMessage(LogMessageType.Error, msg));
                return;
            }

            // Both a bad address string and a failed send end up in the catch, where they are
            // logged and not rethrown.
            try
            {
                // A BtCommandVersion of 0 picks the legacy create connection packet, and any other
                // value picks the extended one. Both are reused fields, and only PeerAddress is
                // overwritten on each call, so their other user fields keep whatever values they
                // already had.
                if (BtCommandVersion == 0)
                {
                    // The address string is parsed in the base given by LVIF_INDENT; a string that
                    // is not valid in that base throws and is logged below.
                    LeCreateConnectionPacket.UserFields.PeerAddress = Convert.ToUInt64(bdAddress, LVIF_INDENT);
                    btAPI.Send(LeCreateConnectionPacket);
                }
                else
                {
                    LeExtendedCreateConnectionPacket.UserFields.PeerAddress = Convert.ToUInt64(bdAddress, LVIF_INDENT);
                    btAPI.Send(LeExtendedCreateConnectionPacket);
                }
                

            }
            catch (Exception e)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Error, e));
            }

        }
        
        

        /// <summary>
        /// Looks up the BR/EDR handle for the address. ToString("X4") gives four uppercase hex
        /// digits, so a handle of 11 shows as "000B".
        /// </summary>
        private void UpdateBTConnectionHandler(string bdaddress)
        {
            int btHandler = BTLERemoteDeviceInfoList.GetBTRemoteDeviceConnectionHandlerByBDAddress(bdaddress);
            if (toolStripStatusLabelEmpty != null)
            {
                toolStripStatusLabelEmpty.Text = "Connection Handle: " + btHandler.ToString("X4");
            }
            // The handle is stored before the data transfer lookup, because IsConnectionAvailable
            // and SelectDataTransferControl are given currentBTConnectionHandler.
            currentBTConnectionHandler = btHandler;

            // BR/EDR enables both file and data transfer, whereas the LE update disables file
            // transfer.
            toolStripButtonFileTransfer.Enabled = true;
            toolStripButtonDataTransfer.Enabled = true;

            // Auto-select mode according to connection handler type.
            if (btDataTransferUserControl.IsConnectionAvailable(currentBTConnectionHandler))
            {
                // True is passed here for BR/EDR; the LE update passes false for the same call.
                btDataTransferUserControl.SelectDataTransferControl(currentBTConnectionHandler, true);
            }
            scoOverHciUserControl.AclConnectionHandle = this.currentBTConnectionHandler;
            // Scripts see the handle as "0x" plus four hex digits, for example "0x000B".
            btScripter.SetOverrideParamVariable("connectionHandle", "0x" + currentBTConnectionHandler.ToString("X4"));
        }
        
        /// <summary>
        /// Takes the handle as text and shows it in the status label exactly as given.
        /// </summary>
        private void UpdateBTSCOConnectionHandler(string connectionHandlerString)
        {
            if (toolStripStatusLabelEmpty != null)
            {
                toolStripStatusLabelEmpty.Text = "Connection Handle: " + connectionHandlerString;
                // int.TryParse with default settings reads decimal digits only. A string such as
                // "0x0040" fails, and the out field is then set to 0. The parse and the SCO update
                // both run only when the status label exists.
                int.TryParse(connectionHandlerString, out currentBTConnectionHandler);
                scoOverHciUserControl.AclConnectionHandle = this.currentBTConnectionHandler;
            }
        }


        /// <summary>
        /// LE counterpart of UpdateBTConnectionHandler, which also picks up the CIS handle for the
        /// same address.
        /// </summary>
        private void UpdateLEConnectionHandler(string bdaddress)
        {
            int leHandler = BTLERemoteDeviceInfoList.GetLERemoteDeviceConnectionHandlerByBDAddress(bdaddress);
            if (toolStripStatusLabelEmpty != null)
            {
                toolStripStatusLabelEmpty.Text = "Connection Handle: " + leHandler.ToString("X4");
            }

            int cisHandler = BTLERemoteDeviceInfoList.GetLERemoteDeviceCisHandleByBDAddress(bdaddress);
            // A CIS handle of 0 means none: the CIS label keeps its old text and Remove CIG is not
            // enabled. The 0 is still stored and passed on below.
            if (toolStripStatusLabelCisHandle != null && cisHandler != 0)
            {
                toolStripStatusLabelCisHandle.Text = "CIS Handle: " + cisHandler.ToString("X4");

                // Remove CIG is enabled only when dutSetCig is set and a nonzero CIS handle
                // exists.
                if (dutSetCig)
                {
                    leRemoveCigMenuItem.Enabled = true;
                }
            }

            currentBTConnectionHandler = leHandler;
            currentCisHandle = cisHandler;

            toolStripButtonFileTransfer.Enabled = false;
            toolStripButtonDataTransfer.Enabled = true;    // For LE Data Transfer User Control

            // Auto-select mode according to connection handler type.
            if (btDataTransferUserControl.IsConnectionAvailable(currentBTConnectionHandler))
            {
                btDataTransferUserControl.SelectDataTransferControl(currentBTConnectionHandler, false);
            }

            // The ISO control is enabled even when the CIS handle is 0.
            isoDataTransferUserControl.CisConnectionHandler = cisHandler;
            this.isoDataTransferUserControl.Enabled = true;
            
            btScripter.SetOverrideParamVariable("connectionHandle", "0x" + currentBTConnectionHandler.ToString("X4"));
            // Scripts get "cisConnectionHandle" in the same "0x" four-digit form, "0x0000" when
            // there is no CIS.
            btScripter.SetOverrideParamVariable("cisConnectionHandle", "0x" + currentCisHandle.ToString("X4"));
        }
        
        
        /// <summary>
        /// Flips the default NVM check and saves the new state to btConfigSettings.
        /// </summary>
        private void EnableDefaultNvmHandler(object sender, EventArgs e)
        {
            if(((ToolStripMenuItem)setDefaultNVM).Checked == true)
            {
                ((ToolStripMenuItem)setDefaultNVM).Checked = false;
            }
            else
            {
                ((ToolStripMenuItem)setDefaultNVM).Checked = true;
            }
            btConfigSettings.EnableDefaultBTNVM = ((ToolStripMenuItem)setDefaultNVM).Checked;
        }
        
        /// <summary>
        /// Flips the enhanced log check and passes the new state straight to btAPI; nothing is
        /// saved to config.
        /// </summary>
        private void DisplayEnhLog(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)displayEnhLog).Checked == true)
            {
                ((ToolStripMenuItem)displayEnhLog).Checked = false;
                btAPI.EnableDisplayEnhancedLog(false);
            }
            else
            {
                ((ToolStripMenuItem)displayEnhLog).Checked = true;
                btAPI.EnableDisplayEnhancedLog(true);

            }
        }

        /// <summary>
        /// The three ACL display items act as a radio group. Clicking the already checked item does
        /// nothing; otherwise it is checked, the other two are cleared, and btAPI gets the matching
        /// mode (FULL here).
        /// </summary>
        private void DisplayFullAclData(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)displayFullAclData).Checked == false)
            {
                ((ToolStripMenuItem)displayFullAclData).Checked = true;
                ((ToolStripMenuItem)displaySummaryAclData).Checked = false;
                ((ToolStripMenuItem)hideAclData).Checked = false;
                this.btAPI.SetAclDataDisplay(AclLogMode.FULL);
            }
        }

        /// <summary>
        /// Same radio-group rule as above, selecting SUMMARY.
        /// </summary>
        private void DisplaySummaryAclData(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)displaySummaryAclData).Checked == false)
            {
                ((ToolStripMenuItem)displayFullAclData).Checked = false;
                ((ToolStripMenuItem)displaySummaryAclData).Checked = true;
                ((ToolStripMenuItem)hideAclData).Checked = false;
                this.btAPI.SetAclDataDisplay(AclLogMode.SUMMARY);
            }
        }

        /// <summary>
        /// Same radio-group rule, selecting NONE so ACL data is not displayed.
        /// </summary>
        private void HideAclData(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)hideAclData).Checked == false)
            {
                ((ToolStripMenuItem)displayFullAclData).Checked = false;
                ((ToolStripMenuItem)displaySummaryAclData).Checked = false;
                ((ToolStripMenuItem)hideAclData).Checked = true;
                this.btAPI.SetAclDataDisplay(AclLogMode.NONE);
            }
        }

        /// <summary>
        /// Independent on/off toggle for writing full ACL data to the log file, passed to btAPI on
        /// each click.
        /// </summary>
        private void FullAclDataToLogFile(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)fullAclDataToLog).Checked == false)
            {
                ((ToolStripMenuItem)fullAclDataToLog).Checked = true;
                this.btAPI.SetFullAclDataToLogFile(true);
            }
            else
            {
                ((ToolStripMenuItem)fullAclDataToLog).Checked = false;
                this.btAPI.SetFullAclDataToLogFile(false);
            }
        }

        /// <summary>
        /// Flips the default patch check and saves the new state to btConfigSettings.
        /// </summary>
        private void EnableDefaultPatchHandler(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)setDefaultPatch).Checked == true)
            {
               
            ((ToolStripMenuItem)setDefaultPatch).Checked = false;
            }
            else
            {
            ((ToolStripMenuItem)setDefaultPatch).Checked = true;
            }
            btConfigSettings.EnableDefaultBTPatch = ((ToolStripMenuItem)setDefaultPatch).Checked;
        }

        /// <summary>
        /// Startup command and default script cannot both be checked: checking this one clears the
        /// default script. Both flags are then written so config matches the menu.
        /// </summary>
        private void EnableStartupCommandHandler(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)setStartupCommand).Checked == true)
            {

            ((ToolStripMenuItem)setStartupCommand).Checked = false;
            }
            else
            {
                ((ToolStripMenuItem)setStartupCommand).Checked = true;
                ((ToolStripMenuItem)setDefaultScript).Checked = false;                 
            }
            btConfigSettings.EnableStartupCommand = ((ToolStripMenuItem)setStartupCommand).Checked;
            btConfigSettings.EnableDefaultBTScript = ((ToolStripMenuItem)setDefaultScript).Checked;
        }

        /// <summary>
        /// Checking LE-only clears the startup command check, but only EnableStartupCommandLEOnly
        /// is written to config here.
        /// </summary>
        private void EnableStartupCommandLEOnlyHandler(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)setStartupCommandLEOnly).Checked == true)
            {

                ((ToolStripMenuItem)setStartupCommandLEOnly).Checked = false;
            }
            else
            {
                ((ToolStripMenuItem)setStartupCommandLEOnly).Checked = true;
                ((ToolStripMenuItem)setStartupCommand).Checked = false;
            }
            btConfigSettings.EnableStartupCommandLEOnly = ((ToolStripMenuItem)setStartupCommandLEOnly).Checked;
        }

        /// <summary>
        /// Mirror of EnableStartupCommandHandler: checking the default script clears the startup
        /// command, and both flags are saved.
        /// </summary>
        private void EnableDefaultScriptHandler(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)setDefaultScript).Checked == true)
            {
                ((ToolStripMenuItem)setDefaultScript).Checked = false;
            }
            else
            {
                ((ToolStripMenuItem)setDefaultScript).Checked = true;
                ((ToolStripMenuItem)setStartupCommand).Checked = false;
            }
            btConfigSettings.EnableStartupCommand = ((ToolStripMenuItem)setStartupCommand).Checked;
            btConfigSettings.EnableDefaultBTScript = ((ToolStripMenuItem)setDefaultScript).Checked;
        }

        /// <summary>
        /// Passes setDecodePacket's current check state to btAPI, with both other arguments false.
        /// EnablePacketDecodeHandler itself does not call btAPI.
        /// </summary>
        private void CheckStateChanged(object sender, EventArgs e)
        {
            btAPI.SetDecodePacket(((ToolStripMenuItem)setDecodePacket).Checked, false, false);
        }

        /// <summary>
        /// Flips the decode check and saves it to btConfigSettings.
        /// </summary>
        private void EnablePacketDecodeHandler(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)setDecodePacket).Checked == true)
            {
                ((ToolStripMenuItem)setDecodePacket).Checked = false;
            }
            else
            {
                ((ToolStripMenuItem)setDecodePacket).Checked = true;
            }
            btConfigSettings.EnablePacketDecode = ((ToolStripMenuItem)setDecodePacket).Checked;
        }

        /// <summary>
        /// Sets all six command, notification and ACL/SCO Tx/Rx counters back to zero.
        /// </summary>
        private void ResetPacketCounterHandler(object sender, EventArgs e)
        {
            command = 0;
            notification = 0;
            TxAcl = 0;
            TxSco = 0;
            RxAcl = 0;
            RxSco = 0;

        }
        
        
        /// <summary>
        /// The dialog starts from the stored scan and interlaced settings. Only scanEnable is read
        /// back afterwards; the interlaced flags are not copied back here.
        /// </summary>
        private void ScanModeHandler(object sender, EventArgs e)
        {
            ScanMode scanMode = new ScanMode();

            scanMode.scanEnable = this.scanEnable;
            scanMode.interlacedInquiryScan = this.enableInterlacedInquiryScan;
            scanMode.interlacedPageScan = this.enableInterlacedPageScan;
            
            scanMode.ShowDialog();

            // Any result other than OK sends nothing and changes nothing.
            if (scanMode.DialogResult == DialogResult.OK)
            {
                Packets.WriteScanEnable packet = new Packets.WriteScanEnable();
                packet.UserFields.ScanEnable = (uint)scanMode.scanEnable;
                try
                {
                    btAPI.Send(packet);
                    // The new value is stored only after Send returns, so a failed send keeps the
                    // old value and the old button states.
                    this.scanEnable = scanMode.scanEnable;

                    // Maps each of the four scan values to the page and inquiry toolbar buttons.
                    if (scanMode.scanEnable == WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.BOTH_SCANS_ENABLED)
                    {
                        this.toolStripButtonPageScan.Checked = true;
                        this.toolStripButtonInquiryScan.Checked = true;
                    }
                    else if (scanMode.scanEnable == WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.INQUIRY_SCAN_ENABLED)
                    {
                        this.toolStripButtonPageScan.Checked = false;
                        this.toolStripButtonInquiryScan.Checked = true;
                    }
                    else if (scanMode.scanEnable == WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.PAGE_SCAN_ENABLED)
                    {
                        this.toolStripButtonPageScan.Checked = true;
                        this.toolStripButtonInquiryScan.Checked = false;
                    }
                    else if (scanMode.scanEnable == WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.NO_SCANS_ENABLED)
                    {
                        this.toolStripButtonPageScan.Checked = false;
                        this.toolStripButtonInquiryScan.Checked = false;
                    }
                    else
                    {
                        // By this point the packet has already been sent and scanEnable stored;
                        // only the buttons are left unchanged.
                        logger.Enqueue(new LogMessage(LogMessageType.Error, "Invalid scan mode"));
                    }
                }
                catch (Exception exception)
                {
                    logger.Enqueue(new LogMessage(LogMessageType.Error, "Fail to write scan enable. " + exception));
                }
            }
        }

        /// <summary>
        /// Sends the DUT mode packet with its default fields and logs a failed send without
        /// rethrowing.
        /// </summary>
        private void DUTModeHandler(object sender, EventArgs e)
        {
            Packets.EnableDeviceUnderTestMode packet = new Packets.EnableDeviceUnderTestMode();
            try
            {
                btAPI.Send(packet);
            }
            catch (Exception exception)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Error, "Fail to enable DUT Mode. " + exception));
            }
        }
    }

}
