/*
 * Declares the result structs that MeasureGFSK_BER_FER and MeasureEDRBERFloorSensitivity fill
 * through out parameters. Each carries a validResult flag separate from passFail and keeps packet
 * counts as double.
 */
namespace RALNOZA.TILib.WCNTester
{
    public struct GFSKSensitivityResults
    {
        public bool validResult;
        public double OverallBER;
        public double OverallFER;
        public double pktsSent;
        public double pktsReceived;
        public double LPR;
        public double HEC;
        public double CRC;
        public bool passFail;
    }

    public struct EDRBERFloorResults
    {
        public bool validResult;
        public double OverallBER;
        public double OverallCRCFER;
        public double OverallLengthFER;
        public double OverallLostPktsFER;
        public double BitsInError;
        public double PacketsSent;
        public double PacektsReceived;
        public double PktsInError;
        public bool passFail;
    }
}
