using System;
using System.Linq;
using QC.QMSLPhone;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// The WiGig device command layer: each call runs the device flow of the same name on
    /// WDelegate-0 through the phone's FTM WiGig link, its parameters joined by ','. The result is
    /// the line to log (the command sent), then the last '|' field of the device's answer split at
    /// ',': index 1 is the flow status ("0x1" on success, else the device's failure text), the
    /// data follow. Without a phone the result is "No Phone Connected" alone.
    /// </summary>
    public class WiGigBusinessLogic
    {
        private const string InterfaceName = "WDelegate-0";

        private Phone phone = Phone.PhoneInstance;

        private string[] RunFlow(string flow, params object[] parameters)
        {
            if (!phone.IsPhoneConnected())
                return new[] { "No Phone Connected" };
            string command = InterfaceName + "|" + flow + (parameters.Length > 0 ? "|" + string.Join(",", parameters) : "");
            string[] fields = phone.FTM_WIGIG_FlowCommand(command).Split('|');
            return new[] { command }.Concat(fields[fields.Length - 1].Split(',')).ToArray();
        }

        public string[] HelloWorldBizLogic() { return RunFlow("HelloWorld"); }

        public string[] Get_DUT_Interfaces() { return RunFlow("Get_DUT_Interfaces"); }

        /// <summary>
        /// 2 FW version, 3 bootloader, 4 RF status, 5 BB chip, 6 RF chip, 7 FW type, 8 board file,
        /// 9 FW error; brd tells whether the device reports a board file.
        /// </summary>
        public string[] Get_StatusBarRefresh(out bool brd)
        {
            string[] status = RunFlow("Get_StatusBarRefresh");
            brd = status.Length > 8 && status[8] != "" && status[8] != "NA";
            return status;
        }

        /// <summary>1: the flows version "a.b.c"; ok when the device gave one.</summary>
        public string[] Get_FlowVersion(out bool ok)
        {
            string[] version = RunFlow("get_version");
            ok = version.Length > 1 && version[1].Split('.').Length == 3;
            return version;
        }

        public string[] Get_Initial_Temperatures() { return RunFlow("Get_Initial_Temperatures"); }

        /// <summary>2 baseband and 3 RF temperature, 4 the baseband sensor code.</summary>
        public string[] Measure_Temperature(object rfId) { return RunFlow("Measure_Temperature", rfId); }

        public string[] BB_SetChannel(object channel) { return RunFlow("BB_SetChannel", channel); }

        public string[] BB_StatusReset() { return RunFlow("BB_StatusReset"); }

        /// <summary>value: a decimal number, written little endian into length bytes.</summary>
        public string[] BB_WriteOTP(int address, int length, string value) { return RunFlow("BB_WriteOTP", address, length, value); }

        /// <summary>2: the bytes, '-' separated ("0x1a-0x0").</summary>
        public string[] BB_ReadOTP(int address, int length) { return RunFlow("BB_ReadOTP", address, length); }

        /// <summary>value: a decimal number, or the bytes ',' separated.</summary>
        public string[] RF_WriteOTP(int rfId, int address, int length, string value) { return RunFlow("RF_WriteOTP", rfId, address, length, value); }

        public string[] RF_ReadOTP(int rfId, int address, int length) { return RunFlow("RF_ReadOTP", rfId, address, length); }

        public string[] RF_SetSectorGain(int rfId, string rfMode, int sector, int sectorGain) { return RunFlow("RF_SetSectorGain", rfId, rfMode, sector, sectorGain); }

        public string[] RF_GainLinueupSet(int rfId, int lineupTableType, int sectorGainIndexTable, int lineup, int sector)
        {
            return RunFlow("RF_GainLinueupSet", rfId, lineupTableType, sectorGainIndexTable, lineup, sector);
        }

        // The QRCT WiGig module's pages.
        public string[] SetCalibAll(object calibrations) { return RunFlow("SetCalibAll", calibrations); }
        public string[] Set_BB_RF_Calib_Lineups(object mode) { return RunFlow("Set_BB_RF_Calib_Lineups", mode); }
        public string[] RunFastStateFunctions(object state) { return RunFlow("RunFastStateFunctions", state); }
        public string[] Tone_config(object mode, object i, object q, object toneIndex, object bleSel) { return RunFlow("Tone_config", mode, i, q, toneIndex, bleSel); }
        public string[] BB_SetWorkMode(object mode, object xif) { return RunFlow("BB_SetWorkMode", mode, xif); }
        public string[] BB_SetDiversity(object xifList) { return RunFlow("BB_SetDiversity", xifList); }
        public string[] BB_SetTxRow(object xif, object row) { return RunFlow("BB_SetTxRow", xif, row); }
        public string[] BB_RxBandLoc_Set(object bandLoc) { return RunFlow("BB_RxBandLoc_Set", bandLoc); }
        public string[] BB_SendPacket(object count, object silence, object length, object mcs, object cb2, object channelType)
        {
            return RunFlow("BB_SendPacket", count, silence, length, mcs, cb2, channelType);
        }
        public string[] BB_TxCalib_IQ(object row, object i, object q) { return RunFlow("BB_TxCalib_IQ", row, i, q); }
        public string[] BB_TxCalib_DC(object row, object i, object q) { return RunFlow("BB_TxCalib_DC", row, i, q); }
        public string[] BB_TxCalib_Dattn(object row, object i, object q) { return RunFlow("BB_TxCalib_Dattn", row, i, q); }
        public string[] BB_SetDAC(object row, object xif, object value) { return RunFlow("BB_SetDAC", row, xif, value); }
        public string[] BB_EnableDAC(object enable) { return RunFlow("BB_EnableDAC", enable); }
        public string[] BB_SetIFCommonStgGain(object row, object stage, object gain, object pwdn) { return RunFlow("BB_SetIFCommonStgGain", row, stage, gain, pwdn); }
        public string[] BB_SetIFGC(object row, object gc) { return RunFlow("BB_SetIFGC", row, gc); }
        public string[] BB_SetIFMuxStgGain(object xif, object row, object stg1, object stg2, object stg3) { return RunFlow("BB_SetIFMuxStgGain", xif, row, stg1, stg2, stg3); }
        public string[] BB_SetIFMuxStgPwdn(object mode, object xif, object stage, object pwdn) { return RunFlow("BB_SetIFMuxStgPwdn", mode, xif, stage, pwdn); }
        public string[] BB_SetIFMuxGC(object xif, object row, object gc) { return RunFlow("BB_SetIFMuxGC", xif, row, gc); }
        public string[] BB_SetLOGcMuxConfig(object lo, object mode, object gc) { return RunFlow("BB_SetLOGcMuxConfig", lo, mode, gc); }
        public string[] BB_SetLOPowerCalib(object row, object xifGc, object gcBias, object loGc) { return RunFlow("BB_SetLOPowerCalib", row, xifGc, gcBias, loGc); }
        public string[] BB_LO_MuxCSBUF12(object dc, object dcOn) { return RunFlow("BB_LO_MuxCSBUF12", dc, dcOn); }
        public string[] BB_LO_MuxCS24(object cs, object mux, object pwdn, object dcOn) { return RunFlow("BB_LO_MuxCS24", cs, mux, pwdn, dcOn); }
        public string[] BB_LO_MuxCS48(object cs, object xif, object dcOn) { return RunFlow("BB_LO_MuxCS48", cs, xif, dcOn); }
        public string[] BB_LO_MuxXifPwdn(object cs, object xif, object pwdn) { return RunFlow("BB_LO_MuxXifPwdn", cs, xif, pwdn); }
        public string[] BB_GetTopRefresh() { return RunFlow("BB_GetTopRefresh"); }
        public string[] BB_GetTxRefresh(object xif) { return RunFlow("BB_GetTxRefresh", xif); }
        public string[] BB_GetRxRefresh() { return RunFlow("BB_GetRxRefresh"); }
        public string[] BB_SetRxAgc(object enable, object gain) { return RunFlow("BB_SetRxAgc", enable, gain); }
        public string[] BB_ClearRxStatistics() { return RunFlow("BB_ClearRxStatistics"); }
        public string[] BB_GetRxStatistics() { return RunFlow("BB_GetRxStatistics"); }
        public string[] BB_SetRxConfigureFullStatistic() { return RunFlow("BB_SetRxConfigureFullStatistic"); }
        public string[] BB_GetRxFullStatistics(object packets) { return RunFlow("BB_GetRxFullStatistics", packets); }
        public string[] RF_Set_Active_RFC(object rfId) { return RunFlow("RF_Set_Active_RFC", rfId); }
        public string[] RF_Get_Calib_lineupindex(object rfId) { return RunFlow("RF_Get_Calib_lineupindex", rfId); }
        public string[] RF_CommonEDRGainSet(object rfId, object gainIndex, object edge, object dist, object row) { return RunFlow("RF_CommonEDRGainSet", rfId, gainIndex, edge, dist, row); }
        public string[] RF_GainLinueupGet(object rfId, object table, object gainIndex) { return RunFlow("RF_GainLinueupGet", rfId, table, gainIndex); }
        public string[] RF_SectorChainSet(object rfId, object sector, object rfMode, object chain, object edge, object phase, object dist, object sectorGain)
        {
            return RunFlow("RF_SectorChainSet", rfId, sector, rfMode, chain, edge, phase, dist, sectorGain);
        }
        public string[] RF_PhaseShiftAllPSH(object rfId, object phase) { return RunFlow("RF_PhaseShiftAllPSH", rfId, phase); }
        public string[] RF_Tx_Power_Measure_TSSI(object rfId, object a0, object a1, object a2, object a3, object gainIndex)
        {
            return RunFlow("RF_Tx_Power_Measure_TSSI", rfId, a0, a1, a2, a3, gainIndex);
        }
        public string[] RF_TPC_Calc_Power_Offset(object rfId, object mask, object max, object target, object gainIndex)
        {
            return RunFlow("RF_TPC_Calc_Power_Offset", rfId, mask, max, target, gainIndex);
        }
    }
}
