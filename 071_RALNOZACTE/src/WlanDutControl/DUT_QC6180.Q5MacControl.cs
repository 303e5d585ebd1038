/*
 * Builds and sends one Q5 TLV2 command per public method through the QMSL Phone object, then hands
 * back the command's "result" response value. Each method starts a command on Phone.PhoneInstance
 * with its own fixed number, adds its arguments as named parameters, completes the command, and
 * parses "result" into the out argument. No handle is passed between these calls, so the command
 * being built lives in state held outside the method, and every method keeps the order create,
 * add, complete, read. Most arguments go as decimal text; ipv6addr, tidaggrmask and bssid go as
 * raw bytes. The returned bool carries no response data; only result does.
 */
using System;
using System.Text;
using QC.QMSLPhone;


using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public partial class DUT_QC6180 : DutCommon, IWlanTxCal, IWlanRxCal, IWlanReg, IWlanDut, IWlanNVMemAccess, IWlanOTPStream, IWlanOTPFields
    {
        /// <summary>
        /// Starts command 30009 and adds all 37 arguments by name. Only the decimal text reaches
        /// tlv2AddRspParamQ5, so a parameter's C# width is not passed along: byte packetgenonhost =
        /// 1 and uint txtime = 1 both travel as "1".
        /// </summary>
        public override bool q5_macTxCtrl(uint startdelay, uint exitdelay, uint diagtimerinterval, uint diagmask, uint txtime, uint nodeidmask, uint macidmask, uint peeridmask, uint queueidmask, uint packettypemask, uint packetgentimerinterval, uint packetposttimerinterval, uint npacketsperpeer, uint npacketsperqueue, uint posttoringmask, uint npacketpostloops, uint minidlebuffercountforpacketgen, uint naklimitforpacketgen, uint acktonakratiolimitforpacketgen, uint scheduledgenerateddelta, uint stopifnakackratio, uint stopifnumnak, uint endonfatalerror, uint delayendonfatalerror, uint minpacketdatalen, uint maxpacketdatalen, uint packetdatalenstep, uint ipchecksum, uint ipttl, uint enableswirqpostingformacidmask, uint nppduperisr, ushort numpkts, ushort txpattern, byte packetgenonhost, byte packetgenontarget, byte waitfornodeidmask, byte extendedperfmode, out uint result)
        {
            // PhoneInstance is read from the static property; the create and complete calls on it
            // bracket the helper calls, which take no Phone argument and so rely on the command
            // that was just started.
            Phone fhLib = Phone.PhoneInstance;

            //create tlv2 param
            fhLib.FTM_WLAN_TLV2_CreateQ5(30009);

            // Convert.ToString on an unsigned value gives plain decimal digits with no sign or
            // grouping, e.g. startdelay 1500 becomes "1500".
            tlv2AddRspParamQ5("startdelay" , Convert.ToString(startdelay));
            tlv2AddRspParamQ5("exitdelay" , Convert.ToString(exitdelay));
            tlv2AddRspParamQ5("diagtimerinterval" , Convert.ToString(diagtimerinterval));
            tlv2AddRspParamQ5("diagmask" , Convert.ToString(diagmask));
            tlv2AddRspParamQ5("txtime" , Convert.ToString(txtime));
            // Masks go as decimal, not hex: nodeidmask 0x0000000F is sent as "15", and a full mask
            // 0xFFFFFFFF as "4294967295".
            tlv2AddRspParamQ5("nodeidmask" , Convert.ToString(nodeidmask));
            tlv2AddRspParamQ5("macidmask" , Convert.ToString(macidmask));
            tlv2AddRspParamQ5("peeridmask" , Convert.ToString(peeridmask));
            tlv2AddRspParamQ5("queueidmask" , Convert.ToString(queueidmask));
            tlv2AddRspParamQ5("packettypemask" , Convert.ToString(packettypemask));
            tlv2AddRspParamQ5("packetgentimerinterval" , Convert.ToString(packetgentimerinterval));
            tlv2AddRspParamQ5("packetposttimerinterval" , Convert.ToString(packetposttimerinterval));
            tlv2AddRspParamQ5("npacketsperpeer" , Convert.ToString(npacketsperpeer));
            tlv2AddRspParamQ5("npacketsperqueue" , Convert.ToString(npacketsperqueue));
            tlv2AddRspParamQ5("posttoringmask" , Convert.ToString(posttoringmask));
            tlv2AddRspParamQ5("npacketpostloops" , Convert.ToString(npacketpostloops));
            tlv2AddRspParamQ5("minidlebuffercountforpacketgen" , Convert.ToString(minidlebuffercountforpacketgen));
            tlv2AddRspParamQ5("naklimitforpacketgen" , Convert.ToString(naklimitforpacketgen));
            tlv2AddRspParamQ5("acktonakratiolimitforpacketgen" , Convert.ToString(acktonakratiolimitforpacketgen));
            tlv2AddRspParamQ5("scheduledgenerateddelta" , Convert.ToString(scheduledgenerateddelta));
            tlv2AddRspParamQ5("stopifnakackratio" , Convert.ToString(stopifnakackratio));
            tlv2AddRspParamQ5("stopifnumnak" , Convert.ToString(stopifnumnak));
            tlv2AddRspParamQ5("endonfatalerror" , Convert.ToString(endonfatalerror));
            tlv2AddRspParamQ5("delayendonfatalerror" , Convert.ToString(delayendonfatalerror));
            tlv2AddRspParamQ5("minpacketdatalen" , Convert.ToString(minpacketdatalen));
            tlv2AddRspParamQ5("maxpacketdatalen" , Convert.ToString(maxpacketdatalen));
            tlv2AddRspParamQ5("packetdatalenstep" , Convert.ToString(packetdatalenstep));
            tlv2AddRspParamQ5("ipchecksum" , Convert.ToString(ipchecksum));
            tlv2AddRspParamQ5("ipttl" , Convert.ToString(ipttl));
            tlv2AddRspParamQ5("enableswirqpostingformacidmask" , Convert.ToString(enableswirqpostingformacidmask));
            tlv2AddRspParamQ5("nppduperisr" , Convert.ToString(nppduperisr));
            // numpkts and txpattern are ushort, so they cannot exceed 65535 here, unlike the uint
            // counters above; the byte flags that follow are capped at 255.
            tlv2AddRspParamQ5("numpkts" , Convert.ToString(numpkts));
            tlv2AddRspParamQ5("txpattern" , Convert.ToString(txpattern));
            tlv2AddRspParamQ5("packetgenonhost" , Convert.ToString(packetgenonhost));
            tlv2AddRspParamQ5("packetgenontarget" , Convert.ToString(packetgenontarget));
            tlv2AddRspParamQ5("waitfornodeidmask" , Convert.ToString(waitfornodeidmask));
            tlv2AddRspParamQ5("extendedperfmode" , Convert.ToString(extendedperfmode));

            // Closes the command once every parameter is added; in every method here the response
            // is read only after this call.
            fhLib.FTM_WLAN_TLV2_CompleteQ5();


            // Convert.ToUInt32 turns "42" into 42, maps a null value to 0, throws FormatException
            // for non-numeric text and OverflowException for anything below 0 or above 4294967295.
            // An exception from any earlier call also ends the method before result is set.
            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
            // Reached only when every call above returned normally, so true says nothing about the
            // value of result.
            return true;
        }
        /// <summary>
        /// Same create, add, complete, read sequence with command 30011; the 15 arguments are each
        /// sent once under their own names as decimal text.
        /// </summary>
        public override bool q5_macRxCtrl(uint startdelay, uint exitdelay, uint rxmonitortimerinterval, uint wlanmonitortimerinterval, uint rxtime, uint nodeidmask, uint macidmask, uint packettypemask, uint endonfatalerror, uint delayendonfatalerror, ushort numpkts, ushort loopbackrxpackets, byte packetgenontarget, byte packetgenonhost, byte loopbackrxpacketsmode, out uint result)
        {
            // Taken from the static PhoneInstance property like every other method here; the tlv2
            // helper calls below rely on the command started on it.
            Phone fhLib = Phone.PhoneInstance;

            //create tlv2 param
            fhLib.FTM_WLAN_TLV2_CreateQ5(30011);

            tlv2AddRspParamQ5("startdelay" , Convert.ToString(startdelay));
            tlv2AddRspParamQ5("exitdelay" , Convert.ToString(exitdelay));
            tlv2AddRspParamQ5("rxmonitortimerinterval" , Convert.ToString(rxmonitortimerinterval));
            tlv2AddRspParamQ5("wlanmonitortimerinterval" , Convert.ToString(wlanmonitortimerinterval));
            tlv2AddRspParamQ5("rxtime" , Convert.ToString(rxtime));
            tlv2AddRspParamQ5("nodeidmask" , Convert.ToString(nodeidmask));
            tlv2AddRspParamQ5("macidmask" , Convert.ToString(macidmask));
            tlv2AddRspParamQ5("packettypemask" , Convert.ToString(packettypemask));
            tlv2AddRspParamQ5("endonfatalerror" , Convert.ToString(endonfatalerror));
            tlv2AddRspParamQ5("delayendonfatalerror" , Convert.ToString(delayendonfatalerror));
            // numpkts and loopbackrxpackets are ushort (0 to 65535); the last three arguments are
            // bytes (0 to 255).
            tlv2AddRspParamQ5("numpkts" , Convert.ToString(numpkts));
            tlv2AddRspParamQ5("loopbackrxpackets" , Convert.ToString(loopbackrxpackets));
            tlv2AddRspParamQ5("packetgenontarget" , Convert.ToString(packetgenontarget));
            tlv2AddRspParamQ5("packetgenonhost" , Convert.ToString(packetgenonhost));
            tlv2AddRspParamQ5("loopbackrxpacketsmode" , Convert.ToString(loopbackrxpacketsmode));

            // Must follow the last add so the command carries all 15 parameters before it is
            // completed.
            fhLib.FTM_WLAN_TLV2_CompleteQ5();


            // Same parsing rule as in q5_macTxCtrl: null yields 0, and non-numeric or out-of-range
            // text throws before the method can return.
            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
            return true;
        }

        /// <summary>
        /// Command 30013 with ten arguments; the two statistics intervals are uint and are sent
        /// untouched as decimal text.
        /// </summary>
        public override bool q5_macDiagCtrl(uint startdelay, uint exitdelay, uint diagtimerinterval, uint diagmask, uint endonfatalerror, uint delayendonfatalerror, uint wlanstatsinterval, uint ministatsinterval, byte clearstats, byte monitorhwlpstate, out uint result)
        {
            Phone fhLib = Phone.PhoneInstance;

            //create tlv2 param
            fhLib.FTM_WLAN_TLV2_CreateQ5(30013);

            tlv2AddRspParamQ5("startdelay" , Convert.ToString(startdelay));
            tlv2AddRspParamQ5("exitdelay" , Convert.ToString(exitdelay));
            tlv2AddRspParamQ5("diagtimerinterval" , Convert.ToString(diagtimerinterval));
            tlv2AddRspParamQ5("diagmask" , Convert.ToString(diagmask));
            tlv2AddRspParamQ5("endonfatalerror" , Convert.ToString(endonfatalerror));
            tlv2AddRspParamQ5("delayendonfatalerror" , Convert.ToString(delayendonfatalerror));
            tlv2AddRspParamQ5("wlanstatsinterval" , Convert.ToString(wlanstatsinterval));
            tlv2AddRspParamQ5("ministatsinterval" , Convert.ToString(ministatsinterval));
            // clearstats and monitorhwlpstate are bytes, so each travels as text between "0" and
            // "255"; this method does not restrict them to 0 or 1.
            tlv2AddRspParamQ5("clearstats" , Convert.ToString(clearstats));
            tlv2AddRspParamQ5("monitorhwlpstate" , Convert.ToString(monitorhwlpstate));

            fhLib.FTM_WLAN_TLV2_CompleteQ5();


            // The response value is parsed exactly as in the other methods; the bool returned
            // below does not reflect it.
            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
            return true;
        }

        /// <summary>
        /// Smallest command here: number 30015 with only testctrl and exitdelay, both passed
        /// through unchanged as decimal text.
        /// </summary>
        public override bool q5_macRunCtrl(uint testctrl, uint exitdelay, out uint result)
        {
            Phone fhLib = Phone.PhoneInstance;

            //create tlv2 param
            fhLib.FTM_WLAN_TLV2_CreateQ5(30015);

            tlv2AddRspParamQ5("testctrl" , Convert.ToString(testctrl));
            tlv2AddRspParamQ5("exitdelay" , Convert.ToString(exitdelay));

            // Completes the two-parameter command; result below is read only after this call.
            fhLib.FTM_WLAN_TLV2_CompleteQ5();


            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
            return true;
        }

        /// <summary>
        /// Command 30017 carries three byte arguments, each sent as text between "0" and "255".
        /// </summary>
        public override bool q5_macTxQueue(byte txqueuehwsch, byte txqueuetqm, byte txqueuetcl, out uint result)
        {
            Phone fhLib = Phone.PhoneInstance;

            //create tlv2 param
            fhLib.FTM_WLAN_TLV2_CreateQ5(30017);

            tlv2AddRspParamQ5("txqueuehwsch" , Convert.ToString(txqueuehwsch));
            tlv2AddRspParamQ5("txqueuetqm" , Convert.ToString(txqueuetqm));
            tlv2AddRspParamQ5("txqueuetcl" , Convert.ToString(txqueuetcl));

            // Completes the command after the three queue parameters; the result parsing below
            // follows the same rule as in the other methods.
            fhLib.FTM_WLAN_TLV2_CompleteQ5();


            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
            return true;
        }

        /// <summary>
        /// Command 30019 with four byte arguments; nnodes and nnodemacinfo are counts limited by
        /// their type to 255 and are not checked against nodeid or bssnodeid here.
        /// </summary>
        public override bool q5_macNodeInfo(byte nnodes, byte nodeid, byte bssnodeid, byte nnodemacinfo, out uint result)
        {
            Phone fhLib = Phone.PhoneInstance;

            //create tlv2 param
            fhLib.FTM_WLAN_TLV2_CreateQ5(30019);

            tlv2AddRspParamQ5("nnodes" , Convert.ToString(nnodes));
            tlv2AddRspParamQ5("nodeid" , Convert.ToString(nodeid));
            tlv2AddRspParamQ5("bssnodeid" , Convert.ToString(bssnodeid));
            tlv2AddRspParamQ5("nnodemacinfo" , Convert.ToString(nnodemacinfo));

            // Completes the four-parameter command before its response value is read.
            fhLib.FTM_WLAN_TLV2_CompleteQ5();


            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
            return true;
        }

        /// <summary>
        /// Command 30021 mixes both encodings: scalars go as decimal text through
        /// tlv2AddRspParamQ5, while ipv6addr and bssid go as raw bytes through
        /// FTM_WLAN_TLV2_AddParamQ5 with an ASCII name.
        /// </summary>
        public override bool q5_macNodeMacInfo(byte nodeid, byte macid, byte isbss, byte bsscolor, uint ipv4addr, uint[] ipv6addr, uint ipport, byte[] bssid, byte tableidx, out uint result)
        {
            Phone fhLib = Phone.PhoneInstance;
            byte [] byPayloadName = new byte [32];
            //create tlv2 param
            fhLib.FTM_WLAN_TLV2_CreateQ5(30021);

            tlv2AddRspParamQ5("nodeid" , Convert.ToString(nodeid));
            tlv2AddRspParamQ5("macid" , Convert.ToString(macid));
            tlv2AddRspParamQ5("isbss" , Convert.ToString(isbss));
            tlv2AddRspParamQ5("bsscolor" , Convert.ToString(bsscolor));
            // ipv4addr is one uint in decimal, so an address packed as 0xC0A80001 is sent as
            // "3232235521"; how the four octets are packed is up to the caller.
            tlv2AddRspParamQ5("ipv4addr" , Convert.ToString(ipv4addr));

            // Four uints need 16 bytes, which is the size of the raw ipv6addr payload.
            byte [] byTemp_ipv6addr = new byte [4*4];
            // GetBytes yields exactly one byte per character with no terminator, so "ipv6addr"
            // becomes 8 bytes.
            byPayloadName = System.Text.Encoding.ASCII.GetBytes("ipv6addr");
            // ipv6addr must be non-null with at least four elements, or BlockCopy throws; any
            // further elements are ignored. Bytes are copied in machine order, so on a
            // little-endian host 0x20010DB8 becomes B8 0D 01 20.
            Buffer.BlockCopy(ipv6addr , 0 , byTemp_ipv6addr , 0 , 4*4);
            // Raw-byte parameters use the Phone call directly with a byte name and a byte payload,
            // not the string helper used for the scalars.
            fhLib.FTM_WLAN_TLV2_AddParamQ5(byPayloadName,byTemp_ipv6addr);
            tlv2AddRspParamQ5("ipport" , Convert.ToString(ipport));

            // bssid is forwarded as the caller's array without copying or a length check, so its
            // length on the wire is whatever the caller passes.
            byPayloadName = System.Text.Encoding.ASCII.GetBytes("bssid");
            fhLib.FTM_WLAN_TLV2_AddParamQ5(byPayloadName,bssid);
            tlv2AddRspParamQ5("tableidx" , Convert.ToString(tableidx));

            fhLib.FTM_WLAN_TLV2_CompleteQ5();


            // The response value is parsed exactly as in the other methods.
            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
            return true;
        }

        /// <summary>
        /// Command 30023 is the largest here: bssid and tidaggrmask go as raw bytes and everything
        /// else goes as decimal text. The 15 RU allocation values (1 for 20, 2 for 40, 4 for 80, 8
        /// for 160) and the 8 puncture patterns are separate scalars, not arrays.
        /// </summary>
        public override bool q5_macCtrlMacCfg(byte tableidx, byte macid, byte setmacaddr, byte dlofdmaenable, byte[] bssid, byte bandcode, byte bandwidth, uint dlofdmarualloc020, uint dlofdmarualloc040band0, uint dlofdmarualloc040band1, uint dlofdmarualloc080band0, uint dlofdmarualloc080band1, uint dlofdmarualloc080band2, uint dlofdmarualloc080band3, uint dlofdmarualloc160band0, uint dlofdmarualloc160band1, uint dlofdmarualloc160band2, uint dlofdmarualloc160band3, uint dlofdmarualloc160band4, uint dlofdmarualloc160band5, uint dlofdmarualloc160band6, uint dlofdmarualloc160band7, ushort band_center_freq1, ushort band_center_freq2, uint phyresetctrl, byte dynprichan, byte ng2_burst_num, byte nppdupersifsburst, byte cts2selfenable, byte hesigbdcmenable, byte hesigbmcs, byte bw80centerruindication, byte rttenable, byte cirenable, byte cfrenable, byte suerppduenabled, byte hectrloverwrite, uint regulatorypmax, uint noisefloorbias, uint rssicomb, uint preamblepuncturepattern0, uint preamblepuncturepattern1, uint preamblepuncturepattern2, uint preamblepuncturepattern3, uint preamblepuncturepattern4, uint preamblepuncturepattern5, uint preamblepuncturepattern6, uint preamblepuncturepattern7, byte multitidmode, byte preamblepunctureenable, byte obsspdenable, byte bsscolor, uint txopduration, uint[] tidaggrmask, ushort obsstxpower, ushort obssalttxpower, uint obssaltrssi, uint obssprirssi, uint obsspdthreshold, uint obssemuphyrssi, uint lifetimeexpiry, uint lifetimeexpiryqueueidmask, uint lifetimeexprefclock, ushort noisefloor, byte mbssidenable, out uint result)
        {
            Phone fhLib = Phone.PhoneInstance;
            byte [] byPayloadName = new byte [32];
            //create tlv2 param
            fhLib.FTM_WLAN_TLV2_CreateQ5(30023);

            tlv2AddRspParamQ5("tableidx" , Convert.ToString(tableidx));
            tlv2AddRspParamQ5("macid" , Convert.ToString(macid));
            tlv2AddRspParamQ5("setmacaddr" , Convert.ToString(setmacaddr));
            tlv2AddRspParamQ5("dlofdmaenable" , Convert.ToString(dlofdmaenable));
            // As in q5_macNodeMacInfo, bssid is sent as the caller's bytes with a 5-byte ASCII
            // name.
            byPayloadName = System.Text.Encoding.ASCII.GetBytes("bssid");
            fhLib.FTM_WLAN_TLV2_AddParamQ5(byPayloadName,bssid);
            tlv2AddRspParamQ5("bandcode" , Convert.ToString(bandcode));
            tlv2AddRspParamQ5("bandwidth" , Convert.ToString(bandwidth));
            // The RU allocation values are sent for every bandwidth regardless of the bandwidth
            // argument; this method does not choose among them.
            tlv2AddRspParamQ5("dlofdmarualloc020" , Convert.ToString(dlofdmarualloc020));
            tlv2AddRspParamQ5("dlofdmarualloc040band0" , Convert.ToString(dlofdmarualloc040band0));
            tlv2AddRspParamQ5("dlofdmarualloc040band1" , Convert.ToString(dlofdmarualloc040band1));
            tlv2AddRspParamQ5("dlofdmarualloc080band0" , Convert.ToString(dlofdmarualloc080band0));
            tlv2AddRspParamQ5("dlofdmarualloc080band1" , Convert.ToString(dlofdmarualloc080band1));
            tlv2AddRspParamQ5("dlofdmarualloc080band2" , Convert.ToString(dlofdmarualloc080band2));
            tlv2AddRspParamQ5("dlofdmarualloc080band3" , Convert.ToString(dlofdmarualloc080band3));
            tlv2AddRspParamQ5("dlofdmarualloc160band0" , Convert.ToString(dlofdmarualloc160band0));
            tlv2AddRspParamQ5("dlofdmarualloc160band1" , Convert.ToString(dlofdmarualloc160band1));
            tlv2AddRspParamQ5("dlofdmarualloc160band2" , Convert.ToString(dlofdmarualloc160band2));
            tlv2AddRspParamQ5("dlofdmarualloc160band3" , Convert.ToString(dlofdmarualloc160band3));
            tlv2AddRspParamQ5("dlofdmarualloc160band4" , Convert.ToString(dlofdmarualloc160band4));
            tlv2AddRspParamQ5("dlofdmarualloc160band5" , Convert.ToString(dlofdmarualloc160band5));
            tlv2AddRspParamQ5("dlofdmarualloc160band6" , Convert.ToString(dlofdmarualloc160band6));
            tlv2AddRspParamQ5("dlofdmarualloc160band7" , Convert.ToString(dlofdmarualloc160band7));
            // Both centre frequencies are ushort, so values above 65535 cannot be passed.
            tlv2AddRspParamQ5("band_center_freq1" , Convert.ToString(band_center_freq1));
            tlv2AddRspParamQ5("band_center_freq2" , Convert.ToString(band_center_freq2));
            tlv2AddRspParamQ5("phyresetctrl" , Convert.ToString(phyresetctrl));
            tlv2AddRspParamQ5("dynprichan" , Convert.ToString(dynprichan));
            tlv2AddRspParamQ5("ng2_burst_num" , Convert.ToString(ng2_burst_num));
            tlv2AddRspParamQ5("nppdupersifsburst" , Convert.ToString(nppdupersifsburst));
            tlv2AddRspParamQ5("cts2selfenable" , Convert.ToString(cts2selfenable));
            tlv2AddRspParamQ5("hesigbdcmenable" , Convert.ToString(hesigbdcmenable));
            tlv2AddRspParamQ5("hesigbmcs" , Convert.ToString(hesigbmcs));
            tlv2AddRspParamQ5("bw80centerruindication" , Convert.ToString(bw80centerruindication));
            tlv2AddRspParamQ5("rttenable" , Convert.ToString(rttenable));
            tlv2AddRspParamQ5("cirenable" , Convert.ToString(cirenable));
            tlv2AddRspParamQ5("cfrenable" , Convert.ToString(cfrenable));
            tlv2AddRspParamQ5("suerppduenabled" , Convert.ToString(suerppduenabled));
            tlv2AddRspParamQ5("hectrloverwrite" , Convert.ToString(hectrloverwrite));
            tlv2AddRspParamQ5("regulatorypmax" , Convert.ToString(regulatorypmax));
            tlv2AddRspParamQ5("noisefloorbias" , Convert.ToString(noisefloorbias));
            tlv2AddRspParamQ5("rssicomb" , Convert.ToString(rssicomb));
            // The eight puncture patterns are sent whether or not preamblepunctureenable is set.
            tlv2AddRspParamQ5("preamblepuncturepattern0" , Convert.ToString(preamblepuncturepattern0));
            tlv2AddRspParamQ5("preamblepuncturepattern1" , Convert.ToString(preamblepuncturepattern1));
            tlv2AddRspParamQ5("preamblepuncturepattern2" , Convert.ToString(preamblepuncturepattern2));
            tlv2AddRspParamQ5("preamblepuncturepattern3" , Convert.ToString(preamblepuncturepattern3));
            tlv2AddRspParamQ5("preamblepuncturepattern4" , Convert.ToString(preamblepuncturepattern4));
            tlv2AddRspParamQ5("preamblepuncturepattern5" , Convert.ToString(preamblepuncturepattern5));
            tlv2AddRspParamQ5("preamblepuncturepattern6" , Convert.ToString(preamblepuncturepattern6));
            tlv2AddRspParamQ5("preamblepuncturepattern7" , Convert.ToString(preamblepuncturepattern7));
            tlv2AddRspParamQ5("multitidmode" , Convert.ToString(multitidmode));
            tlv2AddRspParamQ5("preamblepunctureenable" , Convert.ToString(preamblepunctureenable));
            tlv2AddRspParamQ5("obsspdenable" , Convert.ToString(obsspdenable));
            tlv2AddRspParamQ5("bsscolor" , Convert.ToString(bsscolor));
            tlv2AddRspParamQ5("txopduration" , Convert.ToString(txopduration));
           // Eight uints make the 32-byte tidaggrmask payload.
           byte [] byTemp_tidaggrmask = new byte [8*4];
            // "tidaggrmask" is 11 ASCII bytes with no terminator.
            byPayloadName = System.Text.Encoding.ASCII.GetBytes("tidaggrmask");
            // tidaggrmask must be non-null with at least eight elements, or BlockCopy throws;
            // bytes come out in machine order, so on a little-endian host element 0 = 1 becomes 01
            // 00 00 00 at the start of the buffer.
            Buffer.BlockCopy(tidaggrmask , 0 , byTemp_tidaggrmask , 0 , 8*4);
            fhLib.FTM_WLAN_TLV2_AddParamQ5(byPayloadName,byTemp_tidaggrmask);
            // The two transmit power values are ushort and the RSSI and threshold values are uint;
            // all are sent as unsigned decimal text.
            tlv2AddRspParamQ5("obsstxpower" , Convert.ToString(obsstxpower));
            tlv2AddRspParamQ5("obssalttxpower" , Convert.ToString(obssalttxpower));
            tlv2AddRspParamQ5("obssaltrssi" , Convert.ToString(obssaltrssi));
            tlv2AddRspParamQ5("obssprirssi" , Convert.ToString(obssprirssi));
            tlv2AddRspParamQ5("obsspdthreshold" , Convert.ToString(obsspdthreshold));
            tlv2AddRspParamQ5("obssemuphyrssi" , Convert.ToString(obssemuphyrssi));
            tlv2AddRspParamQ5("lifetimeexpiry" , Convert.ToString(lifetimeexpiry));
            tlv2AddRspParamQ5("lifetimeexpiryqueueidmask" , Convert.ToString(lifetimeexpiryqueueidmask));
            tlv2AddRspParamQ5("lifetimeexprefclock" , Convert.ToString(lifetimeexprefclock));
            tlv2AddRspParamQ5("noisefloor" , Convert.ToString(noisefloor));
            tlv2AddRspParamQ5("mbssidenable" , Convert.ToString(mbssidenable));

            fhLib.FTM_WLAN_TLV2_CompleteQ5();


            // The response value is parsed exactly as in the other methods.
            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
            return true;
        }

        /// <summary>
        /// Command 30025 sends buffer sizes and counts as decimal text, e.g. packetbuffersize 2048
        /// and nwbmidlepacketbuffers 256 go as "2048" and "256"; their product is not computed or
        /// checked here.
        /// </summary>
        public override bool q5_macBufCfg(uint astentrysize, uint nastentries, uint packetbuffersize, uint nwbmidlepacketbuffers, uint linkbuffersize, uint nwbmidlelinkbuffers, uint msduextbuffersize, uint nwbmmsduextbuffers, uint packetswbuffersize, uint nwbmswpacketbuffers, uint initpacketbuffer, uint initpacketbufferpattern, out uint result)
        {
            Phone fhLib = Phone.PhoneInstance;

            //create tlv2 param
            fhLib.FTM_WLAN_TLV2_CreateQ5(30025);

            tlv2AddRspParamQ5("astentrysize" , Convert.ToString(astentrysize));
            tlv2AddRspParamQ5("nastentries" , Convert.ToString(nastentries));
            tlv2AddRspParamQ5("packetbuffersize" , Convert.ToString(packetbuffersize));
            tlv2AddRspParamQ5("nwbmidlepacketbuffers" , Convert.ToString(nwbmidlepacketbuffers));
            tlv2AddRspParamQ5("linkbuffersize" , Convert.ToString(linkbuffersize));
            tlv2AddRspParamQ5("nwbmidlelinkbuffers" , Convert.ToString(nwbmidlelinkbuffers));
            tlv2AddRspParamQ5("msduextbuffersize" , Convert.ToString(msduextbuffersize));
            tlv2AddRspParamQ5("nwbmmsduextbuffers" , Convert.ToString(nwbmmsduextbuffers));
            tlv2AddRspParamQ5("packetswbuffersize" , Convert.ToString(packetswbuffersize));
            tlv2AddRspParamQ5("nwbmswpacketbuffers" , Convert.ToString(nwbmswpacketbuffers));
            // initpacketbuffer and initpacketbufferpattern are sent as is, whatever the other's
            // value.
            tlv2AddRspParamQ5("initpacketbuffer" , Convert.ToString(initpacketbuffer));
            tlv2AddRspParamQ5("initpacketbufferpattern" , Convert.ToString(initpacketbufferpattern));

            fhLib.FTM_WLAN_TLV2_CompleteQ5();


            // The response value is parsed exactly as in the other methods.
            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
            return true;
        }

        /// <summary>
        /// Command 30027 sends eight low and high byte pairs; each pair is forwarded as given, so
        /// sweepmcslow 0 with sweepmcs 11 goes as "0" and "11" and no ordering between them is
        /// enforced here.
        /// </summary>
        public override bool q5_macTxSweep(byte sweepmcslow, byte sweepmcs, byte sweepnsslow, byte sweepnss, byte sweepprotocollow, byte sweepprotocol, byte sweepbandwidthlow, byte sweepbandwidth, byte sweepampdulow, byte sweepampdu, byte sweepamsdulow, byte sweepamsdu, byte sweeppacketsperqueuelow, byte sweeppacketsperqueue, byte sweeppacketsizelow, byte sweeppacketsize, out uint result)
        {
            Phone fhLib = Phone.PhoneInstance;

            //create tlv2 param
            fhLib.FTM_WLAN_TLV2_CreateQ5(30027);

            tlv2AddRspParamQ5("sweepmcslow" , Convert.ToString(sweepmcslow));
            tlv2AddRspParamQ5("sweepmcs" , Convert.ToString(sweepmcs));
            tlv2AddRspParamQ5("sweepnsslow" , Convert.ToString(sweepnsslow));
            tlv2AddRspParamQ5("sweepnss" , Convert.ToString(sweepnss));
            tlv2AddRspParamQ5("sweepprotocollow" , Convert.ToString(sweepprotocollow));
            tlv2AddRspParamQ5("sweepprotocol" , Convert.ToString(sweepprotocol));
            tlv2AddRspParamQ5("sweepbandwidthlow" , Convert.ToString(sweepbandwidthlow));
            tlv2AddRspParamQ5("sweepbandwidth" , Convert.ToString(sweepbandwidth));
            tlv2AddRspParamQ5("sweepampdulow" , Convert.ToString(sweepampdulow));
            tlv2AddRspParamQ5("sweepampdu" , Convert.ToString(sweepampdu));
            tlv2AddRspParamQ5("sweepamsdulow" , Convert.ToString(sweepamsdulow));
            tlv2AddRspParamQ5("sweepamsdu" , Convert.ToString(sweepamsdu));
            tlv2AddRspParamQ5("sweeppacketsperqueuelow" , Convert.ToString(sweeppacketsperqueuelow));
            tlv2AddRspParamQ5("sweeppacketsperqueue" , Convert.ToString(sweeppacketsperqueue));
            tlv2AddRspParamQ5("sweeppacketsizelow" , Convert.ToString(sweeppacketsizelow));
            tlv2AddRspParamQ5("sweeppacketsize" , Convert.ToString(sweeppacketsize));

            // Completes the command after all sixteen sweep bounds are added.
            fhLib.FTM_WLAN_TLV2_CompleteQ5();


            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
            return true;
        }

        /// <summary>
        /// Command 30029: nlen and values are both single scalars sent as decimal text; no array of
        /// values is built or sent.
        /// </summary>
        public override bool q5_macPeerCbf(byte nodeid, byte macid, ushort nlen, uint values, out uint result)
        {
            Phone fhLib = Phone.PhoneInstance;

            //create tlv2 param
            fhLib.FTM_WLAN_TLV2_CreateQ5(30029);

            tlv2AddRspParamQ5("nodeid" , Convert.ToString(nodeid));
            tlv2AddRspParamQ5("macid" , Convert.ToString(macid));
            tlv2AddRspParamQ5("nlen" , Convert.ToString(nlen));
            tlv2AddRspParamQ5("values" , Convert.ToString(values));

            // Completes the four-parameter command before its response value is read.
            fhLib.FTM_WLAN_TLV2_CompleteQ5();


            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
            return true;
        }

        /// <summary>
        /// Command 30031 follows the same pattern; txcontrolid and nlen are ushort, and
        /// txcontrolvalue and values are single uints sent as decimal text.
        /// </summary>
        public override bool q5_macCtrlTxControl(ushort txcontrolid, ushort nlen, uint txcontrolvalue, uint values, out uint result)
        {
            Phone fhLib = Phone.PhoneInstance;

            //create tlv2 param
            fhLib.FTM_WLAN_TLV2_CreateQ5(30031);

            tlv2AddRspParamQ5("txcontrolid" , Convert.ToString(txcontrolid));
            tlv2AddRspParamQ5("nlen" , Convert.ToString(nlen));
            tlv2AddRspParamQ5("txcontrolvalue" , Convert.ToString(txcontrolvalue));
            tlv2AddRspParamQ5("values" , Convert.ToString(values));

            // Completes the command before the response value is parsed.
            fhLib.FTM_WLAN_TLV2_CompleteQ5();


            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
            return true;
        }

        /// <summary>
        /// Command 30033 adds its uint fields before the byte fields, matching the parameter order,
        /// all as decimal text.
        /// </summary>
        public override bool q5_macPeerPktType(uint packettype, uint guardtypemask, uint pktextension, byte nodeid, byte macid, byte packetintegritycheck, out uint result)
        {
            Phone fhLib = Phone.PhoneInstance;

            //create tlv2 param
            fhLib.FTM_WLAN_TLV2_CreateQ5(30033);

            tlv2AddRspParamQ5("packettype" , Convert.ToString(packettype));
            tlv2AddRspParamQ5("guardtypemask" , Convert.ToString(guardtypemask));
            tlv2AddRspParamQ5("pktextension" , Convert.ToString(pktextension));
            tlv2AddRspParamQ5("nodeid" , Convert.ToString(nodeid));
            tlv2AddRspParamQ5("macid" , Convert.ToString(macid));
            tlv2AddRspParamQ5("packetintegritycheck" , Convert.ToString(packetintegritycheck));

            // Completes the six-parameter command before its response value is read.
            fhLib.FTM_WLAN_TLV2_CompleteQ5();


            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
            return true;
        }

        /// <summary>
        /// Command 30035: rate and mediumprottype are bytes, while mcs and nss are uint and sent as
        /// decimal text.
        /// </summary>
        public override bool q5_macPeerRate(byte nodeid, byte macid, byte rate, byte mediumprottype, uint mcs, uint nss, out uint result)
        {
            Phone fhLib = Phone.PhoneInstance;

            //create tlv2 param
            fhLib.FTM_WLAN_TLV2_CreateQ5(30035);

            tlv2AddRspParamQ5("nodeid" , Convert.ToString(nodeid));
            tlv2AddRspParamQ5("macid" , Convert.ToString(macid));
            tlv2AddRspParamQ5("rate" , Convert.ToString(rate));
            tlv2AddRspParamQ5("mediumprottype" , Convert.ToString(mediumprottype));
            tlv2AddRspParamQ5("mcs" , Convert.ToString(mcs));
            tlv2AddRspParamQ5("nss" , Convert.ToString(nss));

            // Completes the command after the rate parameters are added.
            fhLib.FTM_WLAN_TLV2_CompleteQ5();


            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
            return true;
        }

        /// <summary>
        /// Command 30037: the enable flags are bytes sent as "0" to "255", and amsdumaxsize is a
        /// byte while ampdumaxsize is a uint.
        /// </summary>
        public override bool q5_macPeerAggr(uint ampdumaxsize, uint windowsize, byte nodeid, byte macid, byte enableampdu, byte enableamsdu, byte amsdumaxsize, out uint result)
        {
            Phone fhLib = Phone.PhoneInstance;

            //create tlv2 param
            fhLib.FTM_WLAN_TLV2_CreateQ5(30037);

            tlv2AddRspParamQ5("ampdumaxsize" , Convert.ToString(ampdumaxsize));
            tlv2AddRspParamQ5("windowsize" , Convert.ToString(windowsize));
            tlv2AddRspParamQ5("nodeid" , Convert.ToString(nodeid));
            tlv2AddRspParamQ5("macid" , Convert.ToString(macid));
            tlv2AddRspParamQ5("enableampdu" , Convert.ToString(enableampdu));
            tlv2AddRspParamQ5("enableamsdu" , Convert.ToString(enableamsdu));
            tlv2AddRspParamQ5("amsdumaxsize" , Convert.ToString(amsdumaxsize));

            fhLib.FTM_WLAN_TLV2_CompleteQ5();


            // The response value is parsed exactly as in the other methods; true is returned
            // whatever it holds.
            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
            return true;
        }
    }
}
