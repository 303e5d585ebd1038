/*
 * Builds Q5 TLV2 commands through the object returned by Phone.PhoneInstance and reads values back
 * from the replies. Each method runs the same fixed sequence: open a command with a numeric id,
 * add each argument as a named decimal string, complete the command, then parse named response
 * values with Convert.ToUInt32. All but q5_macTxStats read back a single "result" value; that
 * method reads thirty counters instead. These methods keep no state of their own between calls.
 * The command ids shown rise by 2 from 0x7557 to 0x7571, one per method.
 */
using System;
using System.Numerics;
using RALNOZA.TILib.LibraryManager;
using QC.QMSLPhone;

using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public partial class DUT_QC6180 : DutCommon, IWlanTxCal, IWlanRxCal, IWlanReg, IWlanDut, IWlanNVMemAccess, IWlanOTPStream, IWlanOTPFields
    {
        /// <summary>
        /// Sends command 0x7557 with the four performance-mode arguments and returns the reply's
        /// "result". The two byte flags travel as their numeric text, so 1 becomes "1" and 0
        /// becomes "0". The code does not limit them to those values, so any byte up to 255 is
        /// passed through. The method returns true on every normal return, so callers must check
        /// result, not the bool, to learn the device's outcome.
        /// </summary>
        public override bool q5_macPerfMode(uint txperformancemodemaxnumpackets, uint txperformancemodemaxpacketsize, byte txperformancemodeenable, byte rxperformancemodeenable, out uint result)
        {
            // PhoneInstance is read on every call rather than kept in a field, so each method uses
            // whatever object that property returns at call time.
            Phone phone = Phone.PhoneInstance;
            // The command is opened before any parameter is added. The trailing comment gives the
            // same id in decimal: 0x7557 = 7*4096 + 5*256 + 5*16 + 7 = 30039.
            phone.FTM_WLAN_TLV2_CreateQ5(0x7557); //30039
           // Convert.ToString of an unsigned integer gives plain decimal digits with no sign or
           // separators, so a count of 4000000000 is sent as "4000000000". The string literal, not
           // the C# parameter name, is the key that is sent, so renaming a parameter does not
           // change the command.
           tlv2AddRspParamQ5("txperformancemodemaxnumpackets", Convert.ToString(txperformancemodemaxnumpackets));
           tlv2AddRspParamQ5("txperformancemodemaxpacketsize", Convert.ToString(txperformancemodemaxpacketsize));
           tlv2AddRspParamQ5("txperformancemodeenable", Convert.ToString(txperformancemodeenable));
           tlv2AddRspParamQ5("rxperformancemodeenable", Convert.ToString(rxperformancemodeenable));
           // The response is read only after this call, which keeps the create, add, complete,
           // read order that every method here follows.
           phone.FTM_WLAN_TLV2_CompleteQ5();
          // Convert.ToUInt32 returns 0 for a null value and throws FormatException for non-numeric
          // text or OverflowException for a number outside 0..4294967295. A missing "result"
          // therefore reads as 0 instead of failing.
          result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
           return true;
        }

        /// <summary>
        /// Sends command 0x7559 with per-peer settings addressed by nodeid and macid, and returns
        /// "result". targetmpduqueuecount is the only uint argument. The rest are bytes, so their
        /// text is never longer than three digits, at most "255".
        /// </summary>
        public override bool q5_macPeerMisc(byte nodeid, byte macid, byte qosen, byte noack, uint targetmpduqueuecount, byte rxdecaptype, byte dynprichan, byte ppdupostmode, out uint result)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(0x7559); //30041
           tlv2AddRspParamQ5("nodeid", Convert.ToString(nodeid));
           tlv2AddRspParamQ5("macid", Convert.ToString(macid));
           tlv2AddRspParamQ5("qosen", Convert.ToString(qosen));
           tlv2AddRspParamQ5("noack", Convert.ToString(noack));
           tlv2AddRspParamQ5("targetmpduqueuecount", Convert.ToString(targetmpduqueuecount));
           tlv2AddRspParamQ5("rxdecaptype", Convert.ToString(rxdecaptype));
           tlv2AddRspParamQ5("dynprichan", Convert.ToString(dynprichan));
           tlv2AddRspParamQ5("ppdupostmode", Convert.ToString(ppdupostmode));
           phone.FTM_WLAN_TLV2_CompleteQ5();
          result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
           return true;
        }

        /// <summary>
        /// Sends command 0x755b with a peer's muenable, groupid and userpos bytes, and returns
        /// "result". q5_macPeerCfg also sends groupid and userpos under the same keys, but muenable
        /// appears only here. The values are forwarded unchecked, so any byte combination reaches
        /// the device.
        /// </summary>
        public override bool q5_macPeerMu(byte nodeid, byte macid, byte muenable, byte groupid, byte userpos, out uint result)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(0x755b); //30043
           tlv2AddRspParamQ5("nodeid", Convert.ToString(nodeid));
           tlv2AddRspParamQ5("macid", Convert.ToString(macid));
           tlv2AddRspParamQ5("muenable", Convert.ToString(muenable));
           tlv2AddRspParamQ5("groupid", Convert.ToString(groupid));
           tlv2AddRspParamQ5("userpos", Convert.ToString(userpos));
           phone.FTM_WLAN_TLV2_CompleteQ5();
          result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
           return true;
        }

        /// <summary>
        /// Sends command 0x755d with four start/end pairs, one for each key suffix 020, 040, 080
        /// and 160, followed by the peer's nodeid and macid. The code does not compare a start with
        /// its end and does not require any pair to be filled. Each uint travels as its own decimal
        /// text, so start 0 and end 8 for the 020 pair are sent as "0" and "8".
        /// </summary>
        public override bool q5_macPeerRu(uint rupositionstart020, uint rupositionend020, uint rupositionstart040, uint rupositionend040, uint rupositionstart080, uint rupositionend080, uint rupositionstart160, uint rupositionend160, byte nodeid, byte macid, out uint result)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(0x755d); //30045
           tlv2AddRspParamQ5("rupositionstart020", Convert.ToString(rupositionstart020));
           tlv2AddRspParamQ5("rupositionend020", Convert.ToString(rupositionend020));
           tlv2AddRspParamQ5("rupositionstart040", Convert.ToString(rupositionstart040));
           tlv2AddRspParamQ5("rupositionend040", Convert.ToString(rupositionend040));
           tlv2AddRspParamQ5("rupositionstart080", Convert.ToString(rupositionstart080));
           tlv2AddRspParamQ5("rupositionend080", Convert.ToString(rupositionend080));
           tlv2AddRspParamQ5("rupositionstart160", Convert.ToString(rupositionstart160));
           tlv2AddRspParamQ5("rupositionend160", Convert.ToString(rupositionend160));
           // Here the peer ids are added after the eight position values, whereas most other peer
           // commands in this class add them first.
           tlv2AddRspParamQ5("nodeid", Convert.ToString(nodeid));
           tlv2AddRspParamQ5("macid", Convert.ToString(macid));
           phone.FTM_WLAN_TLV2_CompleteQ5();
          result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
           return true;
        }

        /// <summary>
        /// Sends command 0x755f with a peer's ldpc, stbc and dcmtesttype bytes and returns
        /// "result". q5_macPeerCfg also sends these three keys, together with many other peer
        /// fields, in one command.
        /// </summary>
        public override bool q5_macPeerLink(byte nodeid, byte macid, byte ldpc, byte stbc, byte dcmtesttype, out uint result)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(0x755f); //30047
           tlv2AddRspParamQ5("nodeid", Convert.ToString(nodeid));
           tlv2AddRspParamQ5("macid", Convert.ToString(macid));
           tlv2AddRspParamQ5("ldpc", Convert.ToString(ldpc));
           tlv2AddRspParamQ5("stbc", Convert.ToString(stbc));
           tlv2AddRspParamQ5("dcmtesttype", Convert.ToString(dcmtesttype));
           phone.FTM_WLAN_TLV2_CompleteQ5();
          result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
           return true;
        }

        /// <summary>
        /// Sends command 0x7561 with a key type, a key id, eight keyval words and four mic words
        /// for one peer, then returns "result". Each word is a separate uint parameter sent as
        /// decimal text. The code neither splits nor joins them, so the caller must already have
        /// cut the value into these pieces; for example, a keyval_31_0 of 0x01020304 is sent as
        /// "16909060". Words left at 0 are still sent.
        /// </summary>
        public override bool q5_macPeerSecurity(uint keytype, uint keyid, uint keyval_31_0, uint keyval_63_32, uint keyval_95_64, uint keyval_127_96, uint keyval_159_128, uint keyval_191_160, uint keyval_223_192, uint keyval_255_224, uint mic_31_0, uint mic_63_32, uint mic_95_64, uint mic_127_96, byte nodeid, byte macid, out uint result)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(0x7561); //30049
           tlv2AddRspParamQ5("keytype", Convert.ToString(keytype));
           tlv2AddRspParamQ5("keyid", Convert.ToString(keyid));
           tlv2AddRspParamQ5("keyval_31_0", Convert.ToString(keyval_31_0));
           tlv2AddRspParamQ5("keyval_63_32", Convert.ToString(keyval_63_32));
           tlv2AddRspParamQ5("keyval_95_64", Convert.ToString(keyval_95_64));
           tlv2AddRspParamQ5("keyval_127_96", Convert.ToString(keyval_127_96));
           tlv2AddRspParamQ5("keyval_159_128", Convert.ToString(keyval_159_128));
           tlv2AddRspParamQ5("keyval_191_160", Convert.ToString(keyval_191_160));
           tlv2AddRspParamQ5("keyval_223_192", Convert.ToString(keyval_223_192));
           tlv2AddRspParamQ5("keyval_255_224", Convert.ToString(keyval_255_224));
           tlv2AddRspParamQ5("mic_31_0", Convert.ToString(mic_31_0));
           tlv2AddRspParamQ5("mic_63_32", Convert.ToString(mic_63_32));
           tlv2AddRspParamQ5("mic_95_64", Convert.ToString(mic_95_64));
           tlv2AddRspParamQ5("mic_127_96", Convert.ToString(mic_127_96));
           tlv2AddRspParamQ5("nodeid", Convert.ToString(nodeid));
           tlv2AddRspParamQ5("macid", Convert.ToString(macid));
           phone.FTM_WLAN_TLV2_CompleteQ5();
          result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
           return true;
        }

        /// <summary>
        /// Sends command 0x7563 with the peer ids, nlen and one uint named values, and returns
        /// "result". Only that single uint is sent for values. nlen is forwarded as given, and the
        /// code does not relate it to values.
        /// </summary>
        public override bool q5_macPeerSnr(byte nodeid, byte macid, ushort nlen, uint values, out uint result)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(0x7563); //30051
           tlv2AddRspParamQ5("nodeid", Convert.ToString(nodeid));
           tlv2AddRspParamQ5("macid", Convert.ToString(macid));
           tlv2AddRspParamQ5("nlen", Convert.ToString(nlen));
           tlv2AddRspParamQ5("values", Convert.ToString(values));
           phone.FTM_WLAN_TLV2_CompleteQ5();
          result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
           return true;
        }

        /// <summary>
        /// Sends command 0x7565 with the bytes soundingseqenable and ng2_burst_num, then the four
        /// uint fields nr, ng, codebook and aid, and returns "result". The aid key is also part of
        /// q5_macPeerCfg.
        /// </summary>
        public override bool q5_macPeerSounding(byte nodeid, byte macid, byte soundingseqenable, byte ng2_burst_num, uint nr, uint ng, uint codebook, uint aid, out uint result)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(0x7565); //30053
           tlv2AddRspParamQ5("nodeid", Convert.ToString(nodeid));
           tlv2AddRspParamQ5("macid", Convert.ToString(macid));
           tlv2AddRspParamQ5("soundingseqenable", Convert.ToString(soundingseqenable));
           tlv2AddRspParamQ5("ng2_burst_num", Convert.ToString(ng2_burst_num));
           tlv2AddRspParamQ5("nr", Convert.ToString(nr));
           tlv2AddRspParamQ5("ng", Convert.ToString(ng));
           tlv2AddRspParamQ5("codebook", Convert.ToString(codebook));
           tlv2AddRspParamQ5("aid", Convert.ToString(aid));
           phone.FTM_WLAN_TLV2_CompleteQ5();
          result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
           return true;
        }

        /// <summary>
        /// Sends command 0x7567 with 27 trigger-frame arguments for the table entry chosen by
        /// tableidx; q5_macTrigFrameUsrCfg sends its own fields under the same tableidx key. Each
        /// argument is added in declaration order as decimal text. The ushort fields nlen and
        /// aptxpower can reach 65535 and the uint fields 4294967295, and none is range-checked
        /// here.
        /// </summary>
        public override bool q5_macTrigFrameMacCfg(byte tableidx, byte macid, byte ulofdmaenable, byte uoraenable, byte ulofdmaenableusermask, byte triggertype, byte cascadeindication, byte csreqd, uint ofdmatrigconfig0, uint ofdmatrigconfig1, uint uoraobocfg1, uint uoraobocfg2, uint ofdmabartype, ushort nlen, byte uplinkbw, byte giandltf, uint numofheltf, ushort aptxpower, byte mumimoltfmode, byte uplinkstbc, uint spatialreuse, uint hesigareserved, uint peduration, byte ldpcextrasymbol, byte pktextn, byte doppler, byte nuserconfig, out uint result)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(0x7567); //30055
           tlv2AddRspParamQ5("tableidx", Convert.ToString(tableidx));
           tlv2AddRspParamQ5("macid", Convert.ToString(macid));
           tlv2AddRspParamQ5("ulofdmaenable", Convert.ToString(ulofdmaenable));
           tlv2AddRspParamQ5("uoraenable", Convert.ToString(uoraenable));
           tlv2AddRspParamQ5("ulofdmaenableusermask", Convert.ToString(ulofdmaenableusermask));
           tlv2AddRspParamQ5("triggertype", Convert.ToString(triggertype));
           tlv2AddRspParamQ5("cascadeindication", Convert.ToString(cascadeindication));
           tlv2AddRspParamQ5("csreqd", Convert.ToString(csreqd));
           tlv2AddRspParamQ5("ofdmatrigconfig0", Convert.ToString(ofdmatrigconfig0));
           tlv2AddRspParamQ5("ofdmatrigconfig1", Convert.ToString(ofdmatrigconfig1));
           tlv2AddRspParamQ5("uoraobocfg1", Convert.ToString(uoraobocfg1));
           tlv2AddRspParamQ5("uoraobocfg2", Convert.ToString(uoraobocfg2));
           tlv2AddRspParamQ5("ofdmabartype", Convert.ToString(ofdmabartype));
           tlv2AddRspParamQ5("nlen", Convert.ToString(nlen));
           tlv2AddRspParamQ5("uplinkbw", Convert.ToString(uplinkbw));
           tlv2AddRspParamQ5("giandltf", Convert.ToString(giandltf));
           tlv2AddRspParamQ5("numofheltf", Convert.ToString(numofheltf));
           tlv2AddRspParamQ5("aptxpower", Convert.ToString(aptxpower));
           tlv2AddRspParamQ5("mumimoltfmode", Convert.ToString(mumimoltfmode));
           tlv2AddRspParamQ5("uplinkstbc", Convert.ToString(uplinkstbc));
           tlv2AddRspParamQ5("spatialreuse", Convert.ToString(spatialreuse));
           tlv2AddRspParamQ5("hesigareserved", Convert.ToString(hesigareserved));
           tlv2AddRspParamQ5("peduration", Convert.ToString(peduration));
           tlv2AddRspParamQ5("ldpcextrasymbol", Convert.ToString(ldpcextrasymbol));
           tlv2AddRspParamQ5("pktextn", Convert.ToString(pktextn));
           tlv2AddRspParamQ5("doppler", Convert.ToString(doppler));
           tlv2AddRspParamQ5("nuserconfig", Convert.ToString(nuserconfig));
           phone.FTM_WLAN_TLV2_CompleteQ5();
          result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
           return true;
        }

        /// <summary>
        /// Sends command 0x7569 with one entry keyed by nodeid and peerseqnum, plus the tableidx
        /// that q5_macTrigFrameMacCfg also uses, and returns "result". The code does not check that
        /// the two commands use the same index or run in any particular order. Because rssiindbm1
        /// is a uint, only non-negative values can be passed for it.
        /// </summary>
        public override bool q5_macTrigFrameUsrCfg(byte nodeid, byte peerseqnum, byte enabletf, byte uplinkcodingtype, uint ruallocationnonprimary, uint ruallocation, uint uplinkmcs, uint ssallocation, uint rssiindbm1, uint mpdumuspacingfactor, uint tidaggrlimit, uint preferredac, uint psdulength, uint uoraaid, byte uplinkdcm, byte tableidx, out uint result)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(0x7569); //30057
           tlv2AddRspParamQ5("nodeid", Convert.ToString(nodeid));
           tlv2AddRspParamQ5("peerseqnum", Convert.ToString(peerseqnum));
           tlv2AddRspParamQ5("enabletf", Convert.ToString(enabletf));
           tlv2AddRspParamQ5("uplinkcodingtype", Convert.ToString(uplinkcodingtype));
           tlv2AddRspParamQ5("ruallocationnonprimary", Convert.ToString(ruallocationnonprimary));
           tlv2AddRspParamQ5("ruallocation", Convert.ToString(ruallocation));
           tlv2AddRspParamQ5("uplinkmcs", Convert.ToString(uplinkmcs));
           tlv2AddRspParamQ5("ssallocation", Convert.ToString(ssallocation));
           tlv2AddRspParamQ5("rssiindbm1", Convert.ToString(rssiindbm1));
           tlv2AddRspParamQ5("mpdumuspacingfactor", Convert.ToString(mpdumuspacingfactor));
           tlv2AddRspParamQ5("tidaggrlimit", Convert.ToString(tidaggrlimit));
           tlv2AddRspParamQ5("preferredac", Convert.ToString(preferredac));
           tlv2AddRspParamQ5("psdulength", Convert.ToString(psdulength));
           tlv2AddRspParamQ5("uoraaid", Convert.ToString(uoraaid));
           tlv2AddRspParamQ5("uplinkdcm", Convert.ToString(uplinkdcm));
           tlv2AddRspParamQ5("tableidx", Convert.ToString(tableidx));
           phone.FTM_WLAN_TLV2_CompleteQ5();
          result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
           return true;
        }

        /// <summary>
        /// Sends command 0x756b, a complete peer configuration in one command. Its 63 keys include
        /// every key sent by q5_macPeerRu, q5_macPeerLink, q5_macPeerSecurity and q5_macPeerCfgOne,
        /// plus many more. Only "result" is read back. If this signature changes, a matching
        /// tlv2AddRspParamQ5 line with the exact key text must be added or removed as well.
        /// </summary>
        public override bool q5_macPeerCfg(byte nodeid, byte macid, byte peerseqnum, byte isbsspeer, uint packettype, uint keytype, uint keyid, uint keyval_31_0, uint keyval_63_32, uint keyval_95_64, uint keyval_127_96, uint keyval_159_128, uint keyval_191_160, uint keyval_223_192, uint keyval_255_224, uint mic_31_0, uint mic_63_32, uint mic_95_64, uint mic_127_96, uint aid, uint queueidmask, byte groupid, byte userpos, byte ieee80211qpcp, byte responsetype, byte mediumprottype, byte enableampdu, byte amsdumaxsize, byte qosen, byte enableamsdu, byte bandwidth, byte noack, byte ldpc, uint ampdumaxsize, uint ratecode, uint txchainmask, uint windowsize, uint rcflags, uint nondatarc, uint ratecodebc, uint ratecodemc, uint bursttxoplimit, byte stbc, byte dcmtesttype, byte rxdecaptype, byte peerinfoidx, uint guardtypemask, uint ltfsize, uint pktextension, uint rupositionstart020, uint rupositionend020, uint rupositionstart040, uint rupositionend040, uint rupositionstart080, uint rupositionend080, uint rupositionstart160, uint rupositionend160, byte peerinfonum, byte userparm15, ushort txpower, uint steering_mask, uint txbfofdma, uint multiprefetch, out uint result)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(0x756b); //30059
           tlv2AddRspParamQ5("nodeid", Convert.ToString(nodeid));
           tlv2AddRspParamQ5("macid", Convert.ToString(macid));
           tlv2AddRspParamQ5("peerseqnum", Convert.ToString(peerseqnum));
           tlv2AddRspParamQ5("isbsspeer", Convert.ToString(isbsspeer));
           tlv2AddRspParamQ5("packettype", Convert.ToString(packettype));
           tlv2AddRspParamQ5("keytype", Convert.ToString(keytype));
           tlv2AddRspParamQ5("keyid", Convert.ToString(keyid));
           // As in q5_macPeerSecurity, the key and mic words arrive already split into separate
           // uint arguments and are sent one by one as decimal text.
           tlv2AddRspParamQ5("keyval_31_0", Convert.ToString(keyval_31_0));
           tlv2AddRspParamQ5("keyval_63_32", Convert.ToString(keyval_63_32));
           tlv2AddRspParamQ5("keyval_95_64", Convert.ToString(keyval_95_64));
           tlv2AddRspParamQ5("keyval_127_96", Convert.ToString(keyval_127_96));
           tlv2AddRspParamQ5("keyval_159_128", Convert.ToString(keyval_159_128));
           tlv2AddRspParamQ5("keyval_191_160", Convert.ToString(keyval_191_160));
           tlv2AddRspParamQ5("keyval_223_192", Convert.ToString(keyval_223_192));
           tlv2AddRspParamQ5("keyval_255_224", Convert.ToString(keyval_255_224));
           tlv2AddRspParamQ5("mic_31_0", Convert.ToString(mic_31_0));
           tlv2AddRspParamQ5("mic_63_32", Convert.ToString(mic_63_32));
           tlv2AddRspParamQ5("mic_95_64", Convert.ToString(mic_95_64));
           tlv2AddRspParamQ5("mic_127_96", Convert.ToString(mic_127_96));
           tlv2AddRspParamQ5("aid", Convert.ToString(aid));
           tlv2AddRspParamQ5("queueidmask", Convert.ToString(queueidmask));
           tlv2AddRspParamQ5("groupid", Convert.ToString(groupid));
           tlv2AddRspParamQ5("userpos", Convert.ToString(userpos));
           tlv2AddRspParamQ5("ieee80211qpcp", Convert.ToString(ieee80211qpcp));
           tlv2AddRspParamQ5("responsetype", Convert.ToString(responsetype));
           tlv2AddRspParamQ5("mediumprottype", Convert.ToString(mediumprottype));
           tlv2AddRspParamQ5("enableampdu", Convert.ToString(enableampdu));
           tlv2AddRspParamQ5("amsdumaxsize", Convert.ToString(amsdumaxsize));
           tlv2AddRspParamQ5("qosen", Convert.ToString(qosen));
           tlv2AddRspParamQ5("enableamsdu", Convert.ToString(enableamsdu));
           tlv2AddRspParamQ5("bandwidth", Convert.ToString(bandwidth));
           tlv2AddRspParamQ5("noack", Convert.ToString(noack));
           tlv2AddRspParamQ5("ldpc", Convert.ToString(ldpc));
           tlv2AddRspParamQ5("ampdumaxsize", Convert.ToString(ampdumaxsize));
           tlv2AddRspParamQ5("ratecode", Convert.ToString(ratecode));
           tlv2AddRspParamQ5("txchainmask", Convert.ToString(txchainmask));
           tlv2AddRspParamQ5("windowsize", Convert.ToString(windowsize));
           tlv2AddRspParamQ5("rcflags", Convert.ToString(rcflags));
           tlv2AddRspParamQ5("nondatarc", Convert.ToString(nondatarc));
           tlv2AddRspParamQ5("ratecodebc", Convert.ToString(ratecodebc));
           tlv2AddRspParamQ5("ratecodemc", Convert.ToString(ratecodemc));
           tlv2AddRspParamQ5("bursttxoplimit", Convert.ToString(bursttxoplimit));
           tlv2AddRspParamQ5("stbc", Convert.ToString(stbc));
           tlv2AddRspParamQ5("dcmtesttype", Convert.ToString(dcmtesttype));
           tlv2AddRspParamQ5("rxdecaptype", Convert.ToString(rxdecaptype));
           tlv2AddRspParamQ5("peerinfoidx", Convert.ToString(peerinfoidx));
           tlv2AddRspParamQ5("guardtypemask", Convert.ToString(guardtypemask));
           tlv2AddRspParamQ5("ltfsize", Convert.ToString(ltfsize));
           tlv2AddRspParamQ5("pktextension", Convert.ToString(pktextension));
           tlv2AddRspParamQ5("rupositionstart020", Convert.ToString(rupositionstart020));
           tlv2AddRspParamQ5("rupositionend020", Convert.ToString(rupositionend020));
           tlv2AddRspParamQ5("rupositionstart040", Convert.ToString(rupositionstart040));
           tlv2AddRspParamQ5("rupositionend040", Convert.ToString(rupositionend040));
           tlv2AddRspParamQ5("rupositionstart080", Convert.ToString(rupositionstart080));
           tlv2AddRspParamQ5("rupositionend080", Convert.ToString(rupositionend080));
           tlv2AddRspParamQ5("rupositionstart160", Convert.ToString(rupositionstart160));
           tlv2AddRspParamQ5("rupositionend160", Convert.ToString(rupositionend160));
           tlv2AddRspParamQ5("peerinfonum", Convert.ToString(peerinfonum));
           tlv2AddRspParamQ5("userparm15", Convert.ToString(userparm15));
           tlv2AddRspParamQ5("txpower", Convert.ToString(txpower));
           tlv2AddRspParamQ5("steering_mask", Convert.ToString(steering_mask));
           tlv2AddRspParamQ5("txbfofdma", Convert.ToString(txbfofdma));
           tlv2AddRspParamQ5("multiprefetch", Convert.ToString(multiprefetch));
           phone.FTM_WLAN_TLV2_CompleteQ5();
          result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
           return true;
        }

        /// <summary>
        /// Sends command 0x756d with ten keys and returns "result". Every one of these keys is also
        /// sent by q5_macPeerCfg, but here queueidmask and ltfsize come first, followed by the peer
        /// ids and the byte settings.
        /// </summary>
        public override bool q5_macPeerCfgOne(uint queueidmask, uint ltfsize, byte nodeid, byte macid, byte isbsspeer, byte responsetype, byte mediumprottype, byte qosen, byte ieee80211qpcp, byte rxdecaptype, out uint result)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(0x756d); //30061
           tlv2AddRspParamQ5("queueidmask", Convert.ToString(queueidmask));
           tlv2AddRspParamQ5("ltfsize", Convert.ToString(ltfsize));
           tlv2AddRspParamQ5("nodeid", Convert.ToString(nodeid));
           tlv2AddRspParamQ5("macid", Convert.ToString(macid));
           tlv2AddRspParamQ5("isbsspeer", Convert.ToString(isbsspeer));
           tlv2AddRspParamQ5("responsetype", Convert.ToString(responsetype));
           tlv2AddRspParamQ5("mediumprottype", Convert.ToString(mediumprottype));
           tlv2AddRspParamQ5("qosen", Convert.ToString(qosen));
           tlv2AddRspParamQ5("ieee80211qpcp", Convert.ToString(ieee80211qpcp));
           tlv2AddRspParamQ5("rxdecaptype", Convert.ToString(rxdecaptype));
           phone.FTM_WLAN_TLV2_CompleteQ5();
          result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
           return true;
        }

        /// <summary>
        /// Sends command 0x756f with only phyid, nodeid and macid, and reads back thirty named
        /// counters instead of a single result. Each output is parsed separately with
        /// Convert.ToUInt32. A missing counter reads as 0. A value that is not an unsigned decimal,
        /// such as negative text for rssiindbm1, throws OverflowException or FormatException and
        /// ends the method before the later outputs are read.
        /// </summary>
        public override bool q5_macTxStats(byte phyid, byte nodeid, byte macid, out uint msdus_queued, out uint mpdus_queued, out uint ppdus_posted, out uint ppdus_reaped, out uint ppdus_tx_ok, out uint mpdus_tried, out uint mpdus_acked_removed, out uint msdus_acked_removed, out uint ppdu_resp_rx_tout, out uint prot_resp_rx_tout, out uint ack_rcvd, out uint ba_64_rcvd, out uint ba_256_rcvd, out uint cts_rcvd, out uint urun_bw_mpdu, out uint urun_within_mpdu, out uint sch_cmd_success, out uint sch_cmd_fail, out uint flush_rcvd, out uint excessive_reques, out uint cmd_ring_stalled, out uint sifs_burst, out uint sifs_burst_pause, out uint ndpa_posted, out uint ndp_posted, out uint ndp_acked, out uint ndp_error, out uint cbf_received, out uint checksum_fail_cnt, out uint rssiindbm1)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(0x756f); //30063
           tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
           tlv2AddRspParamQ5("nodeid", Convert.ToString(nodeid));
           tlv2AddRspParamQ5("macid", Convert.ToString(macid));
           phone.FTM_WLAN_TLV2_CompleteQ5();
           // Every read passes its own key text, which must match the reply exactly as written,
           // including excessive_reques.
           msdus_queued = Convert.ToUInt32(tlv2GetRspParamQ5("msdus_queued"));
           mpdus_queued = Convert.ToUInt32(tlv2GetRspParamQ5("mpdus_queued"));
           ppdus_posted = Convert.ToUInt32(tlv2GetRspParamQ5("ppdus_posted"));
           ppdus_reaped = Convert.ToUInt32(tlv2GetRspParamQ5("ppdus_reaped"));
           ppdus_tx_ok = Convert.ToUInt32(tlv2GetRspParamQ5("ppdus_tx_ok"));
           mpdus_tried = Convert.ToUInt32(tlv2GetRspParamQ5("mpdus_tried"));
           mpdus_acked_removed = Convert.ToUInt32(tlv2GetRspParamQ5("mpdus_acked_removed"));
           msdus_acked_removed = Convert.ToUInt32(tlv2GetRspParamQ5("msdus_acked_removed"));
           ppdu_resp_rx_tout = Convert.ToUInt32(tlv2GetRspParamQ5("ppdu_resp_rx_tout"));
           prot_resp_rx_tout = Convert.ToUInt32(tlv2GetRspParamQ5("prot_resp_rx_tout"));
           ack_rcvd = Convert.ToUInt32(tlv2GetRspParamQ5("ack_rcvd"));
           ba_64_rcvd = Convert.ToUInt32(tlv2GetRspParamQ5("ba_64_rcvd"));
           ba_256_rcvd = Convert.ToUInt32(tlv2GetRspParamQ5("ba_256_rcvd"));
           cts_rcvd = Convert.ToUInt32(tlv2GetRspParamQ5("cts_rcvd"));
           urun_bw_mpdu = Convert.ToUInt32(tlv2GetRspParamQ5("urun_bw_mpdu"));
           urun_within_mpdu = Convert.ToUInt32(tlv2GetRspParamQ5("urun_within_mpdu"));
           sch_cmd_success = Convert.ToUInt32(tlv2GetRspParamQ5("sch_cmd_success"));
           sch_cmd_fail = Convert.ToUInt32(tlv2GetRspParamQ5("sch_cmd_fail"));
           flush_rcvd = Convert.ToUInt32(tlv2GetRspParamQ5("flush_rcvd"));
           excessive_reques = Convert.ToUInt32(tlv2GetRspParamQ5("excessive_reques"));
           cmd_ring_stalled = Convert.ToUInt32(tlv2GetRspParamQ5("cmd_ring_stalled"));
           sifs_burst = Convert.ToUInt32(tlv2GetRspParamQ5("sifs_burst"));
           sifs_burst_pause = Convert.ToUInt32(tlv2GetRspParamQ5("sifs_burst_pause"));
           ndpa_posted = Convert.ToUInt32(tlv2GetRspParamQ5("ndpa_posted"));
           ndp_posted = Convert.ToUInt32(tlv2GetRspParamQ5("ndp_posted"));
           ndp_acked = Convert.ToUInt32(tlv2GetRspParamQ5("ndp_acked"));
           ndp_error = Convert.ToUInt32(tlv2GetRspParamQ5("ndp_error"));
           cbf_received = Convert.ToUInt32(tlv2GetRspParamQ5("cbf_received"));
           checksum_fail_cnt = Convert.ToUInt32(tlv2GetRspParamQ5("checksum_fail_cnt"));
           rssiindbm1 = Convert.ToUInt32(tlv2GetRspParamQ5("rssiindbm1"));

           // True follows the thirty reads. There is no result status here, so the counters are
           // the method's only output.
           return true;
        }

        /// <summary>
        /// Sends command 0x7571, the highest id in this class, with two masks, a packet count, a
        /// packet type and four byte settings, and returns "result". The masks are uints sent as
        /// decimal, so a mask with bits 0 and 2 set (binary 101) is sent as "5".
        /// </summary>
        public override bool q5_macLowPwrSta(uint macidmask, uint npackets, uint packettypemask, uint packettype, byte subcase, byte ppdupostmode, byte method, byte socretflag, out uint result)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(0x7571); //30065
           tlv2AddRspParamQ5("macidmask", Convert.ToString(macidmask));
           tlv2AddRspParamQ5("npackets", Convert.ToString(npackets));
           tlv2AddRspParamQ5("packettypemask", Convert.ToString(packettypemask));
           tlv2AddRspParamQ5("packettype", Convert.ToString(packettype));
           tlv2AddRspParamQ5("subcase", Convert.ToString(subcase));
           tlv2AddRspParamQ5("ppdupostmode", Convert.ToString(ppdupostmode));
           tlv2AddRspParamQ5("method", Convert.ToString(method));
           tlv2AddRspParamQ5("socretflag", Convert.ToString(socretflag));
           phone.FTM_WLAN_TLV2_CompleteQ5();
          result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
           return true;
        }
    }
}
