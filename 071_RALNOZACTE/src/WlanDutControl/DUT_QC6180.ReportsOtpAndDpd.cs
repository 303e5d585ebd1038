/*
 * Drives a WLAN device in factory test mode through the QMSL phone singleton. Most methods follow
 * one pattern: open a TLV2 command for a test mode with FTM_WLAN_TLV2_Create or Create16, attach
 * named parameters as decimal strings with tlv2AddRspParam, send it with FTM_WLAN_TLV2_Complete,
 * then read named response fields back as strings with tlv2GetRspParam. An empty response string
 * leaves the output at its preset default. The receive reports share the aMpdu field, set by
 * SetTesterUnitsPerPacket, which divides every packet counter. Besides the receive and transmit
 * reports, the methods cover customer OTP data, low power, an RSSI self-test, DPD tuning, PCIe
 * config writes, target power and the firmware version.
 */
using System;
using System.Text;
using QC.QMSLPhone;

using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    /// <summary>
    /// THis provides  a concrete implementation of IWlanDut with methods encapsualting QMSL Tlv2.1 WLAN FTM Interface
    /// </summary>
    public partial class DUT_QC6180 : DutCommon, IWlanTxCal, IWlanRxCal, IWlanReg, IWlanDut, IWlanNVMemAccess, IWlanOTPStream, IWlanOTPFields
    {
        #region Methods

        /// <summary>
        /// Sends a tone-mode command carrying the channel frequency, the chain mask under the key
        /// "txChain0", and txMode set to 0. Nothing is read back from the response.
        /// </summary>
        public void TurnOffTX(uint channel, Phone.WLAN_CHAIN_MASK txChain)
        {
            Phone phone = Phone.PhoneInstance;
            string str;
            uint freqMHz = channel;

            // Values below 2000 are treated as channel numbers and converted to MHz. Larger values
            // are taken as frequencies already, so 5180 goes out unchanged.
            if (channel < 2000u)
            {
                freqMHz = (uint)getChanFreqMhz(channel);
            }

            // Parameters only join this command if they are added after Create and before
            // Complete.
            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Gen6_TestMode.TMAC_FTM_TXTONE_MODE);
            str = System.Convert.ToString(freqMHz);
            tlv2AddRspParam("channel", str);
            // The chain mask enum is sent as its numeric value in decimal.
            str = System.Convert.ToString((uint)txChain);
            tlv2AddRspParam("txChain0", str);
            str = System.Convert.ToString(0x00);
            tlv2AddRspParam("txMode", str);

            // Sends the assembled command. Parameters added after this point would belong to no
            // command.
            phone.FTM_WLAN_TLV2_Complete();
        }

        public void SetUpRx(uint channel, Phone.WLAN_Gen6_ChannelBondingState cbState, int rxChain)
        {
        }

        // sets the markers for PER Reports
        public override void SetTesterUnitsPerPacket(uint units)
        {
            // This divisor is read by every GetRxRept overload. A value of 0 is replaced by 1 the
            // first time a receive report runs.
            aMpdu = units;
        }

        /// <summary>
        /// Stops reception with a PER-mode command and reads the counters, RSSI and three EVM
        /// values from its response. It also works out throughput from the time and byte fields and
        /// logs a summary. The public GetRxReport overloads with scalar EVM outputs delegate here.
        /// </summary>
        void GetRxRept(int rxChain,
            out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount, out double rssiDbm, out int evm0, out int evm1, out int evm2, out int tPut)
        {
            Phone phone = Phone.PhoneInstance;
            String str;
            Int32 tPutDur = 0;
            Int32 tPutBc = 0;

            tPut = 0;

            uint numOfPkts = 0;
            uint numOfMacPkts = 0;
            uint numOfCrcErrPkts = 0;
            uint numOfSecErrPkts = 0;

            // Each output starts at zero, so any field missing from the response is reported as
            // zero.
            totalPktCount = totalMacPktCount = crcErrPktCount = 0;
            secErrPktCount = 0;
            rssiDbm = 0.0;
            evm0 = evm1 = evm2 = 0;

            // A single PER-mode command with stopRx=1 both ends the receive run and fills the
            // response that every following tlv2GetRspParam call reads.
            phone.FTM_WLAN_TLV2_Create ((byte)Phone.WLAN_Gen6_TestMode.WLAN_Gen6_FTM_PER_MODE); 
            str = System.Convert.ToString(1);
            tlv2AddRspParam("stopRx", str);
            phone.FTM_WLAN_TLV2_Complete();

            // This changes the shared field itself, so later reports also divide by 1 until the
            // tester sets a unit count.
            if (aMpdu == 0)
            {
                aMpdu = 1; //if not set from scripts, avoid divide by zero errors
            }

            // Each response field arrives as a decimal string. Only a non-empty string is
            // converted, and a non-numeric one makes Convert throw.
            str = tlv2GetRspParam("totalPkt");
            if (str.Length > 0)
            {
                numOfPkts = (System.Convert.ToUInt32(str));
                totalPktCount = numOfPkts;
            }

            str = tlv2GetRspParam("goodPackets");
            if (str.Length > 0)
            {
                numOfMacPkts = (System.Convert.ToUInt32(str));
                totalMacPktCount = numOfMacPkts;
            }

            str = tlv2GetRspParam("crcErrPkt");
            if (str.Length > 0)
            {
                numOfCrcErrPkts = System.Convert.ToUInt32(str);
                crcErrPktCount = numOfCrcErrPkts;
            }

            str = tlv2GetRspParam("secErrPkt");
            if (str.Length > 0)
            {
                numOfSecErrPkts = System.Convert.ToUInt32(str);
                secErrPktCount = numOfSecErrPkts;
            }

            // just collecting the last RSSI. ideally should get RSSI from all chains or come up with some weighted average
            // assume all chains are on by default for rx rssi measurements
            //For PER packets whose count is less than one then show the full count
            totalPktCount = (totalPktCount > 0) ? (totalPktCount / aMpdu) : 0;
            // Every raw counter is divided by aMpdu with integer division. For example, 1000
            // packets with aMpdu 10 report 100, and 7 crc errors with aMpdu 10 report 0.
            totalMacPktCount = (totalMacPktCount > 0) ? (totalMacPktCount / aMpdu) : 0;
            crcErrPktCount = (crcErrPktCount) > 0 ? (crcErrPktCount / aMpdu) : 0;
            secErrPktCount = (secErrPktCount > 0) ? (secErrPktCount / aMpdu) : 0;
            
            // RSSI is parsed as a double. The log line below rounds it with Convert.ToInt32, which
            // rounds halves to even, so -62.5 logs as -62.
            str = tlv2GetRspParam("rssi");
            if (str.Length > 0) 
            {
                rssiDbm = (System.Convert.ToDouble(str));
            }

            // The EVM fields are parsed as signed integers, so negative values come through.
            str = tlv2GetRspParam("evm0");
            if (str.Length > 0)
            {
                evm0 = (System.Convert.ToInt32(str));
            }

            str = tlv2GetRspParam("evm1");
            if (str.Length > 0)
            {
                evm1 = (System.Convert.ToInt32(str));
            }

            str = tlv2GetRspParam("evm2");
            if (str.Length > 0)
            {
                evm2 = (System.Convert.ToInt32(str));
            }

            // The duration is endTime minus startTime in microseconds. If startTime is absent,
            // endTime alone is used as the duration.
            str = tlv2GetRspParam("endTime");
            if (str.Length > 0)
            {
                // in microseccons
                tPutDur = System.Convert.ToInt32(str);
            }

            str = tlv2GetRspParam("startTime");
            if (str.Length > 0)
            {
                // in microseccons
                tPutDur -= System.Convert.ToInt32(str);
            }

            // The counted bytes are byteCount minus dontCount.
            str = tlv2GetRspParam("byteCount");
            if (str.Length > 0)
            {
                // in bytes
                tPutBc = System.Convert.ToInt32(str);
            }

            str = tlv2GetRspParam("dontCount");
            if (str.Length > 0)
            {
                // in bytes
                tPutBc -= System.Convert.ToInt32(str);
            }

            // Note: dont divive tputDur(in micro seconds) by 1000 as we are expecting tput in kbps. 
            // After Division from bytes to bits and us to ms, multiply bytecount by 1000
            if ((tPutDur > 0) && (tPutBc > 0))
            {
                // Convert the thput to int from double
                // Obtained tput is in Kbps
                tPut = (int)((tPutBc * 8) / (0.001 * tPutDur));
            }

            // The logged counters are the values after division by aMpdu, not the raw response
            // values.
            logMessage("FTM_WLAN_Pritebex_Rx_Report(" +
                "totalPkt " + totalPktCount +
                ", Throughput " + tPut +
                ", rssi " + (System.Convert.ToInt32(rssiDbm)) +
                ", evm0 " + evm0 +
                ", evm1 " + evm1 +
                ", evm2 " + evm2 +
                ", crcErrPkt " + crcErrPktCount +
                ", secErrPktCount " + secErrPktCount +
                ")");
        }

        /// <summary>
        /// Works like the three-EVM overload, but reads eight EVM values from the keys evm0 to evm7
        /// into a new array.
        /// </summary>
        void GetRxRept(int rxChain,
            out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount,
            out double rssiDbm, out int[] evms, out int tPut)
        {
            Phone phone = Phone.PhoneInstance;
            String str;
            tPut = 0;
            Int32 tPutDur = 0;
            Int32 tPutBc = 0;
            // Fixes the array length and the number of evm keys read. The log line below indexes 0
            // to 7 directly and relies on this size.
            const int evmCount = 8;

            uint numOfPkts = 0;
            uint numOfMacPkts = 0;
            uint numOfCrcErrPkts = 0;
            uint numOfSecErrPkts = 0;

            totalPktCount = totalMacPktCount = crcErrPktCount = 0;
            secErrPktCount = 0;
            rssiDbm = 0.0;

            // A new zeroed array is created here, so any array the caller prepared is replaced.
            // Slots whose key is absent stay 0.
            evms = new int[evmCount];

            for (int i = 0; i < evms.Length; i++)
                evms[i] = 0;

            // Reception has to be stopped before the counters are read, because the reads below
            // only parse this command's response.
            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Gen6_TestMode.WLAN_Gen6_FTM_PER_MODE); 
            str = System.Convert.ToString(1);
            tlv2AddRspParam("stopRx", str);
            phone.FTM_WLAN_TLV2_Complete();


            if (aMpdu == 0)
            {
                aMpdu = 1; //if not set from scripts, avoid divide by zero errors
            }

            str = tlv2GetRspParam("totalPkt");
            if (str.Length > 0)
            {
                numOfPkts = (System.Convert.ToUInt32(str));
                totalPktCount = numOfPkts;
            }

            str = tlv2GetRspParam("goodPackets");
            if (str.Length > 0)
            {
                numOfMacPkts = (System.Convert.ToUInt32(str));
                totalMacPktCount = numOfMacPkts;
            }

            str = tlv2GetRspParam("crcErrPkt");
            if (str.Length > 0)
            {
                numOfCrcErrPkts = System.Convert.ToUInt32(str);
                crcErrPktCount = numOfCrcErrPkts;
            }

            str = tlv2GetRspParam("secErrPkt");
            if (str.Length > 0)
            {
                numOfSecErrPkts = System.Convert.ToUInt32(str);
                secErrPktCount = numOfSecErrPkts;
            }

            //For PER packets whose count is less than one then show the full count
            totalPktCount = (totalPktCount > 0) ? (totalPktCount / aMpdu) : 0;
            totalMacPktCount = (totalMacPktCount > 0) ? (totalMacPktCount / aMpdu) : 0;
            crcErrPktCount = (crcErrPktCount) > 0 ? (crcErrPktCount / aMpdu) : 0;
            secErrPktCount = (secErrPktCount > 0) ? (secErrPktCount / aMpdu) : 0;

            // just collecting the last RSSI. ideally should get RSSI from all chains or come up with some weighted average
            // assume all chains are on by default for rx rssi measurements
            str = tlv2GetRspParam("rssi");
            if (str.Length > 0) 
            {
                rssiDbm = (System.Convert.ToDouble(str));
            }

            // Builds the keys "evm0" to "evm7" by appending the index in decimal.
            string evmStr = "evm";
            for (int i = 0; i < evmCount; i++)
            {
                str = tlv2GetRspParam(evmStr + System.Convert.ToString(i));
                if (str.Length > 0)
                {
                    evms[i] = (System.Convert.ToInt32(str));
                }
            }

            // Throughput uses the same rule as the scalar overload. It is set only when both the
            // duration and the byte count are positive, and otherwise stays 0.
            str = tlv2GetRspParam("endTime");
            if (str.Length > 0)
            {
                // in microseccons
                tPutDur = System.Convert.ToInt32(str);
            }

            str = tlv2GetRspParam("startTime");
            if (str.Length > 0)
            {
                // in microseccons
                tPutDur -= System.Convert.ToInt32(str);
            }

            str = tlv2GetRspParam("byteCount");
            if (str.Length > 0)
            {
                // in bytes
                tPutBc = System.Convert.ToInt32(str);
            }

            str = tlv2GetRspParam("dontCount");
            if (str.Length > 0)
            {
                // in bytes
                tPutBc -= System.Convert.ToInt32(str);
            }

            // Note: dont divive tputDur(in micro seconds) by 1000 as we are expecting tput in kbps. 
            // After Division from bytes to bits and us to ms, multiply bytecount by 1000
            if ((tPutDur > 0) && (tPutBc > 0))
            {
                // Convert the thput to int from double
                // Obtained tput is in Kbps
                tPut = (int)((tPutBc * 8) / ((1e-3) * tPutDur));
            }

            // The summary lists all eight EVM slots, including zeros for keys the response did not
            // contain.
            logMessage("FTM_WLAN_Pritebex_Rx_Report(" +
                "totalPkt " + totalPktCount +
                ", Throughput " + tPut +
                ", rssi " + (System.Convert.ToInt32(rssiDbm)) +
                ", evm0 " + evms[0] +
                ", evm1 " + evms[1] +
                ", evm2 " + evms[2] +
                ", evm3 " + evms[3] +
                ", evm4 " + evms[4] +
                ", evm5 " + evms[5] +
                ", evm6 " + evms[6] +
                ", evm7 " + evms[7] +
                ", crcErrPkt " + crcErrPktCount +
                ", secErrPktCount " + secErrPktCount +
                ")");
        }

        /// <summary>
        /// Extends the eight-EVM report with eight pilot EVM values read from the keys pilotevm0 to
        /// pilotevm7. Everything else matches the eight-EVM overload.
        /// </summary>
        void GetRxRept(int rxChain,
            out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount,
            out double rssiDbm, out int[] evms, out int[] pilotevms, out int tPut)
        {
            Phone phone = Phone.PhoneInstance;
            String str;
            tPut = 0;
            Int32 tPutDur = 0;
            Int32 tPutBc = 0;
            const int evmCount = 8;

            uint numOfPkts = 0;
            uint numOfMacPkts = 0;
            uint numOfCrcErrPkts = 0;
            uint numOfSecErrPkts = 0;

            totalPktCount = totalMacPktCount = crcErrPktCount = 0;
            secErrPktCount = 0;
            rssiDbm = 0.0;

            evms = new int[evmCount];

            for (int i = 0; i < evms.Length; i++)
                evms[i] = 0;

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Gen6_TestMode.WLAN_Gen6_FTM_PER_MODE); 
            str = System.Convert.ToString(1);
            tlv2AddRspParam("stopRx", str);
            phone.FTM_WLAN_TLV2_Complete();

            // The pilot array is also created fresh and zeroed, so slots with no matching response
            // key report 0.
            pilotevms = new int[evmCount];

            for (int i = 0; i < pilotevms.Length; i++)
                pilotevms[i] = 0;

            if (aMpdu == 0)
            {
                aMpdu = 1; //if not set from scripts, avoid divide by zero errors
            }


            str = tlv2GetRspParam("totalPkt");
            if (str.Length > 0)
            {
                numOfPkts = (System.Convert.ToUInt32(str));
                totalPktCount = numOfPkts;
            }

            str = tlv2GetRspParam("goodPackets");
            if (str.Length > 0)
            {
                numOfMacPkts = (System.Convert.ToUInt32(str));
                totalMacPktCount = numOfMacPkts;
            }

            str = tlv2GetRspParam("crcErrPkt");
            if (str.Length > 0)
            {
                numOfCrcErrPkts = System.Convert.ToUInt32(str);
                crcErrPktCount = numOfCrcErrPkts;
            }

            str = tlv2GetRspParam("secErrPkt");
            if (str.Length > 0)
            {
                numOfSecErrPkts = System.Convert.ToUInt32(str);
                secErrPktCount = numOfSecErrPkts;
            }

            //For PER packets whose count is less than one then show the full count
            totalPktCount = (totalPktCount > 0) ? (totalPktCount / aMpdu) : 0;
            totalMacPktCount = (totalMacPktCount > 0) ? (totalMacPktCount / aMpdu) : 0;
            crcErrPktCount = (crcErrPktCount) > 0 ? (crcErrPktCount / aMpdu) : 0;
            secErrPktCount = (secErrPktCount > 0) ? (secErrPktCount / aMpdu) : 0;

            // just collecting the last RSSI. ideally should get RSSI from all chains or come up with some weighted average
            // assume all chains are on by default for rx rssi measurements
            str = tlv2GetRspParam("rssi");
            if (str.Length > 0) 
            {
                rssiDbm = (System.Convert.ToDouble(str));
            }

            string evmStr = "evm";
            for (int i = 0; i < evmCount; i++)
            {
                str = tlv2GetRspParam(evmStr + System.Convert.ToString(i));
                if (str.Length > 0)
                {
                    evms[i] = (System.Convert.ToInt32(str));
                }
            }

            // Uses the same index scheme as the data EVMs, giving "pilotevm0" to "pilotevm7".
            string pilotevmStr = "pilotevm";
            for (int i = 0; i < evmCount; i++)
            {
                str = tlv2GetRspParam(pilotevmStr + System.Convert.ToString(i));
                if (str.Length > 0)
                {
                    pilotevms[i] = (System.Convert.ToInt32(str));
                }
            }

            str = tlv2GetRspParam("endTime");
            if (str.Length > 0)
            {
                // in microseccons
                tPutDur = System.Convert.ToInt32(str);
            }

            str = tlv2GetRspParam("startTime");
            if (str.Length > 0)
            {
                // in microseccons
                tPutDur -= System.Convert.ToInt32(str);
            }

            str = tlv2GetRspParam("byteCount");
            if (str.Length > 0)
            {
                // in bytes
                tPutBc = System.Convert.ToInt32(str);
            }

            str = tlv2GetRspParam("dontCount");
            if (str.Length > 0)
            {
                // in bytes
                tPutBc -= System.Convert.ToInt32(str);
            }

            // Note: dont divive tputDur(in micro seconds) by 1000 as we are expecting tput in kbps. 
            // After Division from bytes to bits and us to ms, multiply bytecount by 1000
            if ((tPutDur > 0) && (tPutBc > 0))
            {
                // Convert the thput to int from double
                // Obtained tput is in Kbps, 
                tPut = (int)((tPutBc * 8) / ((1e-3) * tPutDur));
            }

            // The summary lists the data EVMs only. Pilot EVM values are returned to the caller
            // but not logged.
            logMessage("FTM_WLAN_Pritebex_Rx_Report(" +
                "totalPkt " + totalPktCount +
                ", Throughput " + tPut +
                ", rssi " + (System.Convert.ToInt32(rssiDbm)) +
                ", evm0 " + evms[0] +
                ", evm1 " + evms[1] +
                ", evm2 " + evms[2] +
                ", evm3 " + evms[3] +
                ", evm4 " + evms[4] +
                ", evm5 " + evms[5] +
                ", evm6 " + evms[6] +
                ", evm7 " + evms[7] +
                ", crcErrPkt " + crcErrPktCount +
                ", secErrPktCount " + secErrPktCount +
                ")");
        }

        /// <summary>
        /// Gives the counters and RSSI only. It calls the three-EVM GetRxRept and discards its EVM
        /// and throughput outputs.
        /// </summary>
        public void GetRxReport(int rxChain,
            out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount,
            out double rssiDbm)
        {
            int evm0, evm1, evm2;
            int dummy;

            // These presets are overwritten, because the callee assigns every out parameter before
            // returning.
            totalPktCount = totalMacPktCount = crcErrPktCount = 0;
            secErrPktCount = 0;
            rssiDbm = 0.0;
            evm0 = evm1 = evm2 = 0;
            dummy = 0;

            // Because the outputs are passed on as out arguments, this call alone still stops
            // reception and reads the response.
            GetRxRept(rxChain,
            out totalPktCount, out totalMacPktCount, out crcErrPktCount, out secErrPktCount,
            out rssiDbm, out evm0, out evm1, out evm2, out dummy);
        }

        /// <summary>
        /// Public entry for the three-EVM report with throughput. It forwards directly to the
        /// matching private GetRxRept.
        /// </summary>
        public override void GetRxReport(int rxChain,
            out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount,
            out double rssiDbm, out int evm0, out int evm1, out int evm2, out int tPut)
        {
            totalPktCount = totalMacPktCount = crcErrPktCount = 0;
            evm0 = evm1 = evm2 = 0;
            secErrPktCount = 0;
            rssiDbm = 0.0;
            tPut = 0;

            GetRxRept(rxChain, out totalPktCount, out totalMacPktCount, out crcErrPktCount, out secErrPktCount,
            out rssiDbm, out evm0, out evm1, out evm2, out tPut);
        }

        /// <summary>
        /// Public entry for the eight-EVM report. The callee replaces the array allocated here with
        /// its own eight-slot array.
        /// </summary>
        public override void GetRxReport(int rxChain,
            out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount,
            out double rssiDbm, out int[] evms, out int tPut)
        {
            totalPktCount = totalMacPktCount = crcErrPktCount = 0;
            secErrPktCount = 0;
            // This allocation only satisfies the out parameter until the call below, which assigns
            // a new array.
            evms = new int[8];
            for (int i = 0; i < evms.Length; i++)
                evms[i] = 0;
            rssiDbm = 0.0;
            tPut = 0;

            GetRxRept(rxChain, out totalPktCount, out totalMacPktCount, out crcErrPktCount, out secErrPktCount,
            out rssiDbm, out evms, out tPut);
        }

        /// <summary>
        /// Public entry for the report with both data and pilot EVMs. Both arrays come back with
        /// eight slots from the callee.
        /// </summary>
        public override void GetRxReport(int rxChain,
            out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount,
            out double rssiDbm, out int[] evms, out int[] pilotevms, out int tPut)
        {
            totalPktCount = totalMacPktCount = crcErrPktCount = 0;
            secErrPktCount = 0;
            evms = new int[8];
            for (int i = 0; i < evms.Length; i++)
                evms[i] = 0;
            pilotevms = new int[8];
            for (int i = 0; i < pilotevms.Length; i++)
                pilotevms[i] = 0;
            rssiDbm = 0.0;
            tPut = 0;

            GetRxRept(rxChain, out totalPktCount, out totalMacPktCount, out crcErrPktCount, out secErrPktCount,
            out rssiDbm, out evms, out pilotevms, out tPut);
        }

        /// <summary>
        /// Sends a continuous-transmit command with stopTx=1 and needReport=1, then parses the
        /// report fields from the response. All outputs default to 0, or 0.0 for RSSI, when a field
        /// is absent.
        /// </summary>
        public override void GetTxReport(int txChain,
            out uint TxRGdPkt, out uint TxRTemp, out uint TxRput, out double rssiDbm,
            out uint TxRGainIdx, out uint TxRDacGain, out uint TxRPAcfg, out uint TxRpdadc)
        {
                 
            Phone phone = Phone.PhoneInstance;
            String str;

            // The chained assignment zeroes all seven unsigned outputs, so fields missing from the
            // response report 0.
            TxRGdPkt = TxRTemp = TxRput = TxRGainIdx = TxRDacGain = TxRPAcfg = TxRpdadc =0;
            rssiDbm = 0.0;

            // stopTx and needReport travel in the same command, so the report describes the
            // transmission this command ends.
            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Gen6_TestMode.WLAN_Gen6_FTM_TXCONT_MODE); 
            str = System.Convert.ToString(1);
            tlv2AddRspParam("stopTx", str);

            // want to report
            str = System.Convert.ToString(1);
            tlv2AddRspParam("needReport", str);

            phone.FTM_WLAN_TLV2_Complete();

            // we are going to ask for a report

            str = tlv2GetRspParam("goodPackets");
            // Good packets are returned as received. Unlike the receive counters, they are not
            // divided by aMpdu.
            if (str.Length > 0) 
            {
                TxRGdPkt = System.Convert.ToUInt32(str);
            }
            str = tlv2GetRspParam("thermCal");
            if (str.Length > 0) 
            {
                TxRTemp = System.Convert.ToUInt32(str);
            }
            str = tlv2GetRspParam("TxThrPut");
            if (str.Length > 0) 
            {
                TxRput = System.Convert.ToUInt32(str);
            }
            str = tlv2GetRspParam("rssi");
            if (str.Length > 0) 
            {
                rssiDbm = System.Convert.ToDouble(str);
            }
            str = tlv2GetRspParam("gainIdx");
            if (str.Length > 0) 
            {
                TxRGainIdx = System.Convert.ToUInt32(str);
            }
            str = tlv2GetRspParam("dacGain");
            // A value starting with "-" is skipped, because Convert.ToUInt32 throws on a negative
            // number. The output then stays 0.
            if (str.Length > 0 && !str.Trim().StartsWith("-"))
            {
                TxRDacGain = System.Convert.ToUInt32(str);
            }
            str = tlv2GetRspParam("paCfg");
            if (str.Length > 0) 
            {
                TxRPAcfg = System.Convert.ToUInt32(str);
            }
            str = tlv2GetRspParam("pdadc");
            if (str.Length > 0) 
            {
                TxRpdadc = System.Convert.ToUInt32(str);
            }

            // thermCal holds one byte per chain: bits 0 to 7 for chain 0 and bits 8 to 15 for
            // chain 1. For example, 0x1E20 logs 32 for chain 0 and 30 for chain 1.
            logMessage("FTM_WLAN_Pritebex_Tx_Report(" +
                "goodPackets " + TxRGdPkt +
                ", thermCal chain0 " + ((TxRTemp >> 0) & 0xFF) +
                ", thermCal chain1 " + ((TxRTemp >> 8) & 0xFF) +
                ", Throughput " + TxRput +
                ", rssi " + rssiDbm +
                ", gainIdx " + TxRGainIdx +
                ", dacGain " + TxRDacGain +
                ", paCfg " + TxRPAcfg +
                ", pdadc " + TxRpdadc +
                ")");
        }

        /// <summary>
        /// Array variant of the transmit report. It reads four temperature, four pdadc and four
        /// measured-power values from indexed keys, while the scalar fields follow the same rules
        /// as the other overload.
        /// </summary>
        public override void GetTxReport(int txChain,
            out uint TxRGdPkt, out int[] TxRTemp, out uint TxRput, out double rssiDbm,
            out uint TxRGainIdx, out uint TxRDacGain, out uint TxRPAcfg, out uint[] TxRpdadc, out uint[] TxRlatestMeasPwrOut)
        {
            Phone phone = Phone.PhoneInstance;
            String str;

            TxRGdPkt = TxRput = TxRGainIdx = TxRDacGain = TxRPAcfg = 0;

            // Each array has four slots, and the loops below fill them from index 0 to 3.
            TxRpdadc = new uint[4];
            TxRTemp = new int[4];
            TxRlatestMeasPwrOut = new uint[4];

            rssiDbm = 0.0;

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Gen6_TestMode.WLAN_Gen6_FTM_TXCONT_MODE); 
            str = System.Convert.ToString(1);
            tlv2AddRspParam("stopTx", str);

            // want to report
            str = System.Convert.ToString(1);
            tlv2AddRspParam("needReport", str);

            phone.FTM_WLAN_TLV2_Complete();

            // we are going to ask for a report

            str = tlv2GetRspParam("goodPackets");
            if (str.Length > 0) 
            {
                TxRGdPkt = System.Convert.ToUInt32(str);
            }

            // Reads the keys thermCal0 to thermCal3 as signed values. These loops have no
            // empty-string check, so each indexed field has to be present as a number for Convert
            // to succeed.
            for (int i = 0; i < 4; i++)
            {
                str = tlv2GetRspParam(string.Format("thermCal{0}", i));
                TxRTemp[i] = System.Convert.ToInt32(str);
            }
            
            str = tlv2GetRspParam("TxThrPut");
            if (str.Length > 0) 
            {
                TxRput = System.Convert.ToUInt32(str);
            }
            str = tlv2GetRspParam("rssi");
            if (str.Length > 0) 
            {
                rssiDbm = System.Convert.ToDouble(str);
            }
            str = tlv2GetRspParam("gainIdx");
            if (str.Length > 0) 
            {
                TxRGainIdx = System.Convert.ToUInt32(str);
            }
            str = tlv2GetRspParam("dacGain");
            if (str.Length > 0 && !str.Trim().StartsWith("-"))
            {
                TxRDacGain = System.Convert.ToUInt32(str);
            }
            str = tlv2GetRspParam("paCfg");
            if (str.Length > 0) 
            {
                TxRPAcfg = System.Convert.ToUInt32(str);
            }

            // Reads pdadc0 to pdadc3 as unsigned values, with the same requirement that each field
            // be present and numeric.
            for (int i = 0; i < 4; i++)
            {
                str = tlv2GetRspParam(string.Format("pdadc{0}", i));
                TxRpdadc[i] = System.Convert.ToUInt32(str);
            }

            // Reads latestMeasPwrOut0 to latestMeasPwrOut3 in the same way.
            for (int i = 0; i < 4; i++)
            {
                str = tlv2GetRspParam(string.Format("latestMeasPwrOut{0}", i));
                TxRlatestMeasPwrOut[i] = System.Convert.ToUInt32(str);
            }

            // Only the first two temperatures and the first pdadc value are logged. The other
            // slots are returned but not printed.
            logMessage("FTM_WLAN_Pritebex_Tx_Report(" +
                "goodPackets " + TxRGdPkt +
                ", thermCal chain0 " + TxRTemp[0] +
                ", thermCal chain1 " + TxRTemp[1] +
                ", Throughput " + TxRput +
                ", rssi " + rssiDbm +
                ", gainIdx " + TxRGainIdx +
                ", dacGain " + TxRDacGain +
                ", paCfg " + TxRPAcfg +
                ", pdadc for chain 0 " + TxRpdadc[0] +
                ")");
        }

        /// <summary>
        /// Asks the device for its customer OTP data and returns the custData field as received. If
        /// the field is empty, custData is an empty string.
        /// </summary>
        public override void CustOtpRead(out string custData)
        {
            Phone phone = Phone.PhoneInstance;
            custData = string.Empty;

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Gen6_TestMode.WLAN_FTM_OTP_CUST_READ);
            phone.FTM_WLAN_TLV2_Complete();

            String str = tlv2GetRspParam("custData");

            if (str.Length > 0)
            {
                custData = str;
            }
        }

        /// <summary>
        /// Writes custData at offsetAddr with custDataSize sent alongside it. Returns true only
        /// when the device replies with writeStatus 0.
        /// </summary>
        public override bool CustOtpWrite(uint offsetAddr, string custData, uint custDataSize)
        {
            Phone phone = Phone.PhoneInstance;
            String str;
            // Starting at 1 means a response with no writeStatus field counts as a failure.
            uint writeStatus = 1; //default return value for failure

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Gen6_TestMode.WLAN_FTM_OTP_CUST_WRITE);
            str = System.Convert.ToString(offsetAddr);
            tlv2AddRspParam("offsetAddr", str);
            str = System.Convert.ToString(custDataSize);
            tlv2AddRspParam("custDataSize", str);
            // The data string is passed through unchanged, without decimal conversion.
            tlv2AddRspParam("custData", custData);

            phone.FTM_WLAN_TLV2_Complete();

            str = tlv2GetRspParam("writeStatus");
            if (str.Length > 0) 
            {
                writeStatus = (System.Convert.ToUInt32(str));
            }

            // Any nonzero status, such as 1 or 2, returns false.
            if (writeStatus != 0)
            {
                return false;
            }

            return true;
        }

        public override  bool WriteOtpStream(uint otpValue)
        {
            return true;
        }

        /// <summary>
        /// Queries how large the customer OTP area is. The size stays 0 if the response has no
        /// otpCustSize field.
        /// </summary>
        public override void CustOtpSize (out uint otpCustSize)
        {
            Phone phone = Phone.PhoneInstance;
            otpCustSize = 0;

            //Query the customer Data size from DUT
            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Gen6_TestMode.WLAN_FTM_OTP_CUST_SIZE);
            phone.FTM_WLAN_TLV2_Complete();

            //Retrieve the customer Data size from the response parameters
            String str = tlv2GetRspParam("otpCustSize");

            if (str.Length > 0)
            {
                otpCustSize = System.Convert.ToUInt32(str);
            }

        }

        /// <summary>
        /// Uses the 16-bit command form because this test mode is cast to ushort. The flags go out
        /// in decimal, and the device's status field, defaulting to 0, is returned.
        /// </summary>
        public override void ModifyBdfOtpFlags(uint modifyBdfOtpFlags, out uint status)
        {
            Phone phone = Phone.PhoneInstance;
            status = 0;

            phone.FTM_WLAN_TLV2_Create16((ushort)Phone.WLAN_Gen6_TestMode.WLAN_GEN6_FTM_MODIFY_BDF_OTP_FLAGS);

            String str = System.Convert.ToString(modifyBdfOtpFlags);
            tlv2AddRspParam("modifyBdfOtpFlags", str);

            phone.FTM_WLAN_TLV2_Complete();

            str = tlv2GetRspParam("status");
            if (str.Length > 0) 
            {
                status = (System.Convert.ToUInt32(str));
            }
        }

        /// <summary>
        /// Sends five low-power settings in one 16-bit command and returns the device's status
        /// field, which defaults to 0. The keys use the casing shown, such as "HDLLPFeatureMask"
        /// and "LPFeature".
        /// </summary>
        public override void LowPower(uint lowPowerMode, PhyIDMask phyIdMask, uint lowPowerFeatureMask, uint HDLlpFeatureMask, uint lpFeature, out uint status)
        {
            Phone phone = Phone.PhoneInstance;
            status = 0;

            phone.FTM_WLAN_TLV2_Create16((ushort)Phone.WLAN_Gen6_TestMode.WLAN_GEN6_FTM_OTP_LOW_POWER);

            String str = System.Convert.ToString(lowPowerMode);
            tlv2AddRspParam("lowPowerMode", str);

            // The PHY mask enum is sent as its numeric value in decimal.
            str = System.Convert.ToString((uint)phyIdMask);
            tlv2AddRspParam("phyIdMask", str);

            str = System.Convert.ToString(lowPowerFeatureMask);
            tlv2AddRspParam("lowPowerFeatureMask", str);

            str = System.Convert.ToString(HDLlpFeatureMask);
            tlv2AddRspParam("HDLLPFeatureMask", str);

            str = System.Convert.ToString(lpFeature);
            tlv2AddRspParam("LPFeature", str);

            phone.FTM_WLAN_TLV2_Complete();

            str = tlv2GetRspParam("status");
            if (str.Length > 0) 
            {
                status = (System.Convert.ToUInt32(str));
            }
        }

        /// <summary>
        /// Runs a receive self-test on the given channel with the supplied gain settings and
        /// returns the measured RSSI. The result is 0.0 if the response has no rssi field.
        /// </summary>
        public override void RssiSelfTest(uint channel, uint calTxGain, uint forcedRXIdx, int dacGain, Phone.WLAN_RST_TYPE rstDir, out double rssiDbm)
        {
            Phone phone = Phone.PhoneInstance;
            rssiDbm = 0.0;

            String str;
            uint freqMHz = channel;

            // Channel values below 2000 are converted to MHz here, just as TurnOffTX does, so
            // callers may pass either form.
            if (channel < 2000u)
            {
                freqMHz = (uint)getChanFreqMhz(channel);
            }

            //send command
            phone.FTM_WLAN_TLV2_Create16((ushort)Phone.WLAN_Gen6_TestMode.WLAN_GEN6_FTM_RX_SELF_TEST);

            str = System.Convert.ToString(freqMHz);
            tlv2AddRspParam("channel", str);

            str = System.Convert.ToString(calTxGain);
            tlv2AddRspParam("calTxGain", str);

            str = System.Convert.ToString(forcedRXIdx);
            tlv2AddRspParam("forcedRXIdx", str);

            // dacGain is signed, so a negative gain is sent with its minus sign.
            str = System.Convert.ToString(dacGain);
            tlv2AddRspParam("dacGain", str);

            // The direction enum is sent as its numeric value.
            str = System.Convert.ToString((uint)rstDir);
            tlv2AddRspParam("rstDir", str);

            phone.FTM_WLAN_TLV2_Complete();

            str = tlv2GetRspParam("rssi");
            if (str.Length > 0)
            {
                rssiDbm = System.Convert.ToDouble(str);
            }
        }

        /// <summary>
        /// Asks whether DPD has completed for this object's PHYID. Returns the dpdComplete field,
        /// or 0 when the response lacks it.
        /// </summary>
        public override void dpdComplete(out uint dpdStatus)
        {
            Phone phone = Phone.PhoneInstance;
            dpdStatus = 0;

            //Provide the DPD PhyID to the DUT
            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Gen6_TestMode.WLAN_GEN6_FTM_DPDCOMPLETE); 
            // The PHY id comes from instance state rather than a parameter, so it must be set
            // before this call.
            String str = System.Convert.ToString((int)PHYID);  // the PHY id to ask about
            tlv2AddRspParam("phyId", str);
            phone.FTM_WLAN_TLV2_Complete();

            str = tlv2GetRspParam("dpdComplete");
            if (str.Length > 0)
            {
                dpdStatus = System.Convert.ToUInt32(str);
            }
        }
        /// <summary>
        /// Sends a loopback timing index, an attenuation and a lookup table index in one DPD tune
        /// command, and returns the status field, which defaults to 0.
        /// </summary>
        public override void dpdtune_loopbacktiming(uint dpd_loopback_timing_idx, int dpd_loopback_attenuation, uint dpd_glut_idx, out uint status)
        {
            Phone phone = Phone.PhoneInstance;
            status = 0;

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Gen6_TestMode.WLAN_GEN6_FTM_DPDTUNE); 

            String str = System.Convert.ToString(dpd_loopback_timing_idx);
            tlv2AddRspParam("dpd_loopback_timing_idx", str);

            // The attenuation is signed and is sent in decimal, with a minus sign when it is
            // negative.
            str = System.Convert.ToString(dpd_loopback_attenuation);
            tlv2AddRspParam("dpd_loopback_attenuation", str);

            str = System.Convert.ToString(dpd_glut_idx);
            tlv2AddRspParam("dpd_glut_idx", str);

            phone.FTM_WLAN_TLV2_Complete();

            str = tlv2GetRspParam("status");
            if (str.Length > 0)
            {
                status = System.Convert.ToUInt32(str);
            }
        }
        /// <summary>
        /// Sends a parameterless command and reads two fields from its response: the training
        /// quality and a status. Each defaults to 0.
        /// </summary>
        public override void dpdtune_TrainingQuality(out uint dpd_training_quality, out uint status)
        {
            Phone phone = Phone.PhoneInstance;
            status = 0;
            dpd_training_quality = 0;

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Gen6_TestMode.WLAN_GEN6_FTM_DPDTUNE_GET_QUALITY); 

            phone.FTM_WLAN_TLV2_Complete();

            String str = tlv2GetRspParam("dpd_training_quality");
            if (str.Length > 0)
            {
                dpd_training_quality = System.Convert.ToUInt32(str);
            }

            str = tlv2GetRspParam("status");
            if (str.Length > 0)
            {
                status = System.Convert.ToUInt32(str);
            }
        }
        /// <summary>
        /// Sets the loopback attenuation and table index without a timing index, and returns the
        /// status field, which defaults to 0.
        /// </summary>
        public override void dpdtune_loopbackatten(int dpd_loopback_attenuation, uint dpd_glut_idx, out uint status)
        {
            Phone phone = Phone.PhoneInstance;
            status = 0;

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Gen6_TestMode.WLAN_GEN6_FTM_DPDTUNE_SET_ATTN); 

            String str = System.Convert.ToString(dpd_loopback_attenuation);
            tlv2AddRspParam("dpd_loopback_attenuation", str);

            str = System.Convert.ToString(dpd_glut_idx);
            tlv2AddRspParam("dpd_glut_idx", str);

            phone.FTM_WLAN_TLV2_Complete();

            str = tlv2GetRspParam("status");
            if (str.Length > 0)
            {
                status = System.Convert.ToUInt32(str);
            }
        }
        /// <summary>
        /// Reads a signed output power along with a status. Both default to 0 when absent.
        /// </summary>
        public override void dpdtune_AGC2PWR(out int dpd_agc2_outputpower, out uint status)
        {
            Phone phone = Phone.PhoneInstance;
            status = 0;
            dpd_agc2_outputpower = 0;

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Gen6_TestMode.WLAN_GEN6_FTM_DPDTUNE_GET_AGC2PWR); 
            phone.FTM_WLAN_TLV2_Complete();

            String str = tlv2GetRspParam("dpd_agc2_outputpower");
            if (str.Length > 0)
            {
                // Parsed as Int32, so negative power values are accepted.
                dpd_agc2_outputpower = System.Convert.ToInt32(str);
            }

            str = tlv2GetRspParam("status");
            if (str.Length > 0)
            {
                status = System.Convert.ToUInt32(str);
            }

        }

        /// <summary>
        /// Sends an address, a value, an operation code and a size for a PCIe config access. No
        /// response field is read, so the caller gets no success indication.
        /// </summary>
        public override void PcieConfigWrite(uint pcieAddr, uint pcieValue, uint operation, uint size)
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Gen6_TestMode.WLAN_GEN6_FTM_WRITE_PCIE);

            String str = System.Convert.ToString(pcieAddr);
            tlv2AddRspParam("pcieAddr", str);
            str = System.Convert.ToString(pcieValue);
            tlv2AddRspParam("pcieValue", str);
            str = System.Convert.ToString(operation);
            tlv2AddRspParam("operation", str);
            str = System.Convert.ToString(size);
            tlv2AddRspParam("size", str);

            phone.FTM_WLAN_TLV2_Complete();
        }

        /// <summary>
        /// Asks the device for the target power of a PHY, frequency, rate and user mode. Returns
        /// the tgtPwr field, or 0 when it is absent.
        /// </summary>
        public override void GetTgtPwr(uint freq, uint rateBitIdx, uint userMode, PhyID phyId, out uint tgtPwr)
        {
            Phone phone = Phone.PhoneInstance;
            String str;
            tgtPwr = 0;

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Gen6_TestMode.WLAN_GEN6_FTM_GET_TGT_PWR); 

            str = System.Convert.ToString((int)phyId);
            tlv2AddRspParam("phyId", str);
            str = System.Convert.ToString(freq);
            tlv2AddRspParam("freq", str);

            // convert to actual esoteric rate
            Phone.TCMD_WLAN_MODE mode;
            // The caller's rate index is cast to a WLAN_DataRate and mapped to the TLV rate code
            // that is actually sent. The mode output of this mapping is not used.
            Phone.WLAN_tlvDataRate rate = getTLVdataRate((Phone.WLAN_DataRate)rateBitIdx, false,out mode); 

            str = System.Convert.ToString((uint) rate);
            tlv2AddRspParam("rateBit", str);
            str = System.Convert.ToString(userMode);
            tlv2AddRspParam("userMode", str);

            phone.FTM_WLAN_TLV2_Complete();

            // The target power is parsed as unsigned and passed through without scaling.
            str = tlv2GetRspParam("tgtPwr");
            if (str.Length > 0)
            {
                tgtPwr = (System.Convert.ToUInt32(str));
            }
        }

        /// <summary>
        /// Fills a 16-byte buffer from the device and decodes all 16 bytes as UTF-8. Always returns
        /// true.
        /// </summary>
        public override bool GetFwVersion(out string fwVersion)
        {
            Phone phone = Phone.PhoneInstance;
            fwVersion = string.Empty;
            byte[] ver = new byte[16];
            phone.FTM_WLAN_GetFwVersion(ver);
            
            System.Text.Encoding enc = System.Text.Encoding.UTF8;
            System.Text.Decoder dec = enc.GetDecoder();
            // The whole buffer is decoded, so any zero padding becomes NUL characters that stay in
            // the returned string.
            int charCount = dec.GetCharCount(ver, 0, 16);
            char[] chars = new char[charCount];
            charCount = dec.GetChars(ver, 0, 16, chars, 0);
            String fwVerStr = new String(chars, 0, charCount);
            fwVersion = fwVerStr;
            logMessage("UTF version : " + fwVersion);
            return true;
        }

        /// <summary>
        /// Only stores the two flags in instance fields. Nothing is sent to the device here.
        /// </summary>
        public override void SetNFECAL(bool NFCal, bool DTIM)
        {
            NFECAL = NFCal;
            DTIM_mode = DTIM;
        }

        #endregion
    }
}
