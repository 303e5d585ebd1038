// Stand-in for NI's 802.11 WLAN generation example program
// (NationalInstruments.Examples.ni80211WLANGeneration.MainForm; the members the NI Trident WLAN
// tester calls). The form drives the four generator chains of the chassis: the frequency, levels,
// modulation, chain mask and RF state it is given are kept, and the analysis form of the same
// chassis sees them (its inputs are cabled to these outputs).
using System.Collections.Generic;

namespace NationalInstruments.Examples.ni80211WLANGeneration
{
    public class MainForm
    {
        internal class Output
        {
            public double FrequencyMHz;
            public double[] LevelsDbm = new double[4];
            public ni80211WLANBTMeasure.MainForm.WLAN_RATE Rate;
            public int ChainMask = 1;
            public bool RfOn;
            public int Frames;
        }

        // The main signal and the blocker, as the chassis holds them.
        internal static readonly Output Main = new Output(), Blocker = new Output();

        private readonly Dictionary<string, string> config = new Dictionary<string, string>();

        public MainForm(ni80211WLANBTMeasure.MainForm.WLAN_RATE rate)
        {
            Main.Rate = rate;
        }

        private static Output Of(bool blocker)
        {
            return blocker ? Blocker : Main;
        }

        public void SetConfig(string key, string keyValue)
        {
            config[key] = keyValue;
        }

        public void VSGSet(bool blocker, double frequencyMHz, double[] levelsDbm)
        {
            Output o = Of(blocker);
            o.FrequencyMHz = frequencyMHz;
            levelsDbm.CopyTo(o.LevelsDbm, 0);
        }

        public void SetVSGModulation(bool blocker, ni80211WLANBTMeasure.MainForm.WLAN_RATE rate, int chainMask)
        {
            Output o = Of(blocker);
            o.Rate = rate;
            o.ChainMask = chainMask;
        }

        public void VSGEnableRF(bool blocker, bool rfEnable, int numOfFramesZeroForContinuous)
        {
            Output o = Of(blocker);
            o.RfOn = rfEnable;
            o.Frames = numOfFramesZeroForContinuous;
        }

        /// <summary>A burst of frames is sent once started; a continuous signal never is.</summary>
        public bool VSGSentDone()
        {
            return Main.RfOn && Main.Frames > 0;
        }
    }
}
