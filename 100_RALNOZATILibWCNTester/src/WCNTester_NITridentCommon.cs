/*
 * Provides an abstract base for wireless testers that turns the library's WLAN_RATE values into
 * the MainForm.WLAN_RATE values of the measurement example. It also offers a connect check for
 * WLAN use, refuses every arbitrary-waveform call, and reads optional string settings for
 * subclasses. The two rate switches are pure lookups with no shared state, and they fall back to
 * the same default. The connect check reads only the current user's registry and keeps nothing
 * from it. HWInterface and OptionalConfigureInfoList are plain settable references.
 * OptionalConfigureInfoList must be assigned before a subclass calls GetConfigOptionString,
 * because nothing here initializes it.
 */
using System.Collections.Generic;
using Microsoft.Win32;
using RALNOZA.TILib.HWInterface;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.PowerMeter;
using RALNOZA.TILib.WCNTester;
using NationalInstruments.Examples.ni80211WLANBTMeasure;

namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// Abstract, so only subclasses are instantiated; every method shown is concrete and
    /// non-virtual, and subclasses inherit them unchanged.
    /// </summary>
    public abstract class WCNTester_NITridentCommon : GenericInstrumentWithDeepConfig, IInstrument
    {
        /// <summary>
        /// Backing field for HWInterface; nothing in this class creates, replaces or releases the
        /// object it refers to.
        /// </summary>
        IHWInterface hwInterface;
        public IHWInterface HWInterface { get { return hwInterface; } set { hwInterface = value; } }
        /// <summary>
        /// Maps option names to string values for GetConfigOptionString. No code here assigns it,
        /// so it stays null until a caller or subclass sets OptionalConfigureInfoList.
        /// </summary>
        Dictionary<string, string> optionalConfigureInfoList;
        public Dictionary<string, string> OptionalConfigureInfoList { get { return optionalConfigureInfoList; } set { optionalConfigureInfoList = value; } }

        /// <summary>
        /// With the default wlan = false the method returns at once without touching the registry.
        /// With true, it either completes quietly or throws WCNCustomException, depending only on
        /// the registry read below.
        /// </summary>
        public void ConnectToTester(bool wlan = false)
        {
            // Only WLAN callers must pass the registry check; a call made with wlan left at false
            // succeeds even on a machine where the key is absent.
            if (wlan)
            {
                // To be compliant with TILIB, only accept SCPI protocol
                try
                {
                    // OpenSubKey opens the subkey read-only and returns null when it does not
                    // exist. In that case the GetValue call on the next line throws
                    // NullReferenceException, which the catch below turns into the protocol
                    // message.
                    RegistryKey rgKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Talvavan\Scpi2Dll");
                    // GetValue returns an object, and the (int) cast unboxes it. A missing value
                    // gives null, and unboxing null throws NullReferenceException. A value stored
                    // as a string or as a 64-bit number throws InvalidCastException. Only a 32-bit
                    // DWORD lets the try block finish.
                    int portProtocol = (int)(rgKey.GetValue("1040"));
                }
                catch
                {
                    // The bare catch takes every exception type from the two lines above, so all
                    // of the registry failures reach the caller as this one WCNCustomException
                    // message.
                    throw new WCNCustomException("NI test instrument is ONLY supported in the SCPI protocol.");
                }
            }
        }

        /// <summary>
        /// The body is empty, so calling it before, after or without ConnectToTester has no effect
        /// and cannot throw.
        /// </summary>
        public void DisconnectToTester()
        {
        }

        /// <summary>
        /// Converts a rate with one switch case per supported value and no arithmetic, so each
        /// mapping can be read off its own line. Any rate without a case returns OFDMRate12M, and a
        /// caller cannot tell that from a genuine 12 Mbps OFDM request. For example,
        /// RATE_11N_HT40_MCS17 returns HT40MCS17, and RATE_11AC_HT80_MCS26 returns OFDMRate12M.
        /// </summary>
        public MainForm.WLAN_RATE niRateEnum(WLAN_RATE rate)
        {
            switch (rate)
            {
                // In the long-preamble 802.11b group, the 1 and 2 Mbps rates map to DSSS names and
                // 5.5 and 11 Mbps map to CCK names, matching the modulation each rate uses.
                case WLAN_RATE.RATE_11B_LONG_1_MBPS: return MainForm.WLAN_RATE.DSSSRate1M;
                case WLAN_RATE.RATE_11B_LONG_2_MBPS: return MainForm.WLAN_RATE.DSSSRate2M;
                case WLAN_RATE.RATE_11B_LONG_5_5_MBPS: return MainForm.WLAN_RATE.CCKRate5_5M;
                case WLAN_RATE.RATE_11B_LONG_11_MBPS: return MainForm.WLAN_RATE.CCKRate11M;

                // The short-preamble group starts at 2 Mbps, matching 802.11b, where 1 Mbps is
                // sent only with the long preamble. Each rate maps to the short-preamble variant
                // of the same DSSS or CCK name.
                case WLAN_RATE.RATE_11B_SHORT_2_MBPS: return MainForm.WLAN_RATE.DSSSShortRate2M;
                case WLAN_RATE.RATE_11B_SHORT_5_5_MBPS: return MainForm.WLAN_RATE.CCKShortRate5_5M;
                case WLAN_RATE.RATE_11B_SHORT_11_MBPS: return MainForm.WLAN_RATE.CCKShortRate11M;

                // The eight 802.11a OFDM rates map one-to-one by data rate, from 6 up to 54 Mbps.
                case WLAN_RATE.RATE_11A_6_MBPS: return MainForm.WLAN_RATE.OFDMRate6M;
                case WLAN_RATE.RATE_11A_9_MBPS: return MainForm.WLAN_RATE.OFDMRate9M;
                case WLAN_RATE.RATE_11A_12_MBPS: return MainForm.WLAN_RATE.OFDMRate12M;
                case WLAN_RATE.RATE_11A_18_MBPS: return MainForm.WLAN_RATE.OFDMRate18M;
                case WLAN_RATE.RATE_11A_24_MBPS: return MainForm.WLAN_RATE.OFDMRate24M;
                case WLAN_RATE.RATE_11A_36_MBPS: return MainForm.WLAN_RATE.OFDMRate36M;
                case WLAN_RATE.RATE_11A_48_MBPS: return MainForm.WLAN_RATE.OFDMRate48M;
                case WLAN_RATE.RATE_11A_54_MBPS: return MainForm.WLAN_RATE.OFDMRate54M;

                // For 802.11n, the MCS index passes through unchanged from 0 to 23. The index
                // covers up to three spatial streams, eight per stream, so the target names carry
                // no separate stream count, unlike the 11ac names further down.
                case WLAN_RATE.RATE_11N_HT20_MCS0: return MainForm.WLAN_RATE.HT20MCS0;
                case WLAN_RATE.RATE_11N_HT20_MCS1: return MainForm.WLAN_RATE.HT20MCS1;
                case WLAN_RATE.RATE_11N_HT20_MCS2: return MainForm.WLAN_RATE.HT20MCS2;
                case WLAN_RATE.RATE_11N_HT20_MCS3: return MainForm.WLAN_RATE.HT20MCS3;
                case WLAN_RATE.RATE_11N_HT20_MCS4: return MainForm.WLAN_RATE.HT20MCS4;
                case WLAN_RATE.RATE_11N_HT20_MCS5: return MainForm.WLAN_RATE.HT20MCS5;
                case WLAN_RATE.RATE_11N_HT20_MCS6: return MainForm.WLAN_RATE.HT20MCS6;
                case WLAN_RATE.RATE_11N_HT20_MCS7: return MainForm.WLAN_RATE.HT20MCS7;

                // MCS8 to MCS15 are the two-stream 802.11n indexes at 20 MHz; they keep their
                // number in the target name.
                case WLAN_RATE.RATE_11N_HT20_MCS8: return MainForm.WLAN_RATE.HT20MCS8;
                case WLAN_RATE.RATE_11N_HT20_MCS9: return MainForm.WLAN_RATE.HT20MCS9;
                case WLAN_RATE.RATE_11N_HT20_MCS10: return MainForm.WLAN_RATE.HT20MCS10;
                case WLAN_RATE.RATE_11N_HT20_MCS11: return MainForm.WLAN_RATE.HT20MCS11;
                case WLAN_RATE.RATE_11N_HT20_MCS12: return MainForm.WLAN_RATE.HT20MCS12;
                case WLAN_RATE.RATE_11N_HT20_MCS13: return MainForm.WLAN_RATE.HT20MCS13;
                case WLAN_RATE.RATE_11N_HT20_MCS14: return MainForm.WLAN_RATE.HT20MCS14;
                case WLAN_RATE.RATE_11N_HT20_MCS15: return MainForm.WLAN_RATE.HT20MCS15;

                // MCS16 to MCS23 are the three-stream 20 MHz indexes, the highest 11n values this
                // switch maps.
                case WLAN_RATE.RATE_11N_HT20_MCS16: return MainForm.WLAN_RATE.HT20MCS16;
                case WLAN_RATE.RATE_11N_HT20_MCS17: return MainForm.WLAN_RATE.HT20MCS17;
                case WLAN_RATE.RATE_11N_HT20_MCS18: return MainForm.WLAN_RATE.HT20MCS18;
                case WLAN_RATE.RATE_11N_HT20_MCS19: return MainForm.WLAN_RATE.HT20MCS19;
                case WLAN_RATE.RATE_11N_HT20_MCS20: return MainForm.WLAN_RATE.HT20MCS20;
                case WLAN_RATE.RATE_11N_HT20_MCS21: return MainForm.WLAN_RATE.HT20MCS21;
                case WLAN_RATE.RATE_11N_HT20_MCS22: return MainForm.WLAN_RATE.HT20MCS22;
                case WLAN_RATE.RATE_11N_HT20_MCS23: return MainForm.WLAN_RATE.HT20MCS23;

                // The 40 MHz 802.11n block repeats the 20 MHz pattern, with the index passed
                // straight through to the HT40 names.
                case WLAN_RATE.RATE_11N_HT40_MCS0: return MainForm.WLAN_RATE.HT40MCS0;
                case WLAN_RATE.RATE_11N_HT40_MCS1: return MainForm.WLAN_RATE.HT40MCS1;
                case WLAN_RATE.RATE_11N_HT40_MCS2: return MainForm.WLAN_RATE.HT40MCS2;
                case WLAN_RATE.RATE_11N_HT40_MCS3: return MainForm.WLAN_RATE.HT40MCS3;
                case WLAN_RATE.RATE_11N_HT40_MCS4: return MainForm.WLAN_RATE.HT40MCS4;
                case WLAN_RATE.RATE_11N_HT40_MCS5: return MainForm.WLAN_RATE.HT40MCS5;
                case WLAN_RATE.RATE_11N_HT40_MCS6: return MainForm.WLAN_RATE.HT40MCS6;
                case WLAN_RATE.RATE_11N_HT40_MCS7: return MainForm.WLAN_RATE.HT40MCS7;

                // The two-stream 40 MHz indexes, MCS8 to MCS15, map one-to-one.
                case WLAN_RATE.RATE_11N_HT40_MCS8: return MainForm.WLAN_RATE.HT40MCS8;
                case WLAN_RATE.RATE_11N_HT40_MCS9: return MainForm.WLAN_RATE.HT40MCS9;
                case WLAN_RATE.RATE_11N_HT40_MCS10: return MainForm.WLAN_RATE.HT40MCS10;
                case WLAN_RATE.RATE_11N_HT40_MCS11: return MainForm.WLAN_RATE.HT40MCS11;
                case WLAN_RATE.RATE_11N_HT40_MCS12: return MainForm.WLAN_RATE.HT40MCS12;
                case WLAN_RATE.RATE_11N_HT40_MCS13: return MainForm.WLAN_RATE.HT40MCS13;
                case WLAN_RATE.RATE_11N_HT40_MCS14: return MainForm.WLAN_RATE.HT40MCS14;
                case WLAN_RATE.RATE_11N_HT40_MCS15: return MainForm.WLAN_RATE.HT40MCS15;

                // The three-stream 40 MHz indexes, MCS16 to MCS23, map one-to-one.
                case WLAN_RATE.RATE_11N_HT40_MCS16: return MainForm.WLAN_RATE.HT40MCS16;
                case WLAN_RATE.RATE_11N_HT40_MCS17: return MainForm.WLAN_RATE.HT40MCS17;
                case WLAN_RATE.RATE_11N_HT40_MCS18: return MainForm.WLAN_RATE.HT40MCS18;
                case WLAN_RATE.RATE_11N_HT40_MCS19: return MainForm.WLAN_RATE.HT40MCS19;
                case WLAN_RATE.RATE_11N_HT40_MCS20: return MainForm.WLAN_RATE.HT40MCS20;
                case WLAN_RATE.RATE_11N_HT40_MCS21: return MainForm.WLAN_RATE.HT40MCS21;
                case WLAN_RATE.RATE_11N_HT40_MCS22: return MainForm.WLAN_RATE.HT40MCS22;
                case WLAN_RATE.RATE_11N_HT40_MCS23: return MainForm.WLAN_RATE.HT40MCS23;

                // The library's 11AC MCS number is ten times the streams less one, plus the MCS:
                // RATE_11AC_HT40_MCS13 becomes VHT40Nss2MCS3.
                case WLAN_RATE.RATE_11AC_HT20_MCS0: return MainForm.WLAN_RATE.VHT20Nss1MCS0;
                case WLAN_RATE.RATE_11AC_HT20_MCS1: return MainForm.WLAN_RATE.VHT20Nss1MCS1;
                case WLAN_RATE.RATE_11AC_HT20_MCS2: return MainForm.WLAN_RATE.VHT20Nss1MCS2;
                case WLAN_RATE.RATE_11AC_HT20_MCS3: return MainForm.WLAN_RATE.VHT20Nss1MCS3;
                case WLAN_RATE.RATE_11AC_HT20_MCS4: return MainForm.WLAN_RATE.VHT20Nss1MCS4;
                case WLAN_RATE.RATE_11AC_HT20_MCS5: return MainForm.WLAN_RATE.VHT20Nss1MCS5;
                case WLAN_RATE.RATE_11AC_HT20_MCS6: return MainForm.WLAN_RATE.VHT20Nss1MCS6;
                case WLAN_RATE.RATE_11AC_HT20_MCS7: return MainForm.WLAN_RATE.VHT20Nss1MCS7;
                case WLAN_RATE.RATE_11AC_HT20_MCS8: return MainForm.WLAN_RATE.VHT20Nss1MCS8;

                // The 20 MHz one-stream group stops at MCS8, and the two-stream group below stops
                // at MCS18. So RATE_11AC_HT20_MCS9 and RATE_11AC_HT20_MCS19 have no case and
                // return OFDMRate12M. In 802.11ac, VHT MCS9 at 20 MHz is allowed with three
                // streams but not with one or two.
                case WLAN_RATE.RATE_11AC_HT20_MCS10: return MainForm.WLAN_RATE.VHT20Nss2MCS0;
                case WLAN_RATE.RATE_11AC_HT20_MCS11: return MainForm.WLAN_RATE.VHT20Nss2MCS1;
                case WLAN_RATE.RATE_11AC_HT20_MCS12: return MainForm.WLAN_RATE.VHT20Nss2MCS2;
                case WLAN_RATE.RATE_11AC_HT20_MCS13: return MainForm.WLAN_RATE.VHT20Nss2MCS3;
                case WLAN_RATE.RATE_11AC_HT20_MCS14: return MainForm.WLAN_RATE.VHT20Nss2MCS4;
                case WLAN_RATE.RATE_11AC_HT20_MCS15: return MainForm.WLAN_RATE.VHT20Nss2MCS5;
                case WLAN_RATE.RATE_11AC_HT20_MCS16: return MainForm.WLAN_RATE.VHT20Nss2MCS6;
                case WLAN_RATE.RATE_11AC_HT20_MCS17: return MainForm.WLAN_RATE.VHT20Nss2MCS7;
                case WLAN_RATE.RATE_11AC_HT20_MCS18: return MainForm.WLAN_RATE.VHT20Nss2MCS8;

                // The three-stream 20 MHz group reaches MCS29. Traced: 29 gives streams 2 + 1 = 3
                // and MCS 9, so the result is VHT20Nss3MCS9.
                case WLAN_RATE.RATE_11AC_HT20_MCS20: return MainForm.WLAN_RATE.VHT20Nss3MCS0;
                case WLAN_RATE.RATE_11AC_HT20_MCS21: return MainForm.WLAN_RATE.VHT20Nss3MCS1;
                case WLAN_RATE.RATE_11AC_HT20_MCS22: return MainForm.WLAN_RATE.VHT20Nss3MCS2;
                case WLAN_RATE.RATE_11AC_HT20_MCS23: return MainForm.WLAN_RATE.VHT20Nss3MCS3;
                case WLAN_RATE.RATE_11AC_HT20_MCS24: return MainForm.WLAN_RATE.VHT20Nss3MCS4;
                case WLAN_RATE.RATE_11AC_HT20_MCS25: return MainForm.WLAN_RATE.VHT20Nss3MCS5;
                case WLAN_RATE.RATE_11AC_HT20_MCS26: return MainForm.WLAN_RATE.VHT20Nss3MCS6;
                case WLAN_RATE.RATE_11AC_HT20_MCS27: return MainForm.WLAN_RATE.VHT20Nss3MCS7;
                case WLAN_RATE.RATE_11AC_HT20_MCS28: return MainForm.WLAN_RATE.VHT20Nss3MCS8;
                case WLAN_RATE.RATE_11AC_HT20_MCS29: return MainForm.WLAN_RATE.VHT20Nss3MCS9;

                // At 40 MHz every group runs through MCS9, so all thirty indexes 0–9, 10–19 and
                // 20–29 have a case.
                case WLAN_RATE.RATE_11AC_HT40_MCS0: return MainForm.WLAN_RATE.VHT40Nss1MCS0;
                case WLAN_RATE.RATE_11AC_HT40_MCS1: return MainForm.WLAN_RATE.VHT40Nss1MCS1;
                case WLAN_RATE.RATE_11AC_HT40_MCS2: return MainForm.WLAN_RATE.VHT40Nss1MCS2;
                case WLAN_RATE.RATE_11AC_HT40_MCS3: return MainForm.WLAN_RATE.VHT40Nss1MCS3;
                case WLAN_RATE.RATE_11AC_HT40_MCS4: return MainForm.WLAN_RATE.VHT40Nss1MCS4;
                case WLAN_RATE.RATE_11AC_HT40_MCS5: return MainForm.WLAN_RATE.VHT40Nss1MCS5;
                case WLAN_RATE.RATE_11AC_HT40_MCS6: return MainForm.WLAN_RATE.VHT40Nss1MCS6;
                case WLAN_RATE.RATE_11AC_HT40_MCS7: return MainForm.WLAN_RATE.VHT40Nss1MCS7;
                case WLAN_RATE.RATE_11AC_HT40_MCS8: return MainForm.WLAN_RATE.VHT40Nss1MCS8;
                case WLAN_RATE.RATE_11AC_HT40_MCS9: return MainForm.WLAN_RATE.VHT40Nss1MCS9;

                // Worked example for this group: RATE_11AC_HT40_MCS19 gives streams 1 + 1 = 2 and
                // MCS 9, so the result is VHT40Nss2MCS9.
                case WLAN_RATE.RATE_11AC_HT40_MCS10: return MainForm.WLAN_RATE.VHT40Nss2MCS0;
                case WLAN_RATE.RATE_11AC_HT40_MCS11: return MainForm.WLAN_RATE.VHT40Nss2MCS1;
                case WLAN_RATE.RATE_11AC_HT40_MCS12: return MainForm.WLAN_RATE.VHT40Nss2MCS2;
                case WLAN_RATE.RATE_11AC_HT40_MCS13: return MainForm.WLAN_RATE.VHT40Nss2MCS3;
                case WLAN_RATE.RATE_11AC_HT40_MCS14: return MainForm.WLAN_RATE.VHT40Nss2MCS4;
                case WLAN_RATE.RATE_11AC_HT40_MCS15: return MainForm.WLAN_RATE.VHT40Nss2MCS5;
                case WLAN_RATE.RATE_11AC_HT40_MCS16: return MainForm.WLAN_RATE.VHT40Nss2MCS6;
                case WLAN_RATE.RATE_11AC_HT40_MCS17: return MainForm.WLAN_RATE.VHT40Nss2MCS7;
                case WLAN_RATE.RATE_11AC_HT40_MCS18: return MainForm.WLAN_RATE.VHT40Nss2MCS8;
                case WLAN_RATE.RATE_11AC_HT40_MCS19: return MainForm.WLAN_RATE.VHT40Nss2MCS9;

                // The three-stream 40 MHz group covers MCS20 to MCS29 with no gaps.
                case WLAN_RATE.RATE_11AC_HT40_MCS20: return MainForm.WLAN_RATE.VHT40Nss3MCS0;
                case WLAN_RATE.RATE_11AC_HT40_MCS21: return MainForm.WLAN_RATE.VHT40Nss3MCS1;
                case WLAN_RATE.RATE_11AC_HT40_MCS22: return MainForm.WLAN_RATE.VHT40Nss3MCS2;
                case WLAN_RATE.RATE_11AC_HT40_MCS23: return MainForm.WLAN_RATE.VHT40Nss3MCS3;
                case WLAN_RATE.RATE_11AC_HT40_MCS24: return MainForm.WLAN_RATE.VHT40Nss3MCS4;
                case WLAN_RATE.RATE_11AC_HT40_MCS25: return MainForm.WLAN_RATE.VHT40Nss3MCS5;
                case WLAN_RATE.RATE_11AC_HT40_MCS26: return MainForm.WLAN_RATE.VHT40Nss3MCS6;
                case WLAN_RATE.RATE_11AC_HT40_MCS27: return MainForm.WLAN_RATE.VHT40Nss3MCS7;
                case WLAN_RATE.RATE_11AC_HT40_MCS28: return MainForm.WLAN_RATE.VHT40Nss3MCS8;
                case WLAN_RATE.RATE_11AC_HT40_MCS29: return MainForm.WLAN_RATE.VHT40Nss3MCS9;

                // The 80 MHz one-stream and two-stream groups are complete from MCS0 to MCS9.
                case WLAN_RATE.RATE_11AC_HT80_MCS0: return MainForm.WLAN_RATE.VHT80Nss1MCS0;
                case WLAN_RATE.RATE_11AC_HT80_MCS1: return MainForm.WLAN_RATE.VHT80Nss1MCS1;
                case WLAN_RATE.RATE_11AC_HT80_MCS2: return MainForm.WLAN_RATE.VHT80Nss1MCS2;
                case WLAN_RATE.RATE_11AC_HT80_MCS3: return MainForm.WLAN_RATE.VHT80Nss1MCS3;
                case WLAN_RATE.RATE_11AC_HT80_MCS4: return MainForm.WLAN_RATE.VHT80Nss1MCS4;
                case WLAN_RATE.RATE_11AC_HT80_MCS5: return MainForm.WLAN_RATE.VHT80Nss1MCS5;
                case WLAN_RATE.RATE_11AC_HT80_MCS6: return MainForm.WLAN_RATE.VHT80Nss1MCS6;
                case WLAN_RATE.RATE_11AC_HT80_MCS7: return MainForm.WLAN_RATE.VHT80Nss1MCS7;
                case WLAN_RATE.RATE_11AC_HT80_MCS8: return MainForm.WLAN_RATE.VHT80Nss1MCS8;
                case WLAN_RATE.RATE_11AC_HT80_MCS9: return MainForm.WLAN_RATE.VHT80Nss1MCS9;

                case WLAN_RATE.RATE_11AC_HT80_MCS10: return MainForm.WLAN_RATE.VHT80Nss2MCS0;
                case WLAN_RATE.RATE_11AC_HT80_MCS11: return MainForm.WLAN_RATE.VHT80Nss2MCS1;
                case WLAN_RATE.RATE_11AC_HT80_MCS12: return MainForm.WLAN_RATE.VHT80Nss2MCS2;
                case WLAN_RATE.RATE_11AC_HT80_MCS13: return MainForm.WLAN_RATE.VHT80Nss2MCS3;
                case WLAN_RATE.RATE_11AC_HT80_MCS14: return MainForm.WLAN_RATE.VHT80Nss2MCS4;
                case WLAN_RATE.RATE_11AC_HT80_MCS15: return MainForm.WLAN_RATE.VHT80Nss2MCS5;
                case WLAN_RATE.RATE_11AC_HT80_MCS16: return MainForm.WLAN_RATE.VHT80Nss2MCS6;
                case WLAN_RATE.RATE_11AC_HT80_MCS17: return MainForm.WLAN_RATE.VHT80Nss2MCS7;
                case WLAN_RATE.RATE_11AC_HT80_MCS18: return MainForm.WLAN_RATE.VHT80Nss2MCS8;
                case WLAN_RATE.RATE_11AC_HT80_MCS19: return MainForm.WLAN_RATE.VHT80Nss2MCS9;

                // Three-stream 80 MHz values map from the same tens-digit rule, except for the one
                // index noted below.
                case WLAN_RATE.RATE_11AC_HT80_MCS20: return MainForm.WLAN_RATE.VHT80Nss3MCS0;
                case WLAN_RATE.RATE_11AC_HT80_MCS21: return MainForm.WLAN_RATE.VHT80Nss3MCS1;
                case WLAN_RATE.RATE_11AC_HT80_MCS22: return MainForm.WLAN_RATE.VHT80Nss3MCS2;
                case WLAN_RATE.RATE_11AC_HT80_MCS23: return MainForm.WLAN_RATE.VHT80Nss3MCS3;
                case WLAN_RATE.RATE_11AC_HT80_MCS24: return MainForm.WLAN_RATE.VHT80Nss3MCS4;
                case WLAN_RATE.RATE_11AC_HT80_MCS25: return MainForm.WLAN_RATE.VHT80Nss3MCS5;
                // In the 80 MHz three-stream group, MCS6 has no case here, so RATE_11AC_HT80_MCS26
                // resolves to the default.
                case WLAN_RATE.RATE_11AC_HT80_MCS27: return MainForm.WLAN_RATE.VHT80Nss3MCS7;
                case WLAN_RATE.RATE_11AC_HT80_MCS28: return MainForm.WLAN_RATE.VHT80Nss3MCS8;
                case WLAN_RATE.RATE_11AC_HT80_MCS29: return MainForm.WLAN_RATE.VHT80Nss3MCS9;

                // Only this method maps the 160 MHz values; niRxRateEnum sends each of them to
                // OFDMRate12M. For example, RATE_11AC_HT160_MCS25 becomes VHT160Nss3MCS5 here but
                // OFDMRate12M on the receive side.
                case WLAN_RATE.RATE_11AC_HT160_MCS0: return MainForm.WLAN_RATE.VHT160Nss1MCS0;
                case WLAN_RATE.RATE_11AC_HT160_MCS1: return MainForm.WLAN_RATE.VHT160Nss1MCS1;
                case WLAN_RATE.RATE_11AC_HT160_MCS2: return MainForm.WLAN_RATE.VHT160Nss1MCS2;
                case WLAN_RATE.RATE_11AC_HT160_MCS3: return MainForm.WLAN_RATE.VHT160Nss1MCS3;
                case WLAN_RATE.RATE_11AC_HT160_MCS4: return MainForm.WLAN_RATE.VHT160Nss1MCS4;
                case WLAN_RATE.RATE_11AC_HT160_MCS5: return MainForm.WLAN_RATE.VHT160Nss1MCS5;
                case WLAN_RATE.RATE_11AC_HT160_MCS6: return MainForm.WLAN_RATE.VHT160Nss1MCS6;
                case WLAN_RATE.RATE_11AC_HT160_MCS7: return MainForm.WLAN_RATE.VHT160Nss1MCS7;
                case WLAN_RATE.RATE_11AC_HT160_MCS8: return MainForm.WLAN_RATE.VHT160Nss1MCS8;
                case WLAN_RATE.RATE_11AC_HT160_MCS9: return MainForm.WLAN_RATE.VHT160Nss1MCS9;

                // The two-stream 160 MHz group follows the same rule: RATE_11AC_HT160_MCS14 gives
                // streams 2 and MCS 4, so the result is VHT160Nss2MCS4.
                case WLAN_RATE.RATE_11AC_HT160_MCS10: return MainForm.WLAN_RATE.VHT160Nss2MCS0;
                case WLAN_RATE.RATE_11AC_HT160_MCS11: return MainForm.WLAN_RATE.VHT160Nss2MCS1;
                case WLAN_RATE.RATE_11AC_HT160_MCS12: return MainForm.WLAN_RATE.VHT160Nss2MCS2;
                case WLAN_RATE.RATE_11AC_HT160_MCS13: return MainForm.WLAN_RATE.VHT160Nss2MCS3;
                case WLAN_RATE.RATE_11AC_HT160_MCS14: return MainForm.WLAN_RATE.VHT160Nss2MCS4;
                case WLAN_RATE.RATE_11AC_HT160_MCS15: return MainForm.WLAN_RATE.VHT160Nss2MCS5;
                case WLAN_RATE.RATE_11AC_HT160_MCS16: return MainForm.WLAN_RATE.VHT160Nss2MCS6;
                case WLAN_RATE.RATE_11AC_HT160_MCS17: return MainForm.WLAN_RATE.VHT160Nss2MCS7;
                case WLAN_RATE.RATE_11AC_HT160_MCS18: return MainForm.WLAN_RATE.VHT160Nss2MCS8;
                case WLAN_RATE.RATE_11AC_HT160_MCS19: return MainForm.WLAN_RATE.VHT160Nss2MCS9;

                // The three-stream 160 MHz group is complete from MCS20 to MCS29, unlike the 80
                // MHz three-stream group.
                case WLAN_RATE.RATE_11AC_HT160_MCS20: return MainForm.WLAN_RATE.VHT160Nss3MCS0;
                case WLAN_RATE.RATE_11AC_HT160_MCS21: return MainForm.WLAN_RATE.VHT160Nss3MCS1;
                case WLAN_RATE.RATE_11AC_HT160_MCS22: return MainForm.WLAN_RATE.VHT160Nss3MCS2;
                case WLAN_RATE.RATE_11AC_HT160_MCS23: return MainForm.WLAN_RATE.VHT160Nss3MCS3;
                case WLAN_RATE.RATE_11AC_HT160_MCS24: return MainForm.WLAN_RATE.VHT160Nss3MCS4;
                case WLAN_RATE.RATE_11AC_HT160_MCS25: return MainForm.WLAN_RATE.VHT160Nss3MCS5;
                case WLAN_RATE.RATE_11AC_HT160_MCS26: return MainForm.WLAN_RATE.VHT160Nss3MCS6;
                case WLAN_RATE.RATE_11AC_HT160_MCS27: return MainForm.WLAN_RATE.VHT160Nss3MCS7;
                case WLAN_RATE.RATE_11AC_HT160_MCS28: return MainForm.WLAN_RATE.VHT160Nss3MCS8;
                case WLAN_RATE.RATE_11AC_HT160_MCS29: return MainForm.WLAN_RATE.VHT160Nss3MCS9;

                // Every rate not listed above, including the 20 MHz MCS9 and MCS19 gaps and 80 MHz
                // MCS26, lands here. No exception is thrown and a valid OFDM value comes back
                // instead.
                default: return MainForm.WLAN_RATE.OFDMRate12M;
            }
        }

        /// <summary>
        /// Receive-side counterpart of niRateEnum with a smaller case set: the 160 MHz VHT values
        /// and RATE_11AC_HT80_MCS26 reach the default.
        /// </summary>
        public MainForm.WLAN_RATE niRxRateEnum(WLAN_RATE rate)
        {
            // Apart from the cases its summary lists, each case returns the same value as in
            // niRateEnum. A change to a shared mapping therefore has to be made in both switches
            // to keep transmit and receive consistent.
            switch (rate)
            {
                // The 802.11b and 802.11a blocks here match niRateEnum case for case, including
                // the absence of a short-preamble 1 Mbps case.
                case WLAN_RATE.RATE_11B_LONG_1_MBPS: return MainForm.WLAN_RATE.DSSSRate1M;
                case WLAN_RATE.RATE_11B_LONG_2_MBPS: return MainForm.WLAN_RATE.DSSSRate2M;
                case WLAN_RATE.RATE_11B_LONG_5_5_MBPS: return MainForm.WLAN_RATE.CCKRate5_5M;
                case WLAN_RATE.RATE_11B_LONG_11_MBPS: return MainForm.WLAN_RATE.CCKRate11M;

                case WLAN_RATE.RATE_11B_SHORT_2_MBPS: return MainForm.WLAN_RATE.DSSSShortRate2M;
                case WLAN_RATE.RATE_11B_SHORT_5_5_MBPS: return MainForm.WLAN_RATE.CCKShortRate5_5M;
                case WLAN_RATE.RATE_11B_SHORT_11_MBPS: return MainForm.WLAN_RATE.CCKShortRate11M;

                case WLAN_RATE.RATE_11A_6_MBPS: return MainForm.WLAN_RATE.OFDMRate6M;
                case WLAN_RATE.RATE_11A_9_MBPS: return MainForm.WLAN_RATE.OFDMRate9M;
                case WLAN_RATE.RATE_11A_12_MBPS: return MainForm.WLAN_RATE.OFDMRate12M;
                case WLAN_RATE.RATE_11A_18_MBPS: return MainForm.WLAN_RATE.OFDMRate18M;
                case WLAN_RATE.RATE_11A_24_MBPS: return MainForm.WLAN_RATE.OFDMRate24M;
                case WLAN_RATE.RATE_11A_36_MBPS: return MainForm.WLAN_RATE.OFDMRate36M;
                case WLAN_RATE.RATE_11A_48_MBPS: return MainForm.WLAN_RATE.OFDMRate48M;
                case WLAN_RATE.RATE_11A_54_MBPS: return MainForm.WLAN_RATE.OFDMRate54M;

                // The 802.11n blocks pass MCS0 to MCS23 through unchanged for both HT20 and HT40,
                // just as on the transmit side.
                case WLAN_RATE.RATE_11N_HT20_MCS0: return MainForm.WLAN_RATE.HT20MCS0;
                case WLAN_RATE.RATE_11N_HT20_MCS1: return MainForm.WLAN_RATE.HT20MCS1;
                case WLAN_RATE.RATE_11N_HT20_MCS2: return MainForm.WLAN_RATE.HT20MCS2;
                case WLAN_RATE.RATE_11N_HT20_MCS3: return MainForm.WLAN_RATE.HT20MCS3;
                case WLAN_RATE.RATE_11N_HT20_MCS4: return MainForm.WLAN_RATE.HT20MCS4;
                case WLAN_RATE.RATE_11N_HT20_MCS5: return MainForm.WLAN_RATE.HT20MCS5;
                case WLAN_RATE.RATE_11N_HT20_MCS6: return MainForm.WLAN_RATE.HT20MCS6;
                case WLAN_RATE.RATE_11N_HT20_MCS7: return MainForm.WLAN_RATE.HT20MCS7;

                case WLAN_RATE.RATE_11N_HT20_MCS8: return MainForm.WLAN_RATE.HT20MCS8;
                case WLAN_RATE.RATE_11N_HT20_MCS9: return MainForm.WLAN_RATE.HT20MCS9;
                case WLAN_RATE.RATE_11N_HT20_MCS10: return MainForm.WLAN_RATE.HT20MCS10;
                case WLAN_RATE.RATE_11N_HT20_MCS11: return MainForm.WLAN_RATE.HT20MCS11;
                case WLAN_RATE.RATE_11N_HT20_MCS12: return MainForm.WLAN_RATE.HT20MCS12;
                case WLAN_RATE.RATE_11N_HT20_MCS13: return MainForm.WLAN_RATE.HT20MCS13;
                case WLAN_RATE.RATE_11N_HT20_MCS14: return MainForm.WLAN_RATE.HT20MCS14;
                case WLAN_RATE.RATE_11N_HT20_MCS15: return MainForm.WLAN_RATE.HT20MCS15;

                case WLAN_RATE.RATE_11N_HT20_MCS16: return MainForm.WLAN_RATE.HT20MCS16;
                case WLAN_RATE.RATE_11N_HT20_MCS17: return MainForm.WLAN_RATE.HT20MCS17;
                case WLAN_RATE.RATE_11N_HT20_MCS18: return MainForm.WLAN_RATE.HT20MCS18;
                case WLAN_RATE.RATE_11N_HT20_MCS19: return MainForm.WLAN_RATE.HT20MCS19;
                case WLAN_RATE.RATE_11N_HT20_MCS20: return MainForm.WLAN_RATE.HT20MCS20;
                case WLAN_RATE.RATE_11N_HT20_MCS21: return MainForm.WLAN_RATE.HT20MCS21;
                case WLAN_RATE.RATE_11N_HT20_MCS22: return MainForm.WLAN_RATE.HT20MCS22;
                case WLAN_RATE.RATE_11N_HT20_MCS23: return MainForm.WLAN_RATE.HT20MCS23;

                case WLAN_RATE.RATE_11N_HT40_MCS0: return MainForm.WLAN_RATE.HT40MCS0;
                case WLAN_RATE.RATE_11N_HT40_MCS1: return MainForm.WLAN_RATE.HT40MCS1;
                case WLAN_RATE.RATE_11N_HT40_MCS2: return MainForm.WLAN_RATE.HT40MCS2;
                case WLAN_RATE.RATE_11N_HT40_MCS3: return MainForm.WLAN_RATE.HT40MCS3;
                case WLAN_RATE.RATE_11N_HT40_MCS4: return MainForm.WLAN_RATE.HT40MCS4;
                case WLAN_RATE.RATE_11N_HT40_MCS5: return MainForm.WLAN_RATE.HT40MCS5;
                case WLAN_RATE.RATE_11N_HT40_MCS6: return MainForm.WLAN_RATE.HT40MCS6;
                case WLAN_RATE.RATE_11N_HT40_MCS7: return MainForm.WLAN_RATE.HT40MCS7;

                case WLAN_RATE.RATE_11N_HT40_MCS8: return MainForm.WLAN_RATE.HT40MCS8;
                case WLAN_RATE.RATE_11N_HT40_MCS9: return MainForm.WLAN_RATE.HT40MCS9;
                case WLAN_RATE.RATE_11N_HT40_MCS10: return MainForm.WLAN_RATE.HT40MCS10;
                case WLAN_RATE.RATE_11N_HT40_MCS11: return MainForm.WLAN_RATE.HT40MCS11;
                case WLAN_RATE.RATE_11N_HT40_MCS12: return MainForm.WLAN_RATE.HT40MCS12;
                case WLAN_RATE.RATE_11N_HT40_MCS13: return MainForm.WLAN_RATE.HT40MCS13;
                case WLAN_RATE.RATE_11N_HT40_MCS14: return MainForm.WLAN_RATE.HT40MCS14;
                case WLAN_RATE.RATE_11N_HT40_MCS15: return MainForm.WLAN_RATE.HT40MCS15;

                case WLAN_RATE.RATE_11N_HT40_MCS16: return MainForm.WLAN_RATE.HT40MCS16;
                case WLAN_RATE.RATE_11N_HT40_MCS17: return MainForm.WLAN_RATE.HT40MCS17;
                case WLAN_RATE.RATE_11N_HT40_MCS18: return MainForm.WLAN_RATE.HT40MCS18;
                case WLAN_RATE.RATE_11N_HT40_MCS19: return MainForm.WLAN_RATE.HT40MCS19;
                case WLAN_RATE.RATE_11N_HT40_MCS20: return MainForm.WLAN_RATE.HT40MCS20;
                case WLAN_RATE.RATE_11N_HT40_MCS21: return MainForm.WLAN_RATE.HT40MCS21;
                case WLAN_RATE.RATE_11N_HT40_MCS22: return MainForm.WLAN_RATE.HT40MCS22;
                case WLAN_RATE.RATE_11N_HT40_MCS23: return MainForm.WLAN_RATE.HT40MCS23;

                // The same 20 MHz gaps apply here: RATE_11AC_HT20_MCS9 and RATE_11AC_HT20_MCS19
                // have no case and return OFDMRate12M.
                case WLAN_RATE.RATE_11AC_HT20_MCS0: return MainForm.WLAN_RATE.VHT20Nss1MCS0;
                case WLAN_RATE.RATE_11AC_HT20_MCS1: return MainForm.WLAN_RATE.VHT20Nss1MCS1;
                case WLAN_RATE.RATE_11AC_HT20_MCS2: return MainForm.WLAN_RATE.VHT20Nss1MCS2;
                case WLAN_RATE.RATE_11AC_HT20_MCS3: return MainForm.WLAN_RATE.VHT20Nss1MCS3;
                case WLAN_RATE.RATE_11AC_HT20_MCS4: return MainForm.WLAN_RATE.VHT20Nss1MCS4;
                case WLAN_RATE.RATE_11AC_HT20_MCS5: return MainForm.WLAN_RATE.VHT20Nss1MCS5;
                case WLAN_RATE.RATE_11AC_HT20_MCS6: return MainForm.WLAN_RATE.VHT20Nss1MCS6;
                case WLAN_RATE.RATE_11AC_HT20_MCS7: return MainForm.WLAN_RATE.VHT20Nss1MCS7;
                case WLAN_RATE.RATE_11AC_HT20_MCS8: return MainForm.WLAN_RATE.VHT20Nss1MCS8;

                case WLAN_RATE.RATE_11AC_HT20_MCS10: return MainForm.WLAN_RATE.VHT20Nss2MCS0;
                case WLAN_RATE.RATE_11AC_HT20_MCS11: return MainForm.WLAN_RATE.VHT20Nss2MCS1;
                case WLAN_RATE.RATE_11AC_HT20_MCS12: return MainForm.WLAN_RATE.VHT20Nss2MCS2;
                case WLAN_RATE.RATE_11AC_HT20_MCS13: return MainForm.WLAN_RATE.VHT20Nss2MCS3;
                case WLAN_RATE.RATE_11AC_HT20_MCS14: return MainForm.WLAN_RATE.VHT20Nss2MCS4;
                case WLAN_RATE.RATE_11AC_HT20_MCS15: return MainForm.WLAN_RATE.VHT20Nss2MCS5;
                case WLAN_RATE.RATE_11AC_HT20_MCS16: return MainForm.WLAN_RATE.VHT20Nss2MCS6;
                case WLAN_RATE.RATE_11AC_HT20_MCS17: return MainForm.WLAN_RATE.VHT20Nss2MCS7;
                case WLAN_RATE.RATE_11AC_HT20_MCS18: return MainForm.WLAN_RATE.VHT20Nss2MCS8;

                case WLAN_RATE.RATE_11AC_HT20_MCS20: return MainForm.WLAN_RATE.VHT20Nss3MCS0;
                case WLAN_RATE.RATE_11AC_HT20_MCS21: return MainForm.WLAN_RATE.VHT20Nss3MCS1;
                case WLAN_RATE.RATE_11AC_HT20_MCS22: return MainForm.WLAN_RATE.VHT20Nss3MCS2;
                case WLAN_RATE.RATE_11AC_HT20_MCS23: return MainForm.WLAN_RATE.VHT20Nss3MCS3;
                case WLAN_RATE.RATE_11AC_HT20_MCS24: return MainForm.WLAN_RATE.VHT20Nss3MCS4;
                case WLAN_RATE.RATE_11AC_HT20_MCS25: return MainForm.WLAN_RATE.VHT20Nss3MCS5;
                case WLAN_RATE.RATE_11AC_HT20_MCS26: return MainForm.WLAN_RATE.VHT20Nss3MCS6;
                case WLAN_RATE.RATE_11AC_HT20_MCS27: return MainForm.WLAN_RATE.VHT20Nss3MCS7;
                case WLAN_RATE.RATE_11AC_HT20_MCS28: return MainForm.WLAN_RATE.VHT20Nss3MCS8;
                case WLAN_RATE.RATE_11AC_HT20_MCS29: return MainForm.WLAN_RATE.VHT20Nss3MCS9;

                // The 40 MHz 11ac groups are complete from MCS0 to MCS29, as in niRateEnum.
                case WLAN_RATE.RATE_11AC_HT40_MCS0: return MainForm.WLAN_RATE.VHT40Nss1MCS0;
                case WLAN_RATE.RATE_11AC_HT40_MCS1: return MainForm.WLAN_RATE.VHT40Nss1MCS1;
                case WLAN_RATE.RATE_11AC_HT40_MCS2: return MainForm.WLAN_RATE.VHT40Nss1MCS2;
                case WLAN_RATE.RATE_11AC_HT40_MCS3: return MainForm.WLAN_RATE.VHT40Nss1MCS3;
                case WLAN_RATE.RATE_11AC_HT40_MCS4: return MainForm.WLAN_RATE.VHT40Nss1MCS4;
                case WLAN_RATE.RATE_11AC_HT40_MCS5: return MainForm.WLAN_RATE.VHT40Nss1MCS5;
                case WLAN_RATE.RATE_11AC_HT40_MCS6: return MainForm.WLAN_RATE.VHT40Nss1MCS6;
                case WLAN_RATE.RATE_11AC_HT40_MCS7: return MainForm.WLAN_RATE.VHT40Nss1MCS7;
                case WLAN_RATE.RATE_11AC_HT40_MCS8: return MainForm.WLAN_RATE.VHT40Nss1MCS8;
                case WLAN_RATE.RATE_11AC_HT40_MCS9: return MainForm.WLAN_RATE.VHT40Nss1MCS9;

                case WLAN_RATE.RATE_11AC_HT40_MCS10: return MainForm.WLAN_RATE.VHT40Nss2MCS0;
                case WLAN_RATE.RATE_11AC_HT40_MCS11: return MainForm.WLAN_RATE.VHT40Nss2MCS1;
                case WLAN_RATE.RATE_11AC_HT40_MCS12: return MainForm.WLAN_RATE.VHT40Nss2MCS2;
                case WLAN_RATE.RATE_11AC_HT40_MCS13: return MainForm.WLAN_RATE.VHT40Nss2MCS3;
                case WLAN_RATE.RATE_11AC_HT40_MCS14: return MainForm.WLAN_RATE.VHT40Nss2MCS4;
                case WLAN_RATE.RATE_11AC_HT40_MCS15: return MainForm.WLAN_RATE.VHT40Nss2MCS5;
                case WLAN_RATE.RATE_11AC_HT40_MCS16: return MainForm.WLAN_RATE.VHT40Nss2MCS6;
                case WLAN_RATE.RATE_11AC_HT40_MCS17: return MainForm.WLAN_RATE.VHT40Nss2MCS7;
                case WLAN_RATE.RATE_11AC_HT40_MCS18: return MainForm.WLAN_RATE.VHT40Nss2MCS8;
                case WLAN_RATE.RATE_11AC_HT40_MCS19: return MainForm.WLAN_RATE.VHT40Nss2MCS9;

                case WLAN_RATE.RATE_11AC_HT40_MCS20: return MainForm.WLAN_RATE.VHT40Nss3MCS0;
                case WLAN_RATE.RATE_11AC_HT40_MCS21: return MainForm.WLAN_RATE.VHT40Nss3MCS1;
                case WLAN_RATE.RATE_11AC_HT40_MCS22: return MainForm.WLAN_RATE.VHT40Nss3MCS2;
                case WLAN_RATE.RATE_11AC_HT40_MCS23: return MainForm.WLAN_RATE.VHT40Nss3MCS3;
                case WLAN_RATE.RATE_11AC_HT40_MCS24: return MainForm.WLAN_RATE.VHT40Nss3MCS4;
                case WLAN_RATE.RATE_11AC_HT40_MCS25: return MainForm.WLAN_RATE.VHT40Nss3MCS5;
                case WLAN_RATE.RATE_11AC_HT40_MCS26: return MainForm.WLAN_RATE.VHT40Nss3MCS6;
                case WLAN_RATE.RATE_11AC_HT40_MCS27: return MainForm.WLAN_RATE.VHT40Nss3MCS7;
                case WLAN_RATE.RATE_11AC_HT40_MCS28: return MainForm.WLAN_RATE.VHT40Nss3MCS8;
                case WLAN_RATE.RATE_11AC_HT40_MCS29: return MainForm.WLAN_RATE.VHT40Nss3MCS9;

                // 80 MHz is the widest bandwidth this switch maps; every 160 MHz value falls
                // through to the default below.
                case WLAN_RATE.RATE_11AC_HT80_MCS0: return MainForm.WLAN_RATE.VHT80Nss1MCS0;
                case WLAN_RATE.RATE_11AC_HT80_MCS1: return MainForm.WLAN_RATE.VHT80Nss1MCS1;
                case WLAN_RATE.RATE_11AC_HT80_MCS2: return MainForm.WLAN_RATE.VHT80Nss1MCS2;
                case WLAN_RATE.RATE_11AC_HT80_MCS3: return MainForm.WLAN_RATE.VHT80Nss1MCS3;
                case WLAN_RATE.RATE_11AC_HT80_MCS4: return MainForm.WLAN_RATE.VHT80Nss1MCS4;
                case WLAN_RATE.RATE_11AC_HT80_MCS5: return MainForm.WLAN_RATE.VHT80Nss1MCS5;
                case WLAN_RATE.RATE_11AC_HT80_MCS6: return MainForm.WLAN_RATE.VHT80Nss1MCS6;
                case WLAN_RATE.RATE_11AC_HT80_MCS7: return MainForm.WLAN_RATE.VHT80Nss1MCS7;
                case WLAN_RATE.RATE_11AC_HT80_MCS8: return MainForm.WLAN_RATE.VHT80Nss1MCS8;
                case WLAN_RATE.RATE_11AC_HT80_MCS9: return MainForm.WLAN_RATE.VHT80Nss1MCS9;

                case WLAN_RATE.RATE_11AC_HT80_MCS10: return MainForm.WLAN_RATE.VHT80Nss2MCS0;
                case WLAN_RATE.RATE_11AC_HT80_MCS11: return MainForm.WLAN_RATE.VHT80Nss2MCS1;
                case WLAN_RATE.RATE_11AC_HT80_MCS12: return MainForm.WLAN_RATE.VHT80Nss2MCS2;
                case WLAN_RATE.RATE_11AC_HT80_MCS13: return MainForm.WLAN_RATE.VHT80Nss2MCS3;
                case WLAN_RATE.RATE_11AC_HT80_MCS14: return MainForm.WLAN_RATE.VHT80Nss2MCS4;
                case WLAN_RATE.RATE_11AC_HT80_MCS15: return MainForm.WLAN_RATE.VHT80Nss2MCS5;
                case WLAN_RATE.RATE_11AC_HT80_MCS16: return MainForm.WLAN_RATE.VHT80Nss2MCS6;
                case WLAN_RATE.RATE_11AC_HT80_MCS17: return MainForm.WLAN_RATE.VHT80Nss2MCS7;
                case WLAN_RATE.RATE_11AC_HT80_MCS18: return MainForm.WLAN_RATE.VHT80Nss2MCS8;
                case WLAN_RATE.RATE_11AC_HT80_MCS19: return MainForm.WLAN_RATE.VHT80Nss2MCS9;

                case WLAN_RATE.RATE_11AC_HT80_MCS20: return MainForm.WLAN_RATE.VHT80Nss3MCS0;
                case WLAN_RATE.RATE_11AC_HT80_MCS21: return MainForm.WLAN_RATE.VHT80Nss3MCS1;
                case WLAN_RATE.RATE_11AC_HT80_MCS22: return MainForm.WLAN_RATE.VHT80Nss3MCS2;
                case WLAN_RATE.RATE_11AC_HT80_MCS23: return MainForm.WLAN_RATE.VHT80Nss3MCS3;
                case WLAN_RATE.RATE_11AC_HT80_MCS24: return MainForm.WLAN_RATE.VHT80Nss3MCS4;
                case WLAN_RATE.RATE_11AC_HT80_MCS25: return MainForm.WLAN_RATE.VHT80Nss3MCS5;
                case WLAN_RATE.RATE_11AC_HT80_MCS27: return MainForm.WLAN_RATE.VHT80Nss3MCS7;
                case WLAN_RATE.RATE_11AC_HT80_MCS28: return MainForm.WLAN_RATE.VHT80Nss3MCS8;
                case WLAN_RATE.RATE_11AC_HT80_MCS29: return MainForm.WLAN_RATE.VHT80Nss3MCS9;

                // This default covers the gaps above as well as all RATE_11AC_HT160 values. For
                // example, RATE_11AC_HT160_MCS0 returns OFDMRate12M here, while niRateEnum returns
                // VHT160Nss1MCS0.
                default: return MainForm.WLAN_RATE.OFDMRate12M;
            }
        }

        /// <summary>
        /// Always throws, whatever the arguments; no file is read and no memory is allocated.
        /// </summary>
        public void LoadArbWaveformFile(WLAN_RATE rate, string waveFileNamePath, double samplingRateHz, double percentageOfFullScale, out string wavefileMemoryHandle)
        {
            // An out parameter refers to the caller's own variable, so this write reaches the
            // caller before the throw. A caller that catches the exception finds its handle
            // variable set to null.
            wavefileMemoryHandle = null;
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }

        /// <summary>
        /// Always throws, whatever the arguments. No handle returned by LoadArbWaveformFile can
        /// ever reach it, because that method throws too.
        /// </summary>
        public void WaveformGenerationStart(string wavefileMemoryHandle, int CHAIN_MASK, double signalLeveldBm, double frequencyHz, int numOfFramesZeroForContinuous)
        {
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }

        /// <summary>
        /// Declared to return bool but never returns one: every call throws, and forceStop is not
        /// read.
        /// </summary>
        public bool WaveformGenerationStop(bool forceStop)
        {
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }

        /// <summary>
        /// Protected lookup for subclasses. It returns the stored string for optionName, or null
        /// when the name is absent. For example, with the list {"Port": "5"}, "Port" gives "5" and
        /// "Speed" gives null. If OptionalConfigureInfoList has not been assigned, ContainsKey
        /// throws NullReferenceException. A null optionName makes Dictionary throw
        /// ArgumentNullException.
        /// </summary>
        protected string GetConfigOptionString(string optionName)
        {
            // Starts as null so that a name not present in the list comes back as null without any
            // extra branch.
            string returnString = null;
            // Whether names match with or without case depends on the comparer of the dictionary
            // assigned to OptionalConfigureInfoList, because this class does not create that
            // dictionary.
            if (OptionalConfigureInfoList.ContainsKey(optionName)){ returnString = OptionalConfigureInfoList[optionName];}
            // Null is returned both for an absent name and for a name whose stored value is null,
            // so callers cannot tell those two cases apart from the result.
            return returnString;
        }
    }
}
