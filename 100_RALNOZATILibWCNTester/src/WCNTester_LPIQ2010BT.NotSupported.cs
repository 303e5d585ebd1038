using System;

namespace RALNOZA.TILib.WCNTester
{
    // The calls of the newer BT and BLE interfaces that IQmeasure's Bluetooth analysis on the
    // IQ2010 has no measurement for.
    public partial class WCNTester_LPIQ2010BT
    {
        public double MeasureDeltaF2Average(double txChannel, BTPacketType packetType) { throw new NotSupportedException(); }
        public void MeasureACPAllChannels(BTPacketType packetType, out double[] results) { throw new NotSupportedException(); }
        public double MeasureEDRDifferentialPhaseEncoding(BTPacketType packetType) { throw new NotSupportedException(); }
        public void MeasureEDR_ALL(BTPacketType packetType, out double AvgPower, out double RelativeTxPower, out double DEVM99Percent, out double EDRAverageDEVM, out double EDRPeakDEVM, out double Omega_i, out double Omega_o, out double Omega_i_o) { throw new NotSupportedException(); }
        public void MeasureFrequencyRange(BTPacketType packetType, out double lowestFrequency, out double highestFrequency) { throw new NotSupportedException(); }
        public void LE_MeasureInbandEmissionAllChannels(ACPChannelMode channelMode, out double[] results, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY) { throw new NotSupportedException(); }
        public void SetCTEtypeslotDuration(LECTEType type, LECTESlotDuration duration) { throw new NotSupportedException(); }
        public void SetLEStableModulation(bool useStableModulation) { throw new NotSupportedException(); }
    }
}
