/*
 * Exposes a set of WLAN MAC test commands on the partial WlanDutWrapper class. Each public method
 * hands its arguments, in the same order, to the matching lower-case method on the dut field and
 * returns that call's boolean; the one exception is an enum argument in Q5_MacTxStats, which is
 * narrowed to byte first. Every method zeroes its out values, then makes its single call inside a
 * try block, and any exception becomes a logged message and a false return instead of propagating.
 * The methods share no state besides dut and keep none between calls, so this code imposes no
 * order on them. Any sequence the device needs must be kept by callers.
 */
using System;

namespace RALNOZA.CTE.WlanDutWrapper
{
    public partial class WlanDutWrapper
    {
        #region Wlan Core APIs

        /// <summary>
        /// Forwards twelve inputs (six uint values, then six byte flags) plus the out result.
        /// Nothing here checks ranges or how the masks relate to each other, so a value dut rejects
        /// reaches it as given, and dut's answer decides the return value.
        /// </summary>
        public bool Q5_MacWlanCtrl(uint macidmask, uint nodeidmask, uint peeridmask, uint queueidmask, uint cmembufferbaseaddress, uint cmembuffersize, byte nmac, byte wlanconfigonhost, byte wlanconfigontarget, byte ppdupostmode, byte coldboot, byte issbsmode, out uint result)
        {
            bool ret = false;
            // C# requires an out parameter to be definitely assigned on every exit path, including
            // the catch branch that returns false, so result is set to 0 before the try; without
            // this line the method does not compile.
            result = 0;
            try
            {
                // result is passed on as an out argument, so whatever dut assigns is written
                // straight into the caller's variable. This wrapper never reads result itself;
                // success is reported only through the returned bool.
                ret = dut.q5_macWlanCtrl(macidmask, nodeidmask, peeridmask, queueidmask, cmembufferbaseaddress, cmembuffersize, nmac, wlanconfigonhost, wlanconfigontarget, ppdupostmode, coldboot, issbsmode, out result);
                return ret;
            }
            catch (Exception ex)
            {
                // Catching the base Exception type turns every failure inside the call, including
                // a NullReferenceException when dut is null, into one log line. Only ex.Message
                // goes into the text, so the stack trace and any inner exception do not.
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacWlanCtrl() failed: " + ex.Message);
                // Returning false here makes a thrown exception look the same to callers as a
                // false answer from dut; the log entry naming this method is the only way to tell
                // the two apart.
                return false;
            }
        }

