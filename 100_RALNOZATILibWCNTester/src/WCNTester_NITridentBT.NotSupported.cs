using System;
using System.Collections.Generic;
using RALNOZA.TILib.GenericInterface;

namespace RALNOZA.TILib.WCNTester
{
    // The calls the NI Trident BT analysis and generation forms have no measurement for; the tester
    // has no RF port routing and describes no optional configuration items.
    public partial class WCNTester_NITridentBT
    {
        public void SetRFPortRouting(RFPortRouting routingOption) { }
        public List<IOptionalConfigInfo_ItemInfo> GetItemInfoList() { throw new NotSupportedException(); }
        public bool IsEntryValid(string key, string value) { throw new NotSupportedException(); }
        public void SetItemInfo(string key, string value) { throw new NotSupportedException(); }
        public Type GetUnderlyingType() { throw new NotSupportedException(); }
        public double MeasureDeltaF2Average(double txChannel, BTPacketType packetType) { throw new NotSupportedException(); }
        public void MeasureACPAllChannels(BTPacketType packetType, out double[] results) { throw new NotSupportedException(); }
        public double MeasureEDRDifferentialPhaseEncoding(BTPacketType packetType) { throw new NotSupportedException(); }
        public void MeasureEDR_ALL(BTPacketType packetType, out double AvgPower, out double RelativeTxPower, out double DEVM99Percent, out double EDRAverageDEVM, out double EDRPeakDEVM, out double Omega_i, out double Omega_o, out double Omega_i_o) { throw new NotSupportedException(); }
        public void MeasureFrequencyRange(BTPacketType packetType, out double lowestFrequency, out double highestFrequency) { throw new NotSupportedException(); }
        public void MeasurePower_InitialCarrierFrequencyTolerance_20dBBandwidth_ACP(int txChannel, BTPacketType packetType, out double PowerdBm, out double FrequencyTolerance, out double FH_FL, out double[] results) { throw new NotSupportedException(); }
        public void SaveVSASignalFileCapture(bool saveCapture, string folderLocation) { throw new NotSupportedException(); }
        public double LE_MeasureDeltaF2Average(int txChannel, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY) { throw new NotSupportedException(); }
        public void LE_MeasureInbandEmission(int txChannel, out double[] results, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY) { throw new NotSupportedException(); }
        public void LE_MeasureInbandEmissionAllChannels(ACPChannelMode channelMode, out double[] results, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY) { throw new NotSupportedException(); }
        public void SetCTEtypeslotDuration(LECTEType type, LECTESlotDuration duration) { throw new NotSupportedException(); }
        public void SetLEStableModulation(bool useStableModulation) { throw new NotSupportedException(); }
    }
}
