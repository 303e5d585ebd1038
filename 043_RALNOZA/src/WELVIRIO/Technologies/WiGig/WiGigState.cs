/*
 * Two plain state holders for WiGig settings: one for baseband packet, tone and calibration values
 * plus a TX flag, and one for RF element arrays, sector settings and a baseband channel and tone.
 * Each constructor copies its arguments one to one into the same-named properties, with no
 * validation, and every property stays publicly settable afterwards.
 */
namespace RALNOZA.QRCT.Technologies.WiGig
{
    public class WiGigDutBbState
    {
        /// <summary>
        /// Fifteen of the sixteen parameters are int, so arguments passed out of position still
        /// compile; keep callers in exactly this order, which matches the property list below.
        /// </summary>
        public WiGigDutBbState(int numberOfPackets, int silence, int length,
            int sendToneIFreq, int sendToneQFrew, int sendToneMaxVal,
            int cal_IQ_I, int cal_IQ_Q, int cal_DC_I, int cal_DC_Q,
            int cal_LO_I, int cal_LO_Q, int cal_D_Attn_I, int cal_D_Attn_Q, bool enableTX, int mcsPower)
        {
            this.NumberOfPackets = numberOfPackets;
            this.Silence = silence;
            this.Length = length;
            this.SendToneIFreq = sendToneIFreq;
            this.SendToneQFrew = sendToneQFrew;
            this.SendToneMaxVal = sendToneMaxVal;
            this.Cal_IQ_I = cal_IQ_I;
            this.Cal_IQ_Q = cal_IQ_Q;
            this.Cal_DC_I = cal_DC_I;
            this.Cal_DC_Q = cal_DC_Q;
            this.Cal_LO_I = cal_LO_I;
            this.Cal_LO_Q = cal_LO_Q;
            this.Cal_D_Attn_I = cal_D_Attn_I;
            this.Cal_D_Attn_Q = cal_D_Attn_Q;
            this.EnableTX = enableTX;
            this.McsPower = mcsPower;
        }


        public int NumberOfPackets { get; set; }
        public int Silence { get; set; }

        public int Length { get; set; }

        public int SendToneIFreq { get; set; }
        public int SendToneQFrew { get; set; }
        public int SendToneMaxVal { get; set; }
        public int Cal_IQ_I { get; set; }
        public int Cal_IQ_Q { get; set; }
        public int Cal_DC_I { get; set; }
        public int Cal_DC_Q { get; set; }
        public int Cal_LO_I { get; set; }
        public int Cal_LO_Q { get; set; }
        public int Cal_D_Attn_I { get; set; }
        public int Cal_D_Attn_Q { get; set; }
        public bool EnableTX { get; set; }
        public int McsPower { get; set; }
    }

    public class WiGigDutRfState
    {
        public string ModuleType { get; set; }
        /// <summary>
        /// These arrays have no enforced length or relation to each other; their element types
        /// match the Pa, Phase and Gain arrays of WiGigMimezoUserControl.
        /// </summary>
        public bool[] PaOnOff { get; set; }
        public int[] PhaseArray { get; set; }
        public int[] PhaseOffsetArray { get; set; }
        public string[] GainArray { get; set; }
        public int[] GainOffsetArray { get; set; }
        public int SectorNumber { get; set; }
        public int SectorGain { get; set; }
        public string BaseBandChannel { get; set; }
        public float BaseBandFreqCw { get; set; }
        public bool BaseBandToneOnOff { get; set; }

        /// <summary>
        /// Arrays are stored by reference, not copied, so a caller that later changes an array it
        /// passed in changes this state too; null arrays are accepted.
        /// </summary>
        public WiGigDutRfState (
            string moduleType, bool[] paOnOff, int[] phaseArray, int[] phaseOffsetArray, string[] gainArray, int[] gainOffsetArray,
            int sectorNumber, int sectorGain, string baseBandChannel, float baseBandFreqCw, bool baseBandToneOnOff
            )
        {
            this.ModuleType = moduleType;
            this.PaOnOff = paOnOff;
            this.PhaseArray = phaseArray;
            this.PhaseOffsetArray = phaseOffsetArray;
            this.GainArray = gainArray;
            this.GainOffsetArray = gainOffsetArray;
            this.SectorNumber = sectorNumber;
            this.SectorGain = sectorGain;
            this.BaseBandChannel = baseBandChannel;
            this.BaseBandFreqCw = baseBandFreqCw;
            this.BaseBandToneOnOff = baseBandToneOnOff;
        }
        
    }
}
