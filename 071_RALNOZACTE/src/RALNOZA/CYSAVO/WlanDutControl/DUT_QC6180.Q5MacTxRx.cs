/*-------------------------------------------------------------------------
 * Include Files
 * ----------------------------------------------------------------------*/

using System;
using QC.QMSLPhone;

/*-------------------------------------------------------------------------
 * Class Definitions
 * ----------------------------------------------------------------------*/

using RALNOZA.CTE.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public partial class DUT_QC6180 : DutCommon, IWlanTxCal, IWlanRxCal, IWlanReg, IWlanDut, IWlanNVMemAccess, IWlanOTPStream, IWlanOTPFields
    {
        #region public methods


        /// <summary>
        /// Builds one TLV2 Q5 command per call on the shared Phone.PhoneInstance and reads its
        /// response back. Every method keeps the same order: FTM_WLAN_TLV2_CreateQ5 with a numeric
        /// command code, one add call per parameter, FTM_WLAN_TLV2_CompleteQ5, and only then the
        /// response reads. Scalars go through tlv2AddRspParamQ5 as decimal strings. Arrays are
        /// copied into fixed-length byte buffers and added under their ASCII name. The four methods
        /// differ only in command code, parameter set and which response fields they read. Outcome
        /// values come back through out parameters, and the bool is true on every path that reaches
        /// the end.
        /// </summary>
        public override bool q5_macTx(byte phyid, byte txmode, byte chainmask, byte wlanmode, ushort freq, ushort band_center_freq2,byte bandwidth, 
                                      byte gi, byte antenna, byte enani, byte scrambleroff, byte aifsn, byte broadcast, byte agc, byte shortguard, byte dutycycle, byte npattern, byte phymode,
                                      uint flags, uint ir, uint pktsz, ushort numpkts, ushort txpattern, byte clpcmode, byte gainidx, sbyte dacgain, sbyte dacgainend, sbyte dacgainstep,
                                      byte paconfig, byte paconfigend, byte paconfigstep, byte dtim, byte dpdmode, byte lotype, byte dynprichan, uint[] ratemask, uint[] ratemask11ac,
                                      uint ratemaskac160, int[] pwrgainstart, int[] pwrgainend, int[] pwrgainstep, int[] pwrgainstart11ac, int[] pwrgainend11ac, int[] pwrgainstep11ac,
                                      byte[] bssid, byte[] txstation, byte[] rxstation, ushort txpower, uint startdelay, uint exitdelay, uint diagtimerinterval, uint diagmask,uint npackets, 
                                      uint txtime, uint macidmask, uint peeridmask, uint queueidmask, uint packettypemask, uint packetgentimerinterval, uint packetposttimerinterval, 
                                      uint npacketsperpeer, uint npacketsperqueue, uint posttoringmask, uint npacketpostloops, uint minpacketdatalen, uint maxpacketdatalen, uint ipchecksum, 
                                      uint ipttl, byte nodeid, byte rate, byte forcecal, byte version, uint wifistandard, uint nss, uint userentries, uint[] datarates, uint[] powerdbm, 
                                      uint[] fec, uint[] dcm, uint phyresetctrl, ushort ratebitindex, byte[] datapattern, out byte status)
        {
            // The instance is fetched from Phone.PhoneInstance on each call, not held in a field.
            // Every Create, Add, Complete and Get call below goes to this same object, so the
            // response reads refer to the command built here.
            Phone myQmslInstance = Phone.PhoneInstance;
            byte[] arr = new byte[32];


            //-----set parameter to phone---------

            myQmslInstance.FTM_WLAN_TLV2_CreateQ5(30001);
            // Each scalar is turned into text with Convert.ToString before it is added, so a byte
            // value 11 is sent as "11". The name string is the key the value travels under and has
            // to be spelled exactly as the command expects it.
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("txmode", Convert.ToString(txmode));
            tlv2AddRspParamQ5("chainmask", Convert.ToString(chainmask));
            tlv2AddRspParamQ5("wlanmode", Convert.ToString(wlanmode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("band_center_freq2", Convert.ToString(band_center_freq2));
            tlv2AddRspParamQ5("bandwidth", Convert.ToString(bandwidth));
            tlv2AddRspParamQ5("gi", Convert.ToString(gi));
            tlv2AddRspParamQ5("antenna", Convert.ToString(antenna));
            tlv2AddRspParamQ5("enani", Convert.ToString(enani));
            tlv2AddRspParamQ5("scrambleroff", Convert.ToString(scrambleroff));
            tlv2AddRspParamQ5("aifsn", Convert.ToString(aifsn));
            tlv2AddRspParamQ5("broadcast", Convert.ToString(broadcast));
            tlv2AddRspParamQ5("agc", Convert.ToString(agc));
            tlv2AddRspParamQ5("shortguard", Convert.ToString(shortguard));
            tlv2AddRspParamQ5("dutycycle", Convert.ToString(dutycycle));
            tlv2AddRspParamQ5("npattern", Convert.ToString(npattern));
            tlv2AddRspParamQ5("phymode", Convert.ToString(phymode));
            // flags, ir and pktsz are uint, so the largest value, 4294967295, is sent as a
            // ten-digit string rather than as four raw bytes.
            tlv2AddRspParamQ5("flags", Convert.ToString(flags));
            tlv2AddRspParamQ5("ir", Convert.ToString(ir));
            tlv2AddRspParamQ5("pktsz", Convert.ToString(pktsz));
            tlv2AddRspParamQ5("numpkts", Convert.ToString(numpkts));
            tlv2AddRspParamQ5("txpattern", Convert.ToString(txpattern));
            tlv2AddRspParamQ5("clpcmode", Convert.ToString(clpcmode));
            tlv2AddRspParamQ5("gainidx", Convert.ToString(gainidx));
            // dacgain, dacgainend and dacgainstep are signed bytes, so a negative value keeps its
            // sign in the text, for example -4 becomes "-4".
            tlv2AddRspParamQ5("dacgain", Convert.ToString(dacgain));
            tlv2AddRspParamQ5("dacgainend", Convert.ToString(dacgainend));
            tlv2AddRspParamQ5("dacgainstep", Convert.ToString(dacgainstep));
            tlv2AddRspParamQ5("paconfig", Convert.ToString(paconfig));
            tlv2AddRspParamQ5("paconfigend", Convert.ToString(paconfigend));
            tlv2AddRspParamQ5("paconfigstep", Convert.ToString(paconfigstep));
            tlv2AddRspParamQ5("dtim", Convert.ToString(dtim));
            tlv2AddRspParamQ5("dpdmode", Convert.ToString(dpdmode));
            tlv2AddRspParamQ5("lotype", Convert.ToString(lotype));
            tlv2AddRspParamQ5("dynprichan", Convert.ToString(dynprichan));

            // Array parameters are packed as raw bytes. BlockCopy takes the first 12 bytes of
            // ratemask, which is three uint words, in the machine's native byte order. A ratemask
            // with fewer than three elements makes BlockCopy throw ArgumentException, and a null
            // one throws ArgumentNullException. Elements after the third are not sent.
            byte[] tempbuffer1 = new byte[12];
            arr = System.Text.Encoding.ASCII.GetBytes("ratemask");
            Buffer.BlockCopy(ratemask, 0, tempbuffer1, 0, 12);
            myQmslInstance.FTM_WLAN_TLV2_AddParamQ5(arr, tempbuffer1);

            // Same packing with 20 bytes, so ratemask11ac must hold at least five uint words.
            byte[] tempbuffer2 = new byte[20];
            arr = System.Text.Encoding.ASCII.GetBytes("ratemask11ac");
            Buffer.BlockCopy(ratemask11ac, 0, tempbuffer2, 0, 20);
            myQmslInstance.FTM_WLAN_TLV2_AddParamQ5(arr, tempbuffer2);

            // ratemaskac160 is a single uint, so it goes as a decimal string like the other
            // scalars and not as a raw byte block.
            tlv2AddRspParamQ5("ratemaskac160", Convert.ToString(ratemaskac160));

            // The pwrgain arrays are int[] and each is copied as 64 bytes, which is sixteen signed
            // 32-bit entries. Negative gains are sent in two's complement because the bytes are
            // copied unchanged.
            byte[] tempbuffer3 = new byte[64];
            arr = System.Text.Encoding.ASCII.GetBytes("pwrgainstart");
            Buffer.BlockCopy(pwrgainstart, 0, tempbuffer3, 0, 64);
            myQmslInstance.FTM_WLAN_TLV2_AddParamQ5(arr, tempbuffer3);

            byte[] tempbuffer4 = new byte[64];
            arr = System.Text.Encoding.ASCII.GetBytes("pwrgainend");
            Buffer.BlockCopy(pwrgainend, 0, tempbuffer4, 0, 64);
            myQmslInstance.FTM_WLAN_TLV2_AddParamQ5(arr, tempbuffer4);

            byte[] tempbuffer5 = new byte[64];
            arr = System.Text.Encoding.ASCII.GetBytes("pwrgainstep");
            Buffer.BlockCopy(pwrgainstep, 0, tempbuffer5, 0, 64);
            myQmslInstance.FTM_WLAN_TLV2_AddParamQ5(arr, tempbuffer5);

            // The 11ac gain arrays take 144 bytes each, which is thirty-six int entries. Passing a
            // sixteen-entry array here fails the BlockCopy length check and throws before anything
            // is added.
            byte[] tempbuffer6 = new byte[144];
            arr = System.Text.Encoding.ASCII.GetBytes("pwrgainstart11ac");
            Buffer.BlockCopy(pwrgainstart11ac, 0, tempbuffer6, 0, 144);
            myQmslInstance.FTM_WLAN_TLV2_AddParamQ5(arr, tempbuffer6);

            byte[] tempbuffer7 = new byte[144];
            arr = System.Text.Encoding.ASCII.GetBytes("pwrgainend11ac");
            Buffer.BlockCopy(pwrgainend11ac, 0, tempbuffer7, 0, 144);
            myQmslInstance.FTM_WLAN_TLV2_AddParamQ5(arr, tempbuffer7);

            byte[] tempbuffer8 = new byte[144];
            arr = System.Text.Encoding.ASCII.GetBytes("pwrgainstep11ac");
            Buffer.BlockCopy(pwrgainstep11ac, 0, tempbuffer8, 0, 144);
            myQmslInstance.FTM_WLAN_TLV2_AddParamQ5(arr, tempbuffer8);

            // bssid, txstation and rxstation skip the fixed-size copy, so the command carries
            // exactly the array length the caller supplies.
            arr = System.Text.Encoding.ASCII.GetBytes("bssid");
            myQmslInstance.FTM_WLAN_TLV2_AddParamQ5(arr, bssid);

            arr = System.Text.Encoding.ASCII.GetBytes("txstation");
            myQmslInstance.FTM_WLAN_TLV2_AddParamQ5(arr, txstation);

            arr = System.Text.Encoding.ASCII.GetBytes("rxstation");
            myQmslInstance.FTM_WLAN_TLV2_AddParamQ5(arr, rxstation);

            // txpower is a ushort, and the delay, timer, mask and count fields after it are uint.
            // All of them are sent as decimal text in the order written.
            tlv2AddRspParamQ5("txpower", Convert.ToString(txpower));
            tlv2AddRspParamQ5("startdelay", Convert.ToString(startdelay));
            tlv2AddRspParamQ5("exitdelay", Convert.ToString(exitdelay));
            tlv2AddRspParamQ5("diagtimerinterval", Convert.ToString(diagtimerinterval));
            tlv2AddRspParamQ5("diagmask", Convert.ToString(diagmask));
            tlv2AddRspParamQ5("npackets", Convert.ToString(npackets));
            tlv2AddRspParamQ5("txtime", Convert.ToString(txtime));
            tlv2AddRspParamQ5("macidmask", Convert.ToString(macidmask));
            tlv2AddRspParamQ5("peeridmask", Convert.ToString(peeridmask));
            tlv2AddRspParamQ5("queueidmask", Convert.ToString(queueidmask));
            tlv2AddRspParamQ5("packettypemask", Convert.ToString(packettypemask));
            tlv2AddRspParamQ5("packetgentimerinterval", Convert.ToString(packetgentimerinterval));
            tlv2AddRspParamQ5("packetposttimerinterval", Convert.ToString(packetposttimerinterval));
            tlv2AddRspParamQ5("npacketsperpeer", Convert.ToString(npacketsperpeer));
            tlv2AddRspParamQ5("npacketsperqueue", Convert.ToString(npacketsperqueue));
            tlv2AddRspParamQ5("posttoringmask", Convert.ToString(posttoringmask));
            tlv2AddRspParamQ5("npacketpostloops", Convert.ToString(npacketpostloops));
            tlv2AddRspParamQ5("minpacketdatalen", Convert.ToString(minpacketdatalen));
            tlv2AddRspParamQ5("maxpacketdatalen", Convert.ToString(maxpacketdatalen));
            tlv2AddRspParamQ5("ipchecksum", Convert.ToString(ipchecksum));
            tlv2AddRspParamQ5("ipttl", Convert.ToString(ipttl));
            tlv2AddRspParamQ5("nodeid", Convert.ToString(nodeid));
            tlv2AddRspParamQ5("rate", Convert.ToString(rate));
            tlv2AddRspParamQ5("forcecal", Convert.ToString(forcecal));
            tlv2AddRspParamQ5("version", Convert.ToString(version));
            tlv2AddRspParamQ5("wifistandard", Convert.ToString(wifistandard));
            tlv2AddRspParamQ5("nss", Convert.ToString(nss));
            tlv2AddRspParamQ5("userentries", Convert.ToString(userentries));

            // datarates, powerdbm, fec and dcm are each copied as 72 bytes, which is eighteen uint
            // entries apiece. userentries is sent separately as a number and does not change how
            // many entries are copied.
            byte[] tempArraryToCopy1 = new byte[72];
            arr = System.Text.Encoding.ASCII.GetBytes("datarates");
            Buffer.BlockCopy(datarates, 0, tempArraryToCopy1, 0, 72);
            myQmslInstance.FTM_WLAN_TLV2_AddParamQ5(arr, tempArraryToCopy1);

            byte[] tempArraryToCopy2 = new byte[72];
            arr = System.Text.Encoding.ASCII.GetBytes("powerdbm");
            Buffer.BlockCopy(powerdbm, 0, tempArraryToCopy2, 0, 72);
            myQmslInstance.FTM_WLAN_TLV2_AddParamQ5(arr, tempArraryToCopy2);

            byte[] tempArraryToCopy3 = new byte[72];
            arr = System.Text.Encoding.ASCII.GetBytes("fec");
            Buffer.BlockCopy(fec, 0, tempArraryToCopy3, 0, 72);
            myQmslInstance.FTM_WLAN_TLV2_AddParamQ5(arr, tempArraryToCopy3);

            byte[] tempArraryToCopy4 = new byte[72];
            arr = System.Text.Encoding.ASCII.GetBytes("dcm");
            Buffer.BlockCopy(dcm, 0, tempArraryToCopy4, 0, 72);
            myQmslInstance.FTM_WLAN_TLV2_AddParamQ5(arr, tempArraryToCopy4);

            tlv2AddRspParamQ5("phyresetctrl", Convert.ToString(phyresetctrl));
            tlv2AddRspParamQ5("ratebitindex", Convert.ToString(ratebitindex));

            // Like the station addresses, datapattern is added at whatever length the caller
            // gives.
            arr = System.Text.Encoding.ASCII.GetBytes("datapattern");
            myQmslInstance.FTM_WLAN_TLV2_AddParamQ5(arr, datapattern);

            // Every parameter must be added before this call, and every response read must come
            // after it.
            myQmslInstance.FTM_WLAN_TLV2_CompleteQ5();

            //------send command to phone and "execute"------
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            // status is read as text and converted with Convert.ToByte. A non-numeric value, or
            // one above 255 such as "300", throws. If conversion succeeds the method returns true
            // whatever status holds, so callers must inspect status themselves.
            return true;

        }



        /// <summary>
        /// Uses command code 30003. It sends the receive settings, then reads back from the one
        /// response the echoed copies of several inputs (the Ret outputs) together with counters
        /// and rate tables.
        /// </summary>
        public override bool q5_macRx(byte phyid, byte rxmode, byte chainmask, byte wlanmode, ushort freq, ushort band_center_freq2, byte bandwidth, byte antenna, byte enani, byte ack,
                               byte broadcast, byte lpl, byte antswitch1, byte antswitch2, ushort spectralscan, ushort noisefloor, ushort[] regdmn, uint expectedpkts,
                               uint otpwriteflag, uint flags, uint[] ratemask, uint[] ratemask11ac, uint ratemaskac160, byte[] bssid, byte[] txstation, byte[] rxstation,
                               ushort numpkts, uint nss, uint startdelay, uint exitdelay, uint diagtimerinterval, uint diagmask, uint rxtime, uint macidmask,
                               uint packettypemask, uint wifistandard, ushort ratebitindex, byte synth, byte nodeid, out byte status, out byte rxmodeRet, out byte nodeidRet,
                               out ushort numpktsRet, out ushort freqRet, out byte phymode, out byte opmode, out byte enablepauseunpause, out byte userparm14, out uint rssiindbm1,
                               out uint crcpackets, out uint secerrpkt, out uint[] ratemaskRet, out uint[] ratemask11acRet, out uint ratemaskac160Ret, out uint[] ratecnt,
                               out uint[] ratecnt11ac, out uint[] rateshortg, out uint[] rateshortg11ac, out uint startdelayRet, out uint exitdelayRet, out uint diagtimerintervalRet,
                               out uint diagmaskRet, out uint rxtimeRet, out uint macidmaskRet, out uint packettypemaskRet, out uint chanmaxregpower, out uint chanantennamax,
                               out uint chanflags, out uint flagsRet, out ushort band_center_freq2Ret)
        {

            
            Phone myQmslInstance = Phone.PhoneInstance;
            byte[] arr = new byte[32];

            
            //-----set parameter to phone-------
            myQmslInstance.FTM_WLAN_TLV2_CreateQ5(30003);
            // The scalar settings use the same name-and-decimal-text scheme as q5_macTx. phyid,
            // chainmask, wlanmode, freq, band_center_freq2, bandwidth, antenna and enani are added
            // here in the same relative order as there.
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("rxmode", Convert.ToString(rxmode));
            tlv2AddRspParamQ5("chainmask", Convert.ToString(chainmask));
            tlv2AddRspParamQ5("wlanmode", Convert.ToString(wlanmode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("band_center_freq2", Convert.ToString(band_center_freq2));
            tlv2AddRspParamQ5("bandwidth", Convert.ToString(bandwidth));
            tlv2AddRspParamQ5("antenna", Convert.ToString(antenna));
            tlv2AddRspParamQ5("enani", Convert.ToString(enani));
            tlv2AddRspParamQ5("ack", Convert.ToString(ack));
            tlv2AddRspParamQ5("broadcast", Convert.ToString(broadcast));
            tlv2AddRspParamQ5("lpl", Convert.ToString(lpl));
            tlv2AddRspParamQ5("antswitch1", Convert.ToString(antswitch1));
            tlv2AddRspParamQ5("antswitch2", Convert.ToString(antswitch2));
            tlv2AddRspParamQ5("spectralscan", Convert.ToString(spectralscan));
            tlv2AddRspParamQ5("noisefloor", Convert.ToString(noisefloor));

            // regdmn is ushort[], so 4 bytes are two 16-bit entries. An array with fewer than two
            // elements throws in BlockCopy.
            byte[] tempArraryToCopy1 = new byte[4];
            arr = System.Text.Encoding.ASCII.GetBytes("regdmn");
            Buffer.BlockCopy(regdmn, 0, tempArraryToCopy1, 0, 4);
            myQmslInstance.FTM_WLAN_TLV2_AddParamQ5(arr, tempArraryToCopy1);

            tlv2AddRspParamQ5("expectedpkts", Convert.ToString(expectedpkts));
            tlv2AddRspParamQ5("otpwriteflag", Convert.ToString(otpwriteflag));
            tlv2AddRspParamQ5("flags", Convert.ToString(flags));

            // The rate masks use the same 12- and 20-byte sizes as in q5_macTx, three and five
            // uint words, so a mask array sized for one method also fits the other.
            byte[] tempArraryToCopy2 = new byte[12];
            arr = System.Text.Encoding.ASCII.GetBytes("ratemask");
            Buffer.BlockCopy(ratemask, 0, tempArraryToCopy2, 0, 12);
            myQmslInstance.FTM_WLAN_TLV2_AddParamQ5(arr, tempArraryToCopy2);

            byte[] tempArraryToCopy3 = new byte[20];
            arr = System.Text.Encoding.ASCII.GetBytes("ratemask11ac");
            Buffer.BlockCopy(ratemask11ac, 0, tempArraryToCopy3, 0, 20);
            myQmslInstance.FTM_WLAN_TLV2_AddParamQ5(arr, tempArraryToCopy3);

            tlv2AddRspParamQ5("ratemaskac160", Convert.ToString(ratemaskac160));

            arr = System.Text.Encoding.ASCII.GetBytes("bssid");
            myQmslInstance.FTM_WLAN_TLV2_AddParamQ5(arr, bssid);

            arr = System.Text.Encoding.ASCII.GetBytes("txstation");
            myQmslInstance.FTM_WLAN_TLV2_AddParamQ5(arr, txstation);

            arr = System.Text.Encoding.ASCII.GetBytes("rxstation");
            myQmslInstance.FTM_WLAN_TLV2_AddParamQ5(arr, rxstation);

            // In this method numpkts follows the station addresses instead of the early scalars.
            // nodeid, added last, is read back further down as nodeidRet.
            tlv2AddRspParamQ5("numpkts", Convert.ToString(numpkts));
            tlv2AddRspParamQ5("nss", Convert.ToString(nss));
            tlv2AddRspParamQ5("startdelay", Convert.ToString(startdelay));
            tlv2AddRspParamQ5("exitdelay", Convert.ToString(exitdelay));
            tlv2AddRspParamQ5("diagtimerinterval", Convert.ToString(diagtimerinterval));
            tlv2AddRspParamQ5("diagmask", Convert.ToString(diagmask));
            tlv2AddRspParamQ5("rxtime", Convert.ToString(rxtime));
            tlv2AddRspParamQ5("macidmask", Convert.ToString(macidmask));
            tlv2AddRspParamQ5("packettypemask", Convert.ToString(packettypemask));
            tlv2AddRspParamQ5("wifistandard", Convert.ToString(wifistandard));
            tlv2AddRspParamQ5("ratebitindex", Convert.ToString(ratebitindex));
            tlv2AddRspParamQ5("synth", Convert.ToString(synth));
            tlv2AddRspParamQ5("nodeid", Convert.ToString(nodeid));

            myQmslInstance.FTM_WLAN_TLV2_CompleteQ5();

            //--------send command to phone and "execute"-------
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            // Echoed fields are read under the same names they were sent with. rxmodeRet,
            // nodeidRet, numpktsRet and freqRet therefore hold what the response reports for the
            // values passed in. Each conversion throws if the text does not fit its target type,
            // for example a freq above 65535 for ToUInt16.
            rxmodeRet = Convert.ToByte(tlv2GetRspParamQ5("rxmode"));
            nodeidRet = Convert.ToByte(tlv2GetRspParamQ5("nodeid"));
            numpktsRet = Convert.ToUInt16(tlv2GetRspParamQ5("numpkts"));
            freqRet = Convert.ToUInt16(tlv2GetRspParamQ5("freq"));
            phymode = Convert.ToByte(tlv2GetRspParamQ5("phymode"));
            opmode = Convert.ToByte(tlv2GetRspParamQ5("opmode"));
            enablepauseunpause = Convert.ToByte(tlv2GetRspParamQ5("enablepauseunpause"));
            userparm14 = Convert.ToByte(tlv2GetRspParamQ5("userparm14"));
            // rssiindbm1, crcpackets and secerrpkt are converted with ToUInt32, so text with a
            // minus sign or above 4294967295 throws OverflowException.
            rssiindbm1 = Convert.ToUInt32(tlv2GetRspParamQ5("rssiindbm1"));
            crcpackets = Convert.ToUInt32(tlv2GetRspParamQ5("crcpackets"));
            secerrpkt = Convert.ToUInt32(tlv2GetRspParamQ5("secerrpkt"));


            // Each array output is allocated at the size its copy fills, here 12 bytes into three
            // uints. The staging buffer is cleared first, so any bytes the Get call leaves
            // unwritten come back as zero.
            ratemaskRet = new uint[3];
            byte[] tempArray1 = new byte[12];
            Array.Clear(tempArray1, 0, tempArray1.Length);
            arr = System.Text.Encoding.ASCII.GetBytes("ratemask");
            myQmslInstance.FTM_WLAN_TLV2_GetRspParamQ5(arr, tempArray1);
            Buffer.BlockCopy(tempArray1, 0, ratemaskRet, 0, 12);

            ratemask11acRet = new uint[5];
            byte[] tempArray2 = new byte[20];
            Array.Clear(tempArray2, 0, tempArray2.Length);
            arr = System.Text.Encoding.ASCII.GetBytes("ratemask11ac");
            myQmslInstance.FTM_WLAN_TLV2_GetRspParamQ5(arr, tempArray2);
            Buffer.BlockCopy(tempArray2, 0, ratemask11acRet, 0, 20);

            ratemaskac160Ret = Convert.ToUInt32(tlv2GetRspParamQ5("ratemaskac160"));

            // ratecnt takes 128 bytes, which is 32 uint counters. Each staging buffer is four
            // times the length of its uint array, which lets BlockCopy fill the array exactly
            // without throwing.
            ratecnt = new uint[32];
            byte[] tempArray3 = new byte[128];
            Array.Clear(tempArray3, 0, tempArray3.Length);
            arr = System.Text.Encoding.ASCII.GetBytes("ratecnt");
            myQmslInstance.FTM_WLAN_TLV2_GetRspParamQ5(arr, tempArray3);
            Buffer.BlockCopy(tempArray3, 0, ratecnt, 0, 128);

            // ratecnt11ac is the largest table: 276 bytes divided by four gives 69 uint counters.
            ratecnt11ac = new uint[69];
            byte[] tempArray4 = new byte[276];
            Array.Clear(tempArray4, 0, tempArray4.Length);
            arr = System.Text.Encoding.ASCII.GetBytes("ratecnt11ac");
            myQmslInstance.FTM_WLAN_TLV2_GetRspParamQ5(arr, tempArray4);
            Buffer.BlockCopy(tempArray4, 0, ratecnt11ac, 0, 276);

            // rateshortg is 8 bytes into two uints, and rateshortg11ac below is 20 bytes into
            // five, matching the ratemask11ac size.
            rateshortg = new uint[2];
            byte[] tempArray5 = new byte[8];
            Array.Clear(tempArray5, 0, tempArray5.Length);
            arr = System.Text.Encoding.ASCII.GetBytes("rateshortg");
            myQmslInstance.FTM_WLAN_TLV2_GetRspParamQ5(arr, tempArray5);
            Buffer.BlockCopy(tempArray5, 0, rateshortg, 0, 8);

            rateshortg11ac = new uint[5];
            byte[] tempArray6 = new byte[20];
            Array.Clear(tempArray6, 0, tempArray6.Length);
            arr = System.Text.Encoding.ASCII.GetBytes("rateshortg11ac");
            myQmslInstance.FTM_WLAN_TLV2_GetRspParamQ5(arr, tempArray6);
            Buffer.BlockCopy(tempArray6, 0, rateshortg11ac, 0, 20);

            // These fields echo the start delay, exit delay, timer, mask and rxtime inputs sent
            // earlier, each read by the same name it was added under.
            startdelayRet = Convert.ToUInt32(tlv2GetRspParamQ5("startdelay"));
            exitdelayRet = Convert.ToUInt32(tlv2GetRspParamQ5("exitdelay"));
            diagtimerintervalRet = Convert.ToUInt32(tlv2GetRspParamQ5("diagtimerinterval"));
            diagmaskRet = Convert.ToUInt32(tlv2GetRspParamQ5("diagmask"));
            rxtimeRet = Convert.ToUInt32(tlv2GetRspParamQ5("rxtime"));
            macidmaskRet = Convert.ToUInt32(tlv2GetRspParamQ5("macidmask"));
            packettypemaskRet = Convert.ToUInt32(tlv2GetRspParamQ5("packettypemask"));
            // chanmaxregpower, chanantennamax and chanflags are only read, never sent, so no input
            // parameter controls them.
            chanmaxregpower = Convert.ToUInt32(tlv2GetRspParamQ5("chanmaxregpower"));
            chanantennamax = Convert.ToUInt32(tlv2GetRspParamQ5("chanantennamax"));
            chanflags = Convert.ToUInt32(tlv2GetRspParamQ5("chanflags"));
            flagsRet = Convert.ToUInt32(tlv2GetRspParamQ5("flags"));
            band_center_freq2Ret = Convert.ToUInt16(tlv2GetRspParamQ5("band_center_freq2"));
            
            // C# requires every out parameter to be assigned before this return, so any new output
            // needs its own read above.
            return true;
        }


        /// <summary>
        /// Sends command code 30005 with twenty-one scalar settings and no arrays. bandwidth and
        /// bwcode are bytes and the other nineteen are uint.
        /// </summary>
        public override bool q5_macWlanGlobal(uint ratecode, uint mcs, uint nss, uint sifsburstenable, uint keyid, uint keytype, uint packettype, uint mediumtype, uint guardtypemask,
                                      uint txchainmask, uint rxchainmask, uint ng, uint codebook, uint nr, uint swpacketcsummode, uint rxpcuecodisablemacidmask,
                                      uint txpcuecodisablemacidmask, uint pktextension, uint wlanglobalenable, byte bandwidth, byte bwcode, out uint result)
        {

            Phone myQmslInstance = Phone.PhoneInstance;
            myQmslInstance.FTM_WLAN_TLV2_CreateQ5(30005);
            // Each value goes as decimal text, so a txchainmask of 0x3 is sent as "3", not in hex.
            tlv2AddRspParamQ5("ratecode", Convert.ToString(ratecode));
            tlv2AddRspParamQ5("mcs", Convert.ToString(mcs));
            tlv2AddRspParamQ5("nss", Convert.ToString(nss));
            tlv2AddRspParamQ5("sifsburstenable", Convert.ToString(sifsburstenable));
            tlv2AddRspParamQ5("keyid", Convert.ToString(keyid));
            tlv2AddRspParamQ5("keytype", Convert.ToString(keytype));
            tlv2AddRspParamQ5("packettype", Convert.ToString(packettype));
            tlv2AddRspParamQ5("mediumtype", Convert.ToString(mediumtype));
            tlv2AddRspParamQ5("guardtypemask", Convert.ToString(guardtypemask));
            tlv2AddRspParamQ5("txchainmask", Convert.ToString(txchainmask));
            tlv2AddRspParamQ5("rxchainmask", Convert.ToString(rxchainmask));
            tlv2AddRspParamQ5("ng", Convert.ToString(ng));
            tlv2AddRspParamQ5("codebook", Convert.ToString(codebook));
            tlv2AddRspParamQ5("nr", Convert.ToString(nr));
            tlv2AddRspParamQ5("swpacketcsummode", Convert.ToString(swpacketcsummode));
            tlv2AddRspParamQ5("rxpcuecodisablemacidmask", Convert.ToString(rxpcuecodisablemacidmask));
            tlv2AddRspParamQ5("txpcuecodisablemacidmask", Convert.ToString(txpcuecodisablemacidmask));
            tlv2AddRspParamQ5("pktextension", Convert.ToString(pktextension));
            tlv2AddRspParamQ5("wlanglobalenable", Convert.ToString(wlanglobalenable));
            tlv2AddRspParamQ5("bandwidth", Convert.ToString(bandwidth));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            myQmslInstance.FTM_WLAN_TLV2_CompleteQ5();

            // result is converted with ToUInt32 and throws on text outside 0 to 4294967295. The
            // true return does not depend on the value of result.
            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
            return true;
        }

        /// <summary>
        /// Sends command code 30007 with twelve scalar settings: four uint masks, a uint base
        /// address and size for cmembuffer, and six byte values. Like q5_macWlanGlobal, it reads
        /// back only a uint result.
        /// </summary>
        public override bool q5_macWlanCtrl(uint macidmask, uint nodeidmask, uint peeridmask, uint queueidmask, uint cmembufferbaseaddress, uint cmembuffersize, byte nmac,
                                    byte wlanconfigonhost, byte wlanconfigontarget, byte ppdupostmode, byte coldboot, byte issbsmode, out uint result)
        {

            Phone myQmslInstance = Phone.PhoneInstance;
            myQmslInstance.FTM_WLAN_TLV2_CreateQ5(30007);
            tlv2AddRspParamQ5("macidmask", Convert.ToString(macidmask));
            tlv2AddRspParamQ5("nodeidmask", Convert.ToString(nodeidmask));
            tlv2AddRspParamQ5("peeridmask", Convert.ToString(peeridmask));
            tlv2AddRspParamQ5("queueidmask", Convert.ToString(queueidmask));
            // The buffer address is sent as a decimal string like any other uint, for example
            // 0x80000000 goes as "2147483648".
            tlv2AddRspParamQ5("cmembufferbaseaddress", Convert.ToString(cmembufferbaseaddress));
            tlv2AddRspParamQ5("cmembuffersize", Convert.ToString(cmembuffersize));
            tlv2AddRspParamQ5("nmac", Convert.ToString(nmac));
            tlv2AddRspParamQ5("wlanconfigonhost", Convert.ToString(wlanconfigonhost));
            tlv2AddRspParamQ5("wlanconfigontarget", Convert.ToString(wlanconfigontarget));
            tlv2AddRspParamQ5("ppdupostmode", Convert.ToString(ppdupostmode));
            tlv2AddRspParamQ5("coldboot", Convert.ToString(coldboot));
            tlv2AddRspParamQ5("issbsmode", Convert.ToString(issbsmode));
            myQmslInstance.FTM_WLAN_TLV2_CompleteQ5();
            // The result is read only after CompleteQ5. Reading it earlier would query a command
            // that has not yet been completed.
            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));

            return true;
        }
        #endregion
    }
}
