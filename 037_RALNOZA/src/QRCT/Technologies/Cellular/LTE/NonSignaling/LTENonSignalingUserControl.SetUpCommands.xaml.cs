/*
 * Builds LTE non-signaling test commands from this control's bound input objects, sends them to
 * the target and logs each exchange. Every sender method follows one pattern: fill an input
 * command object, pass it with its sorted field list and an output object to MSMMDMTarget.CallAPI
 * under the command name held in a button's Tag, then log the sent text and either the reply or a
 * failure. The carrier-aggregation enables first pack per-carrier rows into a four-slot struct,
 * marshal that struct to a byte array and store it in the input object's MultiSccUlDlCfg. The
 * struct fields multi_scc_ul_dl_cfg, multi_scc_ul_dl_v2_cfg and multi_scc_cfg are shared: each
 * Prepare method recreates its struct and then has its Populate helper write one slot at a time.
 * The disable commands reuse carrier masks or carrier settings taken from the matching enable
 * input objects.
 */
namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    #region Namespaces

    using RALNOZA.QRCT.ModuleLib;
    using RALNOZA.QRCT.ModuleLib.Controls;
    using RALNOZA.QRCT.ModuleLib.Interfaces;
    using RALNOZA.QRCT.ModuleLib.Messages.Panel;
    using RALNOZA.QRCT.ModuleLib.MessageBus;
    using RALNOZA.QRCT.ModuleLib.Targets;
    using RALNOZA.QRCT.Technologies.Cellular.Common;
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    #endregion

    /// <summary>
    /// Interaction logic for LTENonSignalingUserControl.xaml
    /// </summary>
    public partial class LTENonSignalingUserControl : UserControl, ISubscriber<PanelMessages>, ICommunication
    {
        #region Setup API Methods
        /// <summary>
        /// Get All carrier BLER
        /// </summary>
        private void SetUpGetAllCarrierBLER()
        {
            // Any exception from the call or the logging below is caught here and turned into a
            // Failed log line, so it never leaves this method.
            try
            {
                // Result code of CallAPI. Only 1 is read as success below; any other value,
                // including 0, logs a failure.
                byte outByte = 0;
                // Both strings start empty and are passed by ref; whatever text CallAPI leaves in
                // them is what gets logged as SEND and REC.
                string szInMessage = string.Empty;
                string szOutMessage = string.Empty;

                // The input list and input object are null, so this command carries no parameters
                // and only AllCarriersBLEROut takes reply fields, ordered by its own sorted field
                // list. The button's Tag text names the command to CallAPI and is also what
                // appears in the failure log.
                outByte = TargetFactory.Target.MSMMDMTarget.CallAPI(btnGetAllCarrBLER.Tag.ToString(), ref szInMessage, ref szOutMessage, null, null, this.AllCarriersBLEROut.GetSortedListFromCommandObject(this.AllCarriersBLEROut), this.AllCarriersBLEROut, false, false, false);

                // SEND is logged whatever the result code, so the log shows the request even when
                // the reply is a failure.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + szInMessage);

                if (outByte == 1)
                {
                    // Reply text is logged only when the result code is 1.
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + szOutMessage);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE",
                        "Failed: " + btnGetAllCarrBLER.Tag.ToString());
                }
            }
            catch (Exception exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE",
                        "Failed: " + btnGetAllCarrBLER.Tag.ToString());
                // Exception text is added only when the exception's Source is QMSL_CommandCenter;
                // any other exception leaves just the generic Failed line with no detail.
                if (exception.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", exception.Message);
                }
            }
        }

        #region LTE NS multi-cc cfg

        /// <summary>
        /// Sets up the LTE NS multi-cc cfg
        /// </summary>
        private void SetUpUlcaEnableMultiSCC()
        {
            try
            {
                // The V1 list is rebuilt from scratch on each enable so it mirrors the V2 rows.
                // Without Clear, repeated presses would append rows, and the packing step, which
                // takes only the first four rows, would keep sending the oldest ones.
                LteUlcaNsMultiSccPropertiesPerCarrier.Clear();

                // The V2 rows are the source here. DlBandwidth and NumRxChain, which the V2
                // packing uses, are not copied into the V1 rows.
                foreach (LTEUlcaNsMultiSccV2Properties propertiesMultiSCC in LteUlcaNsMultiSccV2PropertiesPerCarrier)
                {
                    LTEUlcaNsMultiSccProperties ltensMultiSccProperties = new LTEUlcaNsMultiSccProperties();

                    // Copy the values to the ltensmulticc properties
                    ltensMultiSccProperties.Band = propertiesMultiSCC.Band;
                    ltensMultiSccProperties.DlChannel = propertiesMultiSCC.DlChannel;
                    ltensMultiSccProperties.UlBandwidth = propertiesMultiSCC.UlBandwidth;
                    ltensMultiSccProperties.UlChannel = propertiesMultiSCC.UlChannel;
                    ltensMultiSccProperties.CRNTI = propertiesMultiSCC.CRNTI;
                    ltensMultiSccProperties.UlLcid = propertiesMultiSCC.UlLcid;
                    ltensMultiSccProperties.MaxTxPower = propertiesMultiSCC.MaxTxPower;
                    ltensMultiSccProperties.NsValue = propertiesMultiSCC.NsValue;

                    // Rows keep their V2 order, and that order decides the slot each one lands in
                    // during packing.
                    LteUlcaNsMultiSccPropertiesPerCarrier.Add(ltensMultiSccProperties);
                }

                byte outByte = 0;
                // Must come after the list is rebuilt above, because packing reads
                // LteUlcaNsMultiSccPropertiesPerCarrier; the call also replaces
                // multi_scc_ul_dl_cfg.
                LteUlcaNsMultiSccEnableIn.MultiSccUlDlCfg = PrepareUlcaMultiSccCfgByteArray();
                // The carrier masks come from the V2 enable input rather than from this object, so
                // whatever masks that object holds are sent with this command.
                LteUlcaNsMultiSccEnableIn.UlCarrierMask = LteUlcaNsMultiSccV2EnableIn.UlCarrierMask;
                LteUlcaNsMultiSccEnableIn.DlCarrierMask = LteUlcaNsMultiSccV2EnableIn.DlCarrierMask;
              

                string szInMessage = string.Empty;
                string szOutMessage = string.Empty;

                // Enable calls pass true as the first of the three trailing flags; the disable and
                // query calls in this class pass false.
                outByte = TargetFactory.Target.MSMMDMTarget.CallAPI(btnUlcaEnableSCell.Tag.ToString(), ref szInMessage, ref szOutMessage, this.LteUlcaNsMultiSccEnableIn.GetSortedListFromCommandObject(this.LteUlcaNsMultiSccEnableIn), this.LteUlcaNsMultiSccEnableIn, this.LteUlcaNsMultiSccOut.GetSortedListFromCommandObject(this.LteUlcaNsMultiSccOut), this.LteUlcaNsMultiSccOut, true, false, false);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + szInMessage);

                if (outByte == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + szOutMessage);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE",
                        "Failed: " + btnUlcaEnableSCell.Tag.ToString());
                }
            }
            catch (Exception exception)
            {
                // A Band or UlBandwidth that cannot be parsed into a byte throws during packing at
                // the MultiSccUlDlCfg step, before CallAPI, so nothing is sent and no SEND line
                // appears; the failure is logged here.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE",
                        "Failed: " + btnUlcaEnableSCell.Tag.ToString());
                if (exception.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", exception.Message);
                }
            }
        }

        /// <summary>
        /// Sets up the LTE NS multi-cc cfg disable
        /// </summary>
        private void SetUpUlcaDisableMultiSCC()
        {
            try
            {
                byte outByte = 0;
                // Both masks are read from the V2 enable input, so the disable applies to whatever
                // carriers those masks name at the time of the press, not to a copy saved at
                // enable time.
                LteUlcaNsMultiSccDisableIn.DlCarrierMask = LteUlcaNsMultiSccV2EnableIn.DlCarrierMask;
                LteUlcaNsMultiSccDisableIn.UlCarrierMask = LteUlcaNsMultiSccV2EnableIn.UlCarrierMask;
                

                string szInMessage = string.Empty;
                string szOutMessage = string.Empty;

                // No per-carrier byte array is sent here, and the enable and disable calls are
                // both handed LteUlcaNsMultiSccOut as their output object.
                outByte = TargetFactory.Target.MSMMDMTarget.CallAPI(btnUlcaDisableSCell.Tag.ToString(), ref szInMessage, ref szOutMessage, this.LteUlcaNsMultiSccDisableIn.GetSortedListFromCommandObject(this.LteUlcaNsMultiSccDisableIn), this.LteUlcaNsMultiSccDisableIn, this.LteUlcaNsMultiSccOut.GetSortedListFromCommandObject(this.LteUlcaNsMultiSccOut), this.LteUlcaNsMultiSccOut, false, false, false);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + szInMessage);

                if (outByte == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + szOutMessage);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE",
                        "Failed: " + btnUlcaDisableSCell.Tag.ToString());
                }
            }
            catch (Exception exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE",
                        "Failed: " + btnUlcaDisableSCell.Tag.ToString());
                if (exception.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", exception.Message);
                }
            }
        }

        /// <summary>
        /// Prepares the UlcaMultiSccCfg ByteArray
        /// </summary>
        /// <returns>Byte Array</returns>
        private byte[] PrepareUlcaMultiSccCfgByteArray()
        {
            // Stays null only if an exception occurs, and in that case the exception is rethrown,
            // so callers never receive a null from this method.
            byte[] byteArrayMsg = null;
            try
            {
                // Initializing the max numbers of SCC per RFID
                int nNumberOfScc = 4;
                int i = 0;

                // Recreated on every call, so rows from an earlier press never stay in slots the
                // current list leaves unfilled; those slots hold whatever the constructor sets.
                multi_scc_ul_dl_cfg = new MULTI_SCC_UL_DL_CFG(nNumberOfScc);

                // List position becomes the slot index: the first row fills slot 0. With six rows,
                // only the first four are packed; with two rows, slots 2 and 3 stay as
                // constructed.
                foreach (LTEUlcaNsMultiSccProperties properties in LteUlcaNsMultiSccPropertiesPerCarrier)
                {
                    // Copies the values to the struct
                    PopulateUlcaPropertiesStructure(properties, i);

                    i++;

                    // Stopping at four keeps the index passed to the populate helper within 0 to
                    // 3.
                    if (i == nNumberOfScc)
                    {
                        break;
                    }
                }

                // get the total size from csharp by calling sizeOf for the combination of arrays
                int size = Marshal.SizeOf(typeof(MULTI_SCC_DL_CFG)) * nNumberOfScc +
                           Marshal.SizeOf(typeof(MULTI_SCC_UL_CFG)) * nNumberOfScc;

                // size covers four DL entries plus four UL entries. For example, if a DL entry
                // marshalled to 8 bytes and a UL entry to 16, size would be 8*4 + 16*4 = 96, and
                // the returned array has exactly that length.
                byteArrayMsg = new byte[size];

                // AllocHGlobal does not clear the memory it returns, which is why the loop below
                // writes zeros before the struct is marshalled into it.
                IntPtr numOfBytes_unmanagedMemPtr = Marshal.AllocHGlobal(size);

                // set empty memory bytes
                for (int j = 0; j < size; j++)
                {
                    // Zero-filling means any byte the struct marshalling does not write, such as
                    // alignment padding, is copied out as 0 instead of leftover heap contents.
                    Marshal.WriteByte(numOfBytes_unmanagedMemPtr, j, 0);
                }

                // Marshal the struct to unmanaged memory
                Marshal.StructureToPtr(multi_scc_ul_dl_cfg, numOfBytes_unmanagedMemPtr, false);

                // Marshal.Copy
                Marshal.Copy(numOfBytes_unmanagedMemPtr, byteArrayMsg, 0, size);

                // free the allocated memory
                Marshal.FreeHGlobal(numOfBytes_unmanagedMemPtr);
            }
            catch (Exception)
            {
                // Rethrowing keeps the original exception; the calling setup method's catch logs
                // it as a failure.
                throw;
            }
            // On success, the array holds the size bytes copied out of the unmanaged buffer after
            // the struct was written into it.
            return byteArrayMsg;
        }

        /// <summary>
        /// Populates the LTE NS Ulca Properties Structure
        /// </summary>
        /// <param name="LteUlcaNsMultiSccProperties"></param>
        /// <param name="index"></param>
        private void PopulateUlcaPropertiesStructure(
                        LTEUlcaNsMultiSccProperties LteUlcaNsMultiSccProperties, int index)
        {
            try
            {
                // Band is turned into a string and then into a byte, so it must read as a whole
                // number from 0 to 255. For example, 41 becomes byte 41, 300 throws
                // OverflowException, and a non-numeric value throws FormatException.
                multi_scc_ul_dl_cfg.multi_scc_dl_cfg[index].scc_dl_band =
                    Convert.ToByte(LteUlcaNsMultiSccProperties.Band.ToString());
                // The DL channel is assigned without conversion, so its type must already fit
                // scc_dl_chan.
                multi_scc_ul_dl_cfg.multi_scc_dl_cfg[index].scc_dl_chan = LteUlcaNsMultiSccProperties.DlChannel;

                // For V1
                multi_scc_ul_dl_cfg.multi_scc_ul_cfg[index].scc_ul_band =
                      Convert.ToByte(LteUlcaNsMultiSccProperties.Band.ToString());
                // The UL slot at the same index gets the same Band as the DL slot, so one row
                // describes one carrier in both directions. UlBandwidth goes through the same
                // string-to-byte conversion and has the same 0 to 255 limit.
                multi_scc_ul_dl_cfg.multi_scc_ul_cfg[index].ul_bandwidth =
                        Convert.ToByte(LteUlcaNsMultiSccProperties.UlBandwidth.ToString());
                // The UL channel, CRNTI, LCID, power limit and NS value are assigned without
                // conversion.
                multi_scc_ul_dl_cfg.multi_scc_ul_cfg[index].scc_ul_chan = LteUlcaNsMultiSccProperties.UlChannel;
                multi_scc_ul_dl_cfg.multi_scc_ul_cfg[index].c_rnti = LteUlcaNsMultiSccProperties.CRNTI;
                multi_scc_ul_dl_cfg.multi_scc_ul_cfg[index].ul_lcid_val = LteUlcaNsMultiSccProperties.UlLcid;
                multi_scc_ul_dl_cfg.multi_scc_ul_cfg[index].pwr_limit = LteUlcaNsMultiSccProperties.MaxTxPower;
                multi_scc_ul_dl_cfg.multi_scc_ul_cfg[index].ns_val =
                       LteUlcaNsMultiSccProperties.NsValue;
            }
            catch (Exception)
            {
                // Callers pass only indexes 0 to 3. An index outside the struct arrays would throw
                // here and be rethrown to the setup method.
                throw;
            }
        }


        /// <summary>
        /// Prepares the UlcaMultiSccCfg ByteArray for version 2
        /// </summary>
        /// <returns>Byte Array</returns>
        private byte[] PrepareUlcaMultiSccV2CfgByteArray()
        {
            // Same packing as the V1 method, but it reads LteUlcaNsMultiSccV2PropertiesPerCarrier
            // directly and fills multi_scc_ul_dl_v2_cfg.
            byte[] byteArrayMsg = null;
            try
            {
                // Initializing the max numbers of SCC per RFID
                int nNumberOfScc = 4;
                int i = 0;

                // Recreated per call, so slots the current rows do not reach never keep values
                // from an earlier call.
                multi_scc_ul_dl_v2_cfg = new MULTI_SCC_UL_DL_V2_CFG(nNumberOfScc);

                // As in V1, list order decides the slot and rows past the fourth are ignored.
                foreach (LTEUlcaNsMultiSccV2Properties properties in LteUlcaNsMultiSccV2PropertiesPerCarrier)
                {
                    // Copies the values to the struct
                    PopulateUlcaV2PropertiesStructure(properties, i);

                    i++;

                    if (i == nNumberOfScc)
                    {
                        break;
                    }
                }

                // get the total size from csharp by calling sizeOf for the combination of arrays
                int size = Marshal.SizeOf(typeof(MULTI_SCC_DL_V2_CFG)) * nNumberOfScc +
                           Marshal.SizeOf(typeof(MULTI_SCC_UL_CFG)) * nNumberOfScc;

                // The DL part of size uses MULTI_SCC_DL_V2_CFG while the UL part uses the same
                // type as V1, so this size differs from the V1 size only by the DL entry length.
                byteArrayMsg = new byte[size];

                // Uncleared unmanaged buffer; it is zero-filled next for the same reason as in the
                // V1 method.
                IntPtr numOfBytes_unmanagedMemPtr = Marshal.AllocHGlobal(size);

                // set empty memory bytes
                for (int j = 0; j < size; j++)
                {
                    Marshal.WriteByte(numOfBytes_unmanagedMemPtr, j, 0);
                }

                // Marshal the struct to unmanaged memory
                Marshal.StructureToPtr(multi_scc_ul_dl_v2_cfg, numOfBytes_unmanagedMemPtr, false);

                // Marshal.Copy
                Marshal.Copy(numOfBytes_unmanagedMemPtr, byteArrayMsg, 0, size);

                // free the allocated memory
                Marshal.FreeHGlobal(numOfBytes_unmanagedMemPtr);
            }
            catch (Exception)
            {
                // Rethrown to the caller, which decides how the failure is reported.
                throw;
            }
            // The returned array has size bytes taken from the unmanaged buffer after the V2
            // struct was written into it.
            return byteArrayMsg;
        }

        /// <summary>
        /// Populates the LTE Ulca V2 Properties Structure
        /// </summary>
        /// <param name="LTEUlcaNsMultiSccV2Properties"></param>
        /// <param name="index"></param>
        private void PopulateUlcaV2PropertiesStructure(
                        LTEUlcaNsMultiSccV2Properties LTEUlcaNsMultiSccV2Properties, int index)
        {
            try
            {
                // Band is parsed through its string form into a byte, so only values 0 to 255
                // pass; the same value is written to the UL slot below.
                multi_scc_ul_dl_v2_cfg.multi_scc_dl_cfg[index].scc_dl_band =
                     Convert.ToByte(LTEUlcaNsMultiSccV2Properties.Band.ToString());
                multi_scc_ul_dl_v2_cfg.multi_scc_dl_cfg[index].scc_dl_chan = LTEUlcaNsMultiSccV2Properties.DlChannel;
                // DlBandwidth and NumRxChain are the DL fields that only V2 fills. DlBandwidth is
                // parsed to a byte like Band, while NumRxChain is assigned without conversion.
                multi_scc_ul_dl_v2_cfg.multi_scc_dl_cfg[index].scc_dl_bandwidth =
                     Convert.ToByte(LTEUlcaNsMultiSccV2Properties.DlBandwidth.ToString());
                multi_scc_ul_dl_v2_cfg.multi_scc_dl_cfg[index].scc_dl_num_rx_chain =
                     LTEUlcaNsMultiSccV2Properties.NumRxChain;
                // For V2
                multi_scc_ul_dl_v2_cfg.multi_scc_ul_cfg[index].scc_ul_band =
                      Convert.ToByte(LTEUlcaNsMultiSccV2Properties.Band.ToString());
                // The UL side is filled the same way as in V1, with UlBandwidth limited to 0 to
                // 255 by the byte conversion.
                multi_scc_ul_dl_v2_cfg.multi_scc_ul_cfg[index].ul_bandwidth =
                        Convert.ToByte(LTEUlcaNsMultiSccV2Properties.UlBandwidth.ToString());
                multi_scc_ul_dl_v2_cfg.multi_scc_ul_cfg[index].scc_ul_chan = LTEUlcaNsMultiSccV2Properties.UlChannel;
                multi_scc_ul_dl_v2_cfg.multi_scc_ul_cfg[index].c_rnti = LTEUlcaNsMultiSccV2Properties.CRNTI;
                multi_scc_ul_dl_v2_cfg.multi_scc_ul_cfg[index].ul_lcid_val = LTEUlcaNsMultiSccV2Properties.UlLcid;
                multi_scc_ul_dl_v2_cfg.multi_scc_ul_cfg[index].pwr_limit = LTEUlcaNsMultiSccV2Properties.MaxTxPower;
                multi_scc_ul_dl_v2_cfg.multi_scc_ul_cfg[index].ns_val =
                       LTEUlcaNsMultiSccV2Properties.NsValue;
            }
            catch (Exception)
            {
                // A conversion failure here reaches the caller of the V2 packing method unchanged.
                throw;
            }
        }
        #endregion

        #region LTE NS dlca cfg

        /// <summary>
        /// Sets up the LTE NS dlca multi-cc cfg
        /// </summary>
        private void SetUpDlcaEnableMultiSCC()
        {
            try
            {
                byte outByte = 0;
                // The DLCA byte array is rebuilt from LteDlcaNsMultiSccPropertiesPerCarrier on
                // every enable. Unlike the UL variant, no rows are copied first and no masks are
                // set here.
                LteDlcaNsMultiSccEnableIn.MultiSccUlDlCfg = PrepareDlcaMultiSccCfgByteArray();

                string szInMessage = string.Empty;
                string szOutMessage = string.Empty;

                // As with the UL enable, true is passed as the first of the three trailing flags.
                outByte = TargetFactory.Target.MSMMDMTarget.CallAPI(btnDlcaEnableSCell.Tag.ToString(), ref szInMessage, ref szOutMessage, this.LteDlcaNsMultiSccEnableIn.GetSortedListFromCommandObject(this.LteDlcaNsMultiSccEnableIn), this.LteDlcaNsMultiSccEnableIn, this.LteDlcaNsMultiSccOut.GetSortedListFromCommandObject(this.LteDlcaNsMultiSccOut), this.LteDlcaNsMultiSccOut, true, false, false);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + szInMessage);

                if (outByte == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + szOutMessage);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE",
                        "Failed: " + btnDlcaEnableSCell.Tag.ToString());
                }
            }
            catch (Exception exception)
            {
                // A Band that fails byte conversion during packing ends up here before CallAPI
                // runs, so the log shows Failed with no SEND line.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE",
                        "Failed: " + btnDlcaEnableSCell.Tag.ToString());
                if (exception.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", exception.Message);
                }
            }
        }

        /// <summary>
        /// Sets up the LTE NS dlca multi-cc cfg disable
        /// </summary>
        private void SetUpDlcaDisableMultiSCC()
        {
            try
            {
                byte outByte = 0;
                // CarrierCfg is copied from the enable input just before sending, so the disable
                // uses whatever carrier configuration that object holds now.
                LteDlcaNsMultiSccDisableIn.CarrierCfg = LteDlcaNsMultiSccEnableIn.CarrierCfg;

                string szInMessage = string.Empty;
                string szOutMessage = string.Empty;

                // The disable shares LteDlcaNsMultiSccOut with the enable call as its output
                // object.
                outByte = TargetFactory.Target.MSMMDMTarget.CallAPI(btnDlcaDisableSCell.Tag.ToString(), ref szInMessage, ref szOutMessage, this.LteDlcaNsMultiSccDisableIn.GetSortedListFromCommandObject(this.LteDlcaNsMultiSccDisableIn), this.LteDlcaNsMultiSccDisableIn, this.LteDlcaNsMultiSccOut.GetSortedListFromCommandObject(this.LteDlcaNsMultiSccOut), this.LteDlcaNsMultiSccOut, false, false, false);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + szInMessage);

                if (outByte == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + szOutMessage);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE",
                        "Failed: " + btnDlcaDisableSCell.Tag.ToString());
                }
            }
            catch (Exception exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE",
                        "Failed: " + btnDlcaDisableSCell.Tag.ToString());
                if (exception.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", exception.Message);
                }
            }
        }

        /// <summary>
        /// Prepares the DLCA Multi Scc Cfg ByteArray
        /// </summary>
        /// <returns>Byte Array</returns>
        private byte[] PrepareDlcaMultiSccCfgByteArray()
        {
            byte[] byteArrayMsg = null;
            try
            {
                // Initializing the max numbers of SCC per RFID
                int nNumberOfScc = 4;
                int i = 0;

                // This struct holds only DL entries, and it is recreated per call so earlier rows
                // cannot persist.
                multi_scc_cfg = new MULTI_SCC_CFG(nNumberOfScc);

                // Slot index follows list order, and the loop stops after four rows.
                foreach (LTEDlcaNsMultiSccProperties properties in LteDlcaNsMultiSccPropertiesPerCarrier)
                {
                    // Copies the values to the struct
                    PopulateDlcaPropertiesStructure(properties, i);
                    i++;

                    if (i == nNumberOfScc)
                    {
                        break;
                    }
                }

                // get the total size from csharp by calling sizeOf for the combination of arrays
                int size = Marshal.SizeOf(typeof(MULTI_SCC_DL_CFG)) * nNumberOfScc;

                // size covers only four DL entries. For example, with a DL entry of 8 bytes the
                // array would be 8*4 = 32 bytes.
                byteArrayMsg = new byte[size];

                // Uncleared unmanaged buffer, zero-filled below so that unwritten bytes are copied
                // out as 0.
                IntPtr numOfBytes_unmanagedMemPtr = Marshal.AllocHGlobal(size);

                // set empty memory bytes
                for (int j = 0; j < size; j++)
                {
                    Marshal.WriteByte(numOfBytes_unmanagedMemPtr, j, 0);
                }

                // Marshal the struct to unmanaged memory
                Marshal.StructureToPtr(multi_scc_cfg, numOfBytes_unmanagedMemPtr, false);

                // Marshal.Copy
                Marshal.Copy(numOfBytes_unmanagedMemPtr, byteArrayMsg, 0, size);

                // free the allocated memory
                Marshal.FreeHGlobal(numOfBytes_unmanagedMemPtr);
            }
            catch (Exception)
            {
                // Rethrown so the DLCA enable's catch logs the failure.
                throw;
            }
            // Holds the marshalled four-slot DL table, ready to be assigned to MultiSccUlDlCfg.
            return byteArrayMsg;
        }

        /// <summary>
        /// Populates the LTE NS Dlca Properties Structure
        /// </summary>
        /// <param name="LteDlcaNsMultiSccProperties"></param>
        /// <param name="index"></param>
        private void PopulateDlcaPropertiesStructure(
                    LTEDlcaNsMultiSccProperties LteDlcaNsMultiSccProperties, int index)
        {
            try
            {
                // Only band and channel are filled for DLCA. Band must parse to a byte from 0 to
                // 255, and the channel comes from the row's EARFCN.
                multi_scc_cfg.multi_scc_dl_cfg[index].scc_dl_band =
                    Convert.ToByte(LteDlcaNsMultiSccProperties.Band.ToString());
                multi_scc_cfg.multi_scc_dl_cfg[index].scc_dl_chan = LteDlcaNsMultiSccProperties.EARFCN;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Sets up the get dl level enh
        /// </summary>
        private void SetUpGetDlLevelENH()
        {
            try
            {
                byte outByte = 0;
                string szInMessage = string.Empty;
                string szOutMessage = string.Empty;

                //DlLevelENHCCarrier
                this.DLLevelENHIn.Carrier = Convert.ToByte(this.DlLevelENHCCarrier.ToString());
                //DlLevelENHChain
                this.DLLevelENHIn.Chain = Convert.ToByte(this.DlLevelENHChain.ToString());

                // Carrier and Chain are copied from DlLevelENHCCarrier and DlLevelENHChain through
                // their string forms just before this call, so a value that is not an integer from
                // 0 to 255 throws before sending and ends in the Failed log.
                outByte = TargetFactory.Target.MSMMDMTarget.CallAPI(btnGetDlLevelEnh.Tag.ToString(), ref szInMessage, ref szOutMessage, this.DLLevelENHIn.GetSortedListFromCommandObject(this.DLLevelENHIn), this.DLLevelENHIn, this.DLLevelENHOut.GetSortedListFromCommandObject(this.DLLevelENHOut), this.DLLevelENHOut, false, false, false);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + szInMessage);

                if (outByte == 1)
                {
                    // The reply text is logged, while the reply fields go to DLLevelENHOut.
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + szOutMessage);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE",
                        "Failed: " + btnGetDlLevelEnh.Tag.ToString());
                }
            }
            catch (Exception exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE",
                        "Failed: " + btnGetDlLevelEnh.Tag.ToString());
                if (exception.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", exception.Message);
                }
            }
        }

        /// <summary>
        /// Setup LTE Rat Start DataPath Enh
        /// </summary>
        private void SetUpStartDataPathEnh()
        {
            try
            {
                byte outByte = 0;
                string szInMessage = string.Empty;
                string szOutMessage = string.Empty;

                // StartDataPathENHIn is sent as it stands; its CRNTI and LCID fields can be preset
                // by SetCallBoxInputsForStartDataPathEnh.
                outByte = TargetFactory.Target.MSMMDMTarget.CallAPI(btnStartDataPathEnh.Tag.ToString(), ref szInMessage, ref szOutMessage, this.StartDataPathENHIn.GetSortedListFromCommandObject(this.StartDataPathENHIn), this.StartDataPathENHIn, this.StartDataPathENHOut.GetSortedListFromCommandObject(this.StartDataPathENHOut), this.StartDataPathENHOut, false, false, false);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + szInMessage);

                if (outByte == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + szOutMessage);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE",
                        "Failed: " + btnStartDataPathEnh.Tag.ToString());
                }
            }
            catch (Exception exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE",
                        "Failed: " + btnStartDataPathEnh.Tag.ToString());
                if (exception.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", exception.Message);
                }
            }
        }

        /// <summary>
        /// Set CallBox Inputs StartDataPathEnh
        /// </summary>
        /// <param name="cmbModel"></param>
        private void SetCallBoxInputsForStartDataPathEnh(QComboBoxViewModel cmbModel)
        {
            // Index 0 and index 1 each load a fixed set of CRNTI, DL LCID and UL LCID values; any
            // other index leaves all three fields unchanged.
            if (cmbModel.IndexSelected == 0)
            {
                StartDataPathENHIn.CRNTI = 0x000E;
                StartDataPathENHIn.DlLcid = 0x1;
                StartDataPathENHIn.UlLcid = 0x2;
            }
            else if (cmbModel.IndexSelected == 1)
            {
                // The second preset differs from the first in all three values.
                StartDataPathENHIn.CRNTI = 0xAAAA;
                StartDataPathENHIn.DlLcid = 0x2;
                StartDataPathENHIn.UlLcid = 0x3;
            }
        }
        #endregion

        #region Select RxChain

        /// <summary>
        /// Selects the Rx chain
        /// </summary>
        private void SelectRxChain()
        {
            try
            {
                byte outByte = 0;
                string szInMessage = string.Empty;
                string szOutMessage = string.Empty;

                // All five carrier bytes are reset first, so a carrier with no row in
                // RxChainPropertiesPerCarrier is sent as 0 with all four bits clear.
                this.RxChainIn.Command = 0x0;
                this.RxChainIn.Command1 = 0x0;
                this.RxChainIn.Command2 = 0x0;
                this.RxChainIn.Command3 = 0x0;
                this.RxChainIn.Command4 = 0x0;

                // If two rows name the same carrier, the later row overwrites the earlier one's
                // byte.
                foreach (RxChainProperties properties in RxChainPropertiesPerCarrier)
                {
                    // Carrier is matched by its string form. Values other than 0 to 4 match no
                    // case and are ignored.
                    switch (properties.Carrier.ToString())
                    {
                        case "0":
                            // Each Rx flag becomes one bit, from Rx0 in bit 0 to Rx3 in bit 3. For
                            // example, Rx0 and Rx2 true with Rx1 and Rx3 false gives 0b0101 = 5,
                            // so each byte ranges from 0 to 15.
                            this.RxChainIn.Command = Convert.ToByte((Convert.ToByte(Convert.ToBoolean(properties.Rx3)) << 3) |
                                                                    (Convert.ToByte(Convert.ToBoolean(properties.Rx2)) << 2) |
                                                                    (Convert.ToByte(Convert.ToBoolean(properties.Rx1)) << 1) |
                                                                    (Convert.ToByte(Convert.ToBoolean(properties.Rx0))));
                            break;
                        case "1":
                            // Same bit packing for carrier 1, stored in Command1.
                            this.RxChainIn.Command1 = Convert.ToByte((Convert.ToByte(Convert.ToBoolean(properties.Rx3)) << 3) |
                                                                     (Convert.ToByte(Convert.ToBoolean(properties.Rx2)) << 2) |
                                                                     (Convert.ToByte(Convert.ToBoolean(properties.Rx1)) << 1) |
                                                                     (Convert.ToByte(Convert.ToBoolean(properties.Rx0))));
                            break;
                        case "2":
                            this.RxChainIn.Command2 = Convert.ToByte((Convert.ToByte(Convert.ToBoolean(properties.Rx3)) << 3) |
                                                                     (Convert.ToByte(Convert.ToBoolean(properties.Rx2)) << 2) |
                                                                     (Convert.ToByte(Convert.ToBoolean(properties.Rx1)) << 1) |
                                                                     (Convert.ToByte(Convert.ToBoolean(properties.Rx0))));
                            break;
                        case "3":
                            // Same packing for carrier 3 into Command3; carrier 4 below uses
                            // Command4.
                            this.RxChainIn.Command3 = Convert.ToByte((Convert.ToByte(Convert.ToBoolean(properties.Rx3)) << 3) |
                                                                     (Convert.ToByte(Convert.ToBoolean(properties.Rx2)) << 2) |
                                                                     (Convert.ToByte(Convert.ToBoolean(properties.Rx1)) << 1) |
                                                                     (Convert.ToByte(Convert.ToBoolean(properties.Rx0))));
                            break;
                        case "4":
                            this.RxChainIn.Command4 = Convert.ToByte((Convert.ToByte(Convert.ToBoolean(properties.Rx3)) << 3) |
                                                                     (Convert.ToByte(Convert.ToBoolean(properties.Rx2)) << 2) |
                                                                     (Convert.ToByte(Convert.ToBoolean(properties.Rx1)) << 1) |
                                                                     (Convert.ToByte(Convert.ToBoolean(properties.Rx0))));
                            break;
                    }
                };

                // The packed bytes go out in RxChainIn, and RxChainOut takes the reply fields.
                outByte = TargetFactory.Target.MSMMDMTarget.CallAPI(btnGetRxChain.Tag.ToString(), ref szInMessage, ref szOutMessage, this.RxChainIn.GetSortedListFromCommandObject(this.RxChainIn), this.RxChainIn, this.RxChainOut.GetSortedListFromCommandObject(this.RxChainOut), this.RxChainOut, false, false, false);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + szInMessage);

                if (outByte == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + szOutMessage);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE",
                        "Failed: " + btnGetRxChain.Tag.ToString());
                }
            }
            catch (Exception exception)
            {
                // A Rx flag that Convert.ToBoolean cannot read throws inside the loop, so the
                // command is never sent and this path logs Failed without a SEND line.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE",
                        "Failed: " + btnGetRxChain.Tag.ToString());
                if (exception.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", exception.Message);
                }
            }
        }
        #endregion
    }
}