        /// <summary>
        /// Takes 37 inputs: 31 uint, then 2 ushort, then 4 byte. Because long runs of neighbours
        /// share the uint type, swapping two of them in a call still compiles, so callers must
        /// follow the order exactly. The min, max and step packet lengths pass through with no
        /// relation between them enforced here.
        /// </summary>
        public bool Q5_MacTxCtrl(uint startdelay, uint exitdelay, uint diagtimerinterval, uint diagmask, uint txtime, uint nodeidmask, uint macidmask, uint peeridmask, uint queueidmask, uint packettypemask, uint packetgentimerinterval, uint packetposttimerinterval, uint npacketsperpeer, uint npacketsperqueue, uint posttoringmask, uint npacketpostloops, uint minidlebuffercountforpacketgen, uint naklimitforpacketgen, uint acktonakratiolimitforpacketgen, uint scheduledgenerateddelta, uint stopifnakackratio, uint stopifnumnak, uint endonfatalerror, uint delayendonfatalerror, uint minpacketdatalen, uint maxpacketdatalen, uint packetdatalenstep, uint ipchecksum, uint ipttl, uint enableswirqpostingformacidmask, uint nppduperisr, ushort numpkts, ushort txpattern, byte packetgenonhost, byte packetgenontarget, byte waitfornodeidmask, byte extendedperfmode, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                // Arguments are positional, not named, so keeping this list aligned with the
                // signature above is the only guard against a value landing in the wrong slot.
                ret = dut.q5_macTxCtrl(startdelay, exitdelay, diagtimerinterval, diagmask, txtime, nodeidmask, macidmask, peeridmask, queueidmask, packettypemask, packetgentimerinterval, packetposttimerinterval, npacketsperpeer, npacketsperqueue, posttoringmask, npacketpostloops, minidlebuffercountforpacketgen, naklimitforpacketgen, acktonakratiolimitforpacketgen, scheduledgenerateddelta, stopifnakackratio, stopifnumnak, endonfatalerror, delayendonfatalerror, minpacketdatalen, maxpacketdatalen, packetdatalenstep, ipchecksum, ipttl, enableswirqpostingformacidmask, nppduperisr, numpkts, txpattern, packetgenonhost, packetgenontarget, waitfornodeidmask, extendedperfmode, out result);
                return ret;
            }
            catch (Exception ex)
            {
                // The method name in the log text is a string literal joined with the message, so
                // renaming the method needs this text changed by hand to keep log searches
                // matching.
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacTxCtrl() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Fifteen inputs: ten uint, two ushort and three byte. The byte flags come as
        /// packetgenontarget then packetgenonhost, the reverse of Q5_MacTxCtrl's packetgenonhost
        /// then packetgenontarget, so code that fills both calls from shared values must not copy
        /// the order across.
        /// </summary>
        public bool Q5_MacRxCtrl(uint startdelay, uint exitdelay, uint rxmonitortimerinterval, uint wlanmonitortimerinterval, uint rxtime, uint nodeidmask, uint macidmask, uint packettypemask, uint endonfatalerror, uint delayendonfatalerror, ushort numpkts, ushort loopbackrxpackets, byte packetgenontarget, byte packetgenonhost, byte loopbackrxpacketsmode, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                // numpkts and loopbackrxpackets are ushort, so a caller holding an int must cast
                // it. In the default unchecked context a larger value wraps rather than fails; for
                // example, 70000 becomes 70000 − 65536 = 4464.
                ret = dut.q5_macRxCtrl(startdelay, exitdelay, rxmonitortimerinterval, wlanmonitortimerinterval, rxtime, nodeidmask, macidmask, packettypemask, endonfatalerror, delayendonfatalerror, numpkts, loopbackrxpackets, packetgenontarget, packetgenonhost, loopbackrxpacketsmode, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacRxCtrl() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Ten inputs: eight uint, then the byte flags clearstats and monitorhwlpstate. Being bytes
        /// rather than bool, these flags accept any value from 0 to 255, and what dut makes of
        /// values other than 0 and 1 is not decided here.
        /// </summary>
        public bool Q5_MacDiagCtrl(uint startdelay, uint exitdelay, uint diagtimerinterval, uint diagmask, uint endonfatalerror, uint delayendonfatalerror, uint wlanstatsinterval, uint ministatsinterval, byte clearstats, byte monitorhwlpstate, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macDiagCtrl(startdelay, exitdelay, diagtimerinterval, diagmask, endonfatalerror, delayendonfatalerror, wlanstatsinterval, ministatsinterval, clearstats, monitorhwlpstate, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacDiagCtrl() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The shortest input list in the core group: testctrl and exitdelay are passed as raw uint
        /// values, and this wrapper gives no particular value of testctrl any meaning of its own.
        /// </summary>
        public bool Q5_MacRunCtrl(uint testctrl, uint exitdelay, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macRunCtrl(testctrl, exitdelay, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacRunCtrl() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Three byte inputs are forwarded unchanged; at the call site each is limited to the byte
        /// range 0–255.
        /// </summary>
        public bool Q5_MacTxQueue(byte txqueuehwsch, byte txqueuetqm, byte txqueuetcl, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macTxQueue(txqueuehwsch, txqueuetqm, txqueuetcl, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacTxQueue() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Four byte inputs are forwarded unchanged. Nothing here relates nnodes to nodeid or
        /// bssnodeid, so an id at or beyond the node count is left for dut to judge.
        /// </summary>
        public bool Q5_MacNodeInfo(byte nnodes, byte nodeid, byte bssnodeid, byte nnodemacinfo, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macNodeInfo(nnodes, nodeid, bssnodeid, nnodemacinfo, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacNodeInfo() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// ipv6addr and bssid are array references, so dut receives the caller's own arrays, not
        /// copies made here. Their lengths are not checked; if dut throws on a null or short array,
        /// the catch turns that into false.
        /// </summary>
        public bool Q5_MacNodeMacInfo(byte nodeid, byte macid, byte isbss, byte bsscolor, uint ipv4addr, uint[] ipv6addr, uint ipport, byte[] bssid, byte tableidx, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                // ipv4addr travels as one uint while ipv6addr is an array of uint, and nothing
                // here converts between the two forms.
                ret = dut.q5_macNodeMacInfo(nodeid, macid, isbss, bsscolor, ipv4addr, ipv6addr, ipport, bssid, tableidx, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacNodeMacInfo() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Takes more than sixty inputs. The RU allocation words come as 1 value for 020, 2 for
        /// 040, 4 for 080 and 8 for 160, which is 15 uint in a row. These are followed later by
        /// eight separate preamble-puncture pattern words, so a shifted argument inside either run
        /// still compiles.
        /// </summary>
        public bool Q5_MacCtrlMacCfg(byte tableidx, byte macid, byte setmacaddr, byte dlofdmaenable, byte[] bssid, byte bandcode, byte bandwidth, uint dlofdmarualloc020, uint dlofdmarualloc040band0, uint dlofdmarualloc040band1, uint dlofdmarualloc080band0, uint dlofdmarualloc080band1, uint dlofdmarualloc080band2, uint dlofdmarualloc080band3, uint dlofdmarualloc160band0, uint dlofdmarualloc160band1, uint dlofdmarualloc160band2, uint dlofdmarualloc160band3, uint dlofdmarualloc160band4, uint dlofdmarualloc160band5, uint dlofdmarualloc160band6, uint dlofdmarualloc160band7, ushort band_center_freq1, ushort band_center_freq2, uint phyresetctrl, byte dynprichan, byte ng2_burst_num, byte nppdupersifsburst, byte cts2selfenable, byte hesigbdcmenable, byte hesigbmcs, byte bw80centerruindication, byte rttenable, byte cirenable, byte cfrenable, byte suerppduenabled, byte hectrloverwrite, uint regulatorypmax, uint noisefloorbias, uint rssicomb, uint preamblepuncturepattern0, uint preamblepuncturepattern1, uint preamblepuncturepattern2, uint preamblepuncturepattern3, uint preamblepuncturepattern4, uint preamblepuncturepattern5, uint preamblepuncturepattern6, uint preamblepuncturepattern7, byte multitidmode, byte preamblepunctureenable, byte obsspdenable, byte bsscolor, uint txopduration, uint[] tidaggrmask, ushort obsstxpower, ushort obssalttxpower, uint obssaltrssi, uint obssprirssi, uint obsspdthreshold, uint obssemuphyrssi, uint lifetimeexpiry, uint lifetimeexpiryqueueidmask, uint lifetimeexprefclock, ushort noisefloor, byte mbssidenable, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                // bssid (byte[]) and tidaggrmask (uint[]) are the only reference-typed inputs.
                // Every other argument is a value type copied into the call, so only these two
                // arrays can be changed by dut in a way the caller later sees.
                ret = dut.q5_macCtrlMacCfg(tableidx, macid, setmacaddr, dlofdmaenable, bssid, bandcode, bandwidth, dlofdmarualloc020, dlofdmarualloc040band0, dlofdmarualloc040band1, dlofdmarualloc080band0, dlofdmarualloc080band1, dlofdmarualloc080band2, dlofdmarualloc080band3, dlofdmarualloc160band0, dlofdmarualloc160band1, dlofdmarualloc160band2, dlofdmarualloc160band3, dlofdmarualloc160band4, dlofdmarualloc160band5, dlofdmarualloc160band6, dlofdmarualloc160band7, band_center_freq1, band_center_freq2, phyresetctrl, dynprichan, ng2_burst_num, nppdupersifsburst, cts2selfenable, hesigbdcmenable, hesigbmcs, bw80centerruindication, rttenable, cirenable, cfrenable, suerppduenabled, hectrloverwrite, regulatorypmax, noisefloorbias, rssicomb, preamblepuncturepattern0, preamblepuncturepattern1, preamblepuncturepattern2, preamblepuncturepattern3, preamblepuncturepattern4, preamblepuncturepattern5, preamblepuncturepattern6, preamblepuncturepattern7, multitidmode, preamblepunctureenable, obsspdenable, bsscolor, txopduration, tidaggrmask, obsstxpower, obssalttxpower, obssaltrssi, obssprirssi, obsspdthreshold, obssemuphyrssi, lifetimeexpiry, lifetimeexpiryqueueidmask, lifetimeexprefclock, noisefloor, mbssidenable, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacCtrlMacCfg() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Twelve uint inputs, mostly in size/count pairs such as packetbuffersize with
        /// nwbmidlepacketbuffers. No product of a size and its count is computed here, so no
        /// overflow can arise in this wrapper; any total is left to dut.
        /// </summary>
        public bool Q5_MacBufCfg(uint astentrysize, uint nastentries, uint packetbuffersize, uint nwbmidlepacketbuffers, uint linkbuffersize, uint nwbmidlelinkbuffers, uint msduextbuffersize, uint nwbmmsduextbuffers, uint packetswbuffersize, uint nwbmswpacketbuffers, uint initpacketbuffer, uint initpacketbufferpattern, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macBufCfg(astentrysize, nastentries, packetbuffersize, nwbmidlepacketbuffers, linkbuffersize, nwbmidlelinkbuffers, msduextbuffersize, nwbmmsduextbuffers, packetswbuffersize, nwbmswpacketbuffers, initpacketbuffer, initpacketbufferpattern, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacBufCfg() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sixteen byte inputs form eight pairs, each X-low value followed by its X partner. The
        /// members of a pair are not compared, so, for example, sweepmcslow 9 with sweepmcs 3 is
        /// forwarded exactly as given.
        /// </summary>
        public bool Q5_MacTxSweep(byte sweepmcslow, byte sweepmcs, byte sweepnsslow, byte sweepnss, byte sweepprotocollow, byte sweepprotocol, byte sweepbandwidthlow, byte sweepbandwidth, byte sweepampdulow, byte sweepampdu, byte sweepamsdulow, byte sweepamsdu, byte sweeppacketsperqueuelow, byte sweeppacketsperqueue, byte sweeppacketsizelow, byte sweeppacketsize, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macTxSweep(sweepmcslow, sweepmcs, sweepnsslow, sweepnss, sweepprotocollow, sweepprotocol, sweepbandwidthlow, sweepbandwidth, sweepampdulow, sweepampdu, sweepamsdulow, sweepamsdu, sweeppacketsperqueuelow, sweeppacketsperqueue, sweeppacketsizelow, sweeppacketsize, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacTxSweep() failed: " + ex.Message);
                return false;
            }
        }

        #endregion

        #region Wlan Peer APIs

        /// <summary>
        /// nlen (ushort) and values (a single uint, not an array) are forwarded side by side, and
        /// this wrapper does not relate the two in any way.
        /// </summary>
        public bool Q5_MacPeerCbf(byte nodeid, byte macid, ushort nlen, uint values, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macPeerCbf(nodeid, macid, nlen, values, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacPeerCbf() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Same shape as Q5_MacPeerCbf, with a ushort nlen beside a single uint values, but it is
        /// keyed by txcontrolid rather than by nodeid and macid.
        /// </summary>
        public bool Q5_MacCtrlTxControl(ushort txcontrolid, ushort nlen, uint txcontrolvalue, uint values, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macCtrlTxControl(txcontrolid, nlen, txcontrolvalue, values, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacCtrlTxControl() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Here nodeid and macid follow the three uint inputs. In Q5_MacPeerRate, Q5_MacPeerMisc
        /// and several other peer calls they come first, so peer calls cannot share one argument
        /// order.
        /// </summary>
        public bool Q5_MacPeerPktType(uint packettype, uint guardtypemask, uint pktextension, byte nodeid, byte macid, byte packetintegritycheck, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macPeerPktType(packettype, guardtypemask, pktextension, nodeid, macid, packetintegritycheck, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacPeerPktType() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// rate and mediumprottype are bytes, while mcs and nss are uint. None of these is
        /// validated or derived from another before forwarding.
        /// </summary>
        public bool Q5_MacPeerRate(byte nodeid, byte macid, byte rate, byte mediumprottype, uint mcs, uint nss, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macPeerRate(nodeid, macid, rate, mediumprottype, mcs, nss, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacPeerRate() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The two uint inputs come first, then nodeid and macid, then the three byte aggregation
        /// settings. amsdumaxsize is a byte here but ampdumaxsize is a uint, so the two maxima have
        /// different ranges at the call site.
        /// </summary>
        public bool Q5_MacPeerAggr(uint ampdumaxsize, uint windowsize, byte nodeid, byte macid, byte enableampdu, byte enableamsdu, byte amsdumaxsize, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macPeerAggr(ampdumaxsize, windowsize, nodeid, macid, enableampdu, enableamsdu, amsdumaxsize, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacPeerAggr() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Two uint limits followed by separate byte enables for the tx and rx sides; neither limit
        /// is checked against its enable before forwarding.
        /// </summary>
        public bool Q5_MacPerfMode(uint txperformancemodemaxnumpackets, uint txperformancemodemaxpacketsize, byte txperformancemodeenable, byte rxperformancemodeenable, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macPerfMode(txperformancemodemaxnumpackets, txperformancemodemaxpacketsize, txperformancemodeenable, rxperformancemodeenable, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacPerfMode() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// dynprichan also appears in Q5_MacCtrlMacCfg, and ppdupostmode in Q5_MacWlanCtrl,
        /// Q5_MacLowPwrSta and Q5_MacBeacon. This wrapper keeps no copy, so nothing here reconciles
        /// values given through different calls.
        /// </summary>
        public bool Q5_MacPeerMisc(byte nodeid, byte macid, byte qosen, byte noack, uint targetmpduqueuecount, byte rxdecaptype, byte dynprichan, byte ppdupostmode, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macPeerMisc(nodeid, macid, qosen, noack, targetmpduqueuecount, rxdecaptype, dynprichan, ppdupostmode, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacPeerMisc() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Five byte inputs, with nodeid and macid first. groupid and userpos are also inputs to
        /// Q5_MacPeerCfg, which sets them together with many other values in one call.
        /// </summary>
        public bool Q5_MacPeerMu(byte nodeid, byte macid, byte muenable, byte groupid, byte userpos, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macPeerMu(nodeid, macid, muenable, groupid, userpos, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacPeerMu() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Eight uint values form start/end pairs for 020, 040, 080 and 160, with nodeid and macid
        /// last. A start above its end is forwarded unchanged.
        /// </summary>
        public bool Q5_MacPeerRu(uint rupositionstart020, uint rupositionend020, uint rupositionstart040, uint rupositionend040, uint rupositionstart080, uint rupositionend080, uint rupositionstart160, uint rupositionend160, byte nodeid, byte macid, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macPeerRu(rupositionstart020, rupositionend020, rupositionstart040, rupositionend040, rupositionstart080, rupositionend080, rupositionstart160, rupositionend160, nodeid, macid, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacPeerRu() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Five byte inputs, with nodeid and macid first. ldpc, stbc and dcmtesttype reappear by
        /// name in Q5_MacPeerCfg.
        /// </summary>
        public bool Q5_MacPeerLink(byte nodeid, byte macid, byte ldpc, byte stbc, byte dcmtesttype, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macPeerLink(nodeid, macid, ldpc, stbc, dcmtesttype, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacPeerLink() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The key arrives as eight uint words and the mic as four, each named by the bit range it
        /// covers. Packing bytes into these words, and choosing their byte order, is entirely up to
        /// the caller; no conversion happens here.
        /// </summary>
        public bool Q5_MacPeerSecurity(uint keytype, uint keyid, uint keyval_31_0, uint keyval_63_32, uint keyval_95_64, uint keyval_127_96, uint keyval_159_128, uint keyval_191_160, uint keyval_223_192, uint keyval_255_224, uint mic_31_0, uint mic_63_32, uint mic_95_64, uint mic_127_96, byte nodeid, byte macid, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macPeerSecurity(keytype, keyid, keyval_31_0, keyval_63_32, keyval_95_64, keyval_127_96, keyval_159_128, keyval_191_160, keyval_223_192, keyval_255_224, mic_31_0, mic_63_32, mic_95_64, mic_127_96, nodeid, macid, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacPeerSecurity() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Same parameter shape as Q5_MacPeerCbf (byte, byte, ushort, uint), so the two calls are
        /// easy to swap by mistake; only the dut method called differs.
        /// </summary>
        public bool Q5_MacPeerSnr(byte nodeid, byte macid, ushort nlen, uint values, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macPeerSnr(nodeid, macid, nlen, values, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacPeerSnr() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// ng2_burst_num also appears in Q5_MacCtrlMacCfg. The five uint inputs nr, ng, codebook
        /// and aid follow the byte flags and are forwarded without range checks.
        /// </summary>
        public bool Q5_MacPeerSounding(byte nodeid, byte macid, byte soundingseqenable, byte ng2_burst_num, uint nr, uint ng, uint codebook, uint aid, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macPeerSounding(nodeid, macid, soundingseqenable, ng2_burst_num, nr, ng, codebook, aid, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacPeerSounding() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// tableidx and macid lead here, as in Q5_MacCtrlMacCfg, and nuserconfig comes last. nlen
        /// is a ushort sitting among byte and uint inputs, so its position matters when building
        /// the call.
        /// </summary>
        public bool Q5_MacTrigFrameMacCfg(byte tableidx, byte macid, byte ulofdmaenable, byte uoraenable, byte ulofdmaenableusermask, byte triggertype, byte cascadeindication, byte csreqd, uint ofdmatrigconfig0, uint ofdmatrigconfig1, uint uoraobocfg1, uint uoraobocfg2, uint ofdmabartype, ushort nlen, byte uplinkbw, byte giandltf, uint numofheltf, ushort aptxpower, byte mumimoltfmode, byte uplinkstbc, uint spatialreuse, uint hesigareserved, uint peduration, byte ldpcextrasymbol, byte pktextn, byte doppler, byte nuserconfig, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macTrigFrameMacCfg(tableidx, macid, ulofdmaenable, uoraenable, ulofdmaenableusermask, triggertype, cascadeindication, csreqd, ofdmatrigconfig0, ofdmatrigconfig1, uoraobocfg1, uoraobocfg2, ofdmabartype, nlen, uplinkbw, giandltf, numofheltf, aptxpower, mumimoltfmode, uplinkstbc, spatialreuse, hesigareserved, peduration, ldpcextrasymbol, pktextn, doppler, nuserconfig, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacTrigFrameMacCfg() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// tableidx is the last input here, whereas it leads Q5_MacTrigFrameMacCfg, so values
        /// shared between the two trigger-frame calls sit at different positions.
        /// </summary>
        public bool Q5_MacTrigFrameUsrCfg(byte nodeid, byte peerseqnum, byte enabletf, byte uplinkcodingtype, uint ruallocationnonprimary, uint ruallocation, uint uplinkmcs, uint ssallocation, uint rssiindbm1, uint mpdumuspacingfactor, uint tidaggrlimit, uint preferredac, uint psdulength, uint uoraaid, byte uplinkdcm, byte tableidx, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macTrigFrameUsrCfg(nodeid, peerseqnum, enabletf, uplinkcodingtype, ruallocationnonprimary, ruallocation, uplinkmcs, ssallocation, rssiindbm1, mpdumuspacingfactor, tidaggrlimit, preferredac, psdulength, uoraaid, uplinkdcm, tableidx, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacTrigFrameUsrCfg() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Carries, among others, the same key and mic words as Q5_MacPeerSecurity and the same
        /// eight RU start/end values as Q5_MacPeerRu, but at different positions, because nodeid
        /// and macid lead this list. It forwards more than sixty values in one dut call.
        /// </summary>
        public bool Q5_MacPeerCfg(byte nodeid, byte macid, byte peerseqnum, byte isbsspeer, uint packettype, uint keytype, uint keyid, uint keyval_31_0, uint keyval_63_32, uint keyval_95_64, uint keyval_127_96, uint keyval_159_128, uint keyval_191_160, uint keyval_223_192, uint keyval_255_224, uint mic_31_0, uint mic_63_32, uint mic_95_64, uint mic_127_96, uint aid, uint queueidmask, byte groupid, byte userpos, byte ieee80211qpcp, byte responsetype, byte mediumprottype, byte enableampdu, byte amsdumaxsize, byte qosen, byte enableamsdu, byte bandwidth, byte noack, byte ldpc, uint ampdumaxsize, uint ratecode, uint txchainmask, uint windowsize, uint rcflags, uint nondatarc, uint ratecodebc, uint ratecodemc, uint bursttxoplimit, byte stbc, byte dcmtesttype, byte rxdecaptype, byte peerinfoidx, uint guardtypemask, uint ltfsize, uint pktextension, uint rupositionstart020, uint rupositionend020, uint rupositionstart040, uint rupositionend040, uint rupositionstart080, uint rupositionend080, uint rupositionstart160, uint rupositionend160, byte peerinfonum, byte userparm15, ushort txpower, uint steering_mask, uint txbfofdma, uint multiprefetch, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macPeerCfg(nodeid, macid, peerseqnum, isbsspeer, packettype, keytype, keyid, keyval_31_0, keyval_63_32, keyval_95_64, keyval_127_96, keyval_159_128, keyval_191_160, keyval_223_192, keyval_255_224, mic_31_0, mic_63_32, mic_95_64, mic_127_96, aid, queueidmask, groupid, userpos, ieee80211qpcp, responsetype, mediumprottype, enableampdu, amsdumaxsize, qosen, enableamsdu, bandwidth, noack, ldpc, ampdumaxsize, ratecode, txchainmask, windowsize, rcflags, nondatarc, ratecodebc, ratecodemc, bursttxoplimit, stbc, dcmtesttype, rxdecaptype, peerinfoidx, guardtypemask, ltfsize, pktextension, rupositionstart020, rupositionend020, rupositionstart040, rupositionend040, rupositionstart080, rupositionend080, rupositionstart160, rupositionend160, peerinfonum, userparm15, txpower, steering_mask, txbfofdma, multiprefetch, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacPeerCfg() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Ten inputs, each of which also appears by name in Q5_MacPeerCfg, but here the two uint
        /// values queueidmask and ltfsize come first, ahead of nodeid and macid.
        /// </summary>
        public bool Q5_MacPeerCfgOne(uint queueidmask, uint ltfsize, byte nodeid, byte macid, byte isbsspeer, byte responsetype, byte mediumprottype, byte qosen, byte ieee80211qpcp, byte rxdecaptype, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macPeerCfgOne(queueidmask, ltfsize, nodeid, macid, isbsspeer, responsetype, mediumprottype, qosen, ieee80211qpcp, rxdecaptype, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacPeerCfgOne() failed: " + ex.Message);
                return false;
            }
        }

        #endregion

        #region Wlan Stats APIs

        /// <summary>
        /// The only method here that reads data back: 30 uint counters returned through out
        /// parameters, and no result value. The counters are filled in the order listed, so a
        /// caller must bind them by position exactly as declared.
        /// </summary>
        public bool Q5_MacTxStats(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, byte nodeid, byte macid, out uint msdus_queued, out uint mpdus_queued, out uint ppdus_posted, out uint ppdus_reaped, out uint ppdus_tx_ok, out uint mpdus_tried, out uint mpdus_acked_removed, out uint msdus_acked_removed, out uint ppdu_resp_rx_tout, out uint prot_resp_rx_tout, out uint ack_rcvd, out uint ba_64_rcvd, out uint ba_256_rcvd, out uint cts_rcvd, out uint urun_bw_mpdu, out uint urun_within_mpdu, out uint sch_cmd_success, out uint sch_cmd_fail, out uint flush_rcvd, out uint excessive_reques, out uint cmd_ring_stalled, out uint sifs_burst, out uint sifs_burst_pause, out uint ndpa_posted, out uint ndp_posted, out uint ndp_acked, out uint ndp_error, out uint cbf_received, out uint checksum_fail_cnt, out uint rssiindbm1)
        {
            bool ret = false;
            // All 30 outputs are zeroed before the try because C# needs each out parameter
            // assigned on every exit path. When the call throws, a caller reads 0 for any counter
            // the callee had not written yet.
            msdus_queued = 0;
            mpdus_queued = 0;
            ppdus_posted = 0;
            ppdus_reaped = 0;
            ppdus_tx_ok = 0;
            mpdus_tried = 0;
            mpdus_acked_removed = 0;
            msdus_acked_removed = 0;
            ppdu_resp_rx_tout = 0;
            prot_resp_rx_tout = 0;
            ack_rcvd = 0;
            ba_64_rcvd = 0;
            ba_256_rcvd = 0;
            cts_rcvd = 0;
            urun_bw_mpdu = 0;
            urun_within_mpdu = 0;
            sch_cmd_success = 0;
            sch_cmd_fail = 0;
            flush_rcvd = 0;
            excessive_reques = 0;
            cmd_ring_stalled = 0;
            sifs_burst = 0;
            sifs_burst_pause = 0;
            ndpa_posted = 0;
            ndp_posted = 0;
            ndp_acked = 0;
            ndp_error = 0;
            cbf_received = 0;
            checksum_fail_cnt = 0;
            rssiindbm1 = 0;
            try
            {
                // (byte)phyid converts the enum's numeric value. In the default unchecked context
                // a value above 255 keeps only its low eight bits (for example, 258 becomes 2);
                // with overflow checking on, it throws instead and ends in the catch.
                ret = dut.q5_macTxStats((byte)phyid, nodeid, macid, out msdus_queued, out mpdus_queued, out ppdus_posted, out ppdus_reaped, out ppdus_tx_ok, out mpdus_tried, out mpdus_acked_removed, out msdus_acked_removed, out ppdu_resp_rx_tout, out prot_resp_rx_tout, out ack_rcvd, out ba_64_rcvd, out ba_256_rcvd, out cts_rcvd, out urun_bw_mpdu, out urun_within_mpdu, out sch_cmd_success, out sch_cmd_fail, out flush_rcvd, out excessive_reques, out cmd_ring_stalled, out sifs_burst, out sifs_burst_pause, out ndpa_posted, out ndp_posted, out ndp_acked, out ndp_error, out cbf_received, out checksum_fail_cnt, out rssiindbm1);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacTxStats() failed: " + ex.Message);
                return false;
            }
        }

        #endregion

        #region Wlan Low Power Sta APIs

        /// <summary>
        /// Eight inputs; the first four are uint and the last four are byte. subcase, ppdupostmode,
        /// method and socretflag also close the input list of Q5_MacBeacon, in the same order.
        /// </summary>
        public bool Q5_MacLowPwrSta(uint macidmask, uint npackets, uint packettypemask, uint packettype, byte subcase, byte ppdupostmode, byte method, byte socretflag, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                ret = dut.q5_macLowPwrSta(macidmask, npackets, packettypemask, packettype, subcase, ppdupostmode, method, socretflag, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacLowPwrSta() failed: " + ex.Message);
                return false;
            }
        }

        #endregion

        #region WLAN QCMAP Beacon
        /// <summary>
        /// Takes all eight inputs of Q5_MacLowPwrSta in the same relative order, with nodeidmask
        /// inserted after macidmask and ten more uint values before subcase, for nineteen inputs in
        /// all.
        /// </summary>
        public bool Q5_MacBeacon(uint macidmask, uint nodeidmask, uint npackets, uint packettypemask, uint packettype,
                                   uint bcninterval, uint dtimperiod, uint bcnmissinterval, uint bcnlenmismatchinterval,
                                   uint bcnhashmismatchinterval, uint mgmtpackettypemask, uint mgmtpacketgentimerinterval,
                                   uint mgmtnodeidmask, uint mgmtmacidmask, uint mgmtqueueidmask, byte subcase, byte ppdupostmode,
                                   byte method, byte socretflag, out uint result)
        {
            bool ret = false;
            result = 0;
            try
            {
                // The argument list spans four source lines but is one call, and its nineteen
                // values must still match the parameters above one-for-one.
                ret = dut.q5_macBeacon(macidmask, nodeidmask, npackets, packettypemask, packettype, bcninterval, dtimperiod,
                                       bcnmissinterval, bcnlenmismatchinterval, bcnhashmismatchinterval, mgmtpackettypemask,
                                       mgmtpacketgentimerinterval, mgmtnodeidmask, mgmtmacidmask, mgmtqueueidmask, subcase,
                                       ppdupostmode, method, socretflag, out result);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_MacBeacon() failed: " + ex.Message);
                return false;
            }
        }

        #endregion
    }
}
