using System.Collections.Generic;
using RALNOZA.TILib.GenericInterface;
using RALNOZA.TILib.CustomException;

namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_CMW500FM : WCNTester_CMW500Common, IWCNTesterInterface_FM
    {
        public void SetupMonoFmSignal(uint carrierFreqHz, double carrierPowerdBm, uint totalFmDeviationHz, FM_PREEMPHASIS preEmphasis, double audioToneFreqHz)
        {
            SetRFPortVSA("BLUetooth");

            string key = "FM_WF_Filename";
            string fmWaveForm = GetWavefileName(key);

            // A null or empty waveform name from the settings throws rather than leaving the
            // generator on its previous signal.
            if (!(string.IsNullOrEmpty(fmWaveForm)))
            {
                // Output is switched off before the waveform load and retune so nothing is
                // radiated with a half-applied setup; it is switched back on only after both
                // succeed.
                VSGEnableRF(false);
                VSGLoadwaveform(fmWaveForm);
                // The generator takes MHz, so 98100000 Hz becomes 98.1.
                VSGSet((carrierFreqHz / 1000000.0), carrierPowerdBm);
                VSGEnableRF(true);
            }
            else
            {
                throw new TILibException(string.Format("Failed to find waveform in instrument config file based this {0}", key));
            }
        }

        public void StopFmVsg()
        {
            VSGEnableRF(false);
        }


        public List<IOptionalConfigInfo_ItemInfo> GetItemInfoList()
        {
            var retList = new List<IOptionalConfigInfo_ItemInfo>();
            var item = new IOptionalConfigInfo_ItemInfo();
            foreach (var keyvaluepair in OptionalConfigureInfoList)
            {
                item.name = keyvaluepair.Key;
                item.defaultValue = keyvaluepair.Value;
                retList.Add(item);
            }
            return retList;
        }
    }
}
