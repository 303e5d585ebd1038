using System;
using System.Collections.Generic;
using RALNOZA.TILib.GenericInterface;

namespace RALNOZA.TILib.WCNTester
{
    // The calls of the newer BT, BT_NS and BLE interfaces the N4010A's BT analyzer has no
    // measurement for (it measures basic rate and EDR packets only); the tester describes its
    // optional configuration items (GetItemInfoList) but takes none from the caller.
    public partial class WCNTester_AgilentN4010ABT
    {
        public bool IsEntryValid(string key, string value) { throw new NotSupportedException(); }
        public void SetItemInfo(string key, string value) { throw new NotSupportedException(); }
        public Type GetUnderlyingType() { throw new NotSupportedException(); }
        public double MeasureDeltaF2Average(double txChannel, BTPacketType packetType) { throw new NotSupportedException(); }
        public void MeasureACPAllChannels(BTPacketType packetType, out double[] results) { throw new NotSupportedException(); }
        public double MeasureEDRDifferentialPhaseEncoding(BTPacketType packetType) { throw new NotSupportedException(); }
        public void MeasureEDR_ALL(BTPacketType packetType, out double AvgPower, out double RelativeTxPower, out double DEVM99Percent, out double EDRAverageDEVM, out double EDRPeakDEVM, out double Omega_i, out double Omega_o, out double Omega_i_o) { throw new NotSupportedException(); }
        public void MeasureFrequencyRange(BTPacketType packetType, out double lowestFrequency, out double highestFrequency) { throw new NotSupportedException(); }
        public void SaveVSASignalFileCapture(bool saveCapture, string folderLocation) { throw new NotSupportedException(); }
        public double LE_MeasureOutputPower(int txChannel, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY) { throw new NotSupportedException(); }
        public double LE_MeasureDeltaF1Average(int txChannel, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY) { throw new NotSupportedException(); }
        public double LE_MeasureDeltaF2Max(int txChannel, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY) { throw new NotSupportedException(); }
        public double LE_MeasureDeltaF2Average(int txChannel, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY) { throw new NotSupportedException(); }
        public void LE_MeasureDeltaF2CarrierFrequencyAndDrift(int txChannel, out double deltaF2, out double frequencyOffset, out double frequencyDrift, out double maxDriftRate, out double initialFrequencyOffset, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY) { throw new NotSupportedException(); }
        public void LE_MeasureCarrierFrequencyAndDrift(int txChannel, out double frequencyOffsetKHz, out double driftFnMaxKHz, out double driftF0_FnMaxKHz, out double driftF1_F0MaxKHz, out double driftF1_Fn5KHz, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY) { throw new NotSupportedException(); }
        public void LE_MeasureInbandEmission(int txChannel, out double[] results, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY) { throw new NotSupportedException(); }
        public void LE_MeasureInbandEmissionAllChannels(ACPChannelMode channelMode, out double[] results, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY) { throw new NotSupportedException(); }
        public void SetCTEtypeslotDuration(LECTEType type, LECTESlotDuration duration) { throw new NotSupportedException(); }
        public void SetLEStableModulation(bool useStableModulation) { throw new NotSupportedException(); }
    }
}
