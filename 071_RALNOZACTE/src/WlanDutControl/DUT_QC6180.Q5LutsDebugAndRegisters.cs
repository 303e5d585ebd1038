/*
 * Sends commands to the device through the QMSL phone library and reads back their results, with
 * one TLV2 command per method. Every method follows the same sequence: FTM_WLAN_TLV2_CreateQ5 with
 * a code that differs for each method, then parameters added by name, then
 * FTM_WLAN_TLV2_CompleteQ5, then response fields read back by name. Scalar values go in as decimal
 * text through tlv2AddRspParamQ5. Arrays are either passed as given or packed into fixed-size byte
 * buffers with Buffer.BlockCopy, and are added under ASCII keys. Results come back through out
 * parameters, and the boolean return is true whenever the sequence finishes without an exception.
 */
using System;
using System.Text;
using System.IO.Ports;

using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public partial class DUT_QC6180 : DutCommon, IWlanTxCal, IWlanRxCal, IWlanReg, IWlanDut, IWlanNVMemAccess, IWlanOTPStream, IWlanOTPFields
    {

        /// <summary>
        /// Sends targetpowerdbm and lutgaindig as raw byte arrays, together with phyid and the
        /// numentries, chainindex and channelindex scalars, then reads back status. Both arrays go
        /// out exactly as the caller passes them, with no fixed length, and numentries is not
        /// checked against their lengths here.
        /// </summary>
        public override bool q5_alutReadWrite(byte phyid, byte[] targetpowerdbm, byte[] lutgaindig, byte numentries, byte chainindex, byte channelindex, out byte status) {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;
            byte[] keyname = new byte[32];

            // Starts the TLV2 command with this method's fixed code. Every Add call made before
            // CompleteQ5 attaches to this command.
            phone.FTM_WLAN_TLV2_CreateQ5(0x4E97);

            // Scalars are sent as decimal text through the class helper, so phyid 2 becomes "2".
            // Byte-array values use FTM_WLAN_TLV2_AddParamQ5 directly with a byte-array key.
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            // Keys for the raw AddParamQ5 call are the ASCII bytes of the parameter name, so
            // "targetpowerdbm" gives a 14-byte key. The 32-byte array created above is replaced by
            // this assignment, not filled.
            keyname = System.Text.Encoding.ASCII.GetBytes("targetpowerdbm");
            phone.FTM_WLAN_TLV2_AddParamQ5(keyname, targetpowerdbm);
            keyname = System.Text.Encoding.ASCII.GetBytes("lutgaindig");
            phone.FTM_WLAN_TLV2_AddParamQ5(keyname, lutgaindig);
            tlv2AddRspParamQ5("numentries", Convert.ToString(numentries));
            tlv2AddRspParamQ5("chainindex", Convert.ToString(chainindex));
            tlv2AddRspParamQ5("channelindex", Convert.ToString(channelindex));

            // Completes the command. Response fields are read only after this call.
            phone.FTM_WLAN_TLV2_CompleteQ5();

            // The status field is converted with Convert.ToByte, so a value outside 0..255 throws
            // an OverflowException instead of wrapping.
            status = (Byte)(Convert.ToByte(tlv2GetRspParamQ5("status")));

            // True here only means no exception occurred. The device's own outcome is carried in
            // status.
            return true;
        }

        /// <summary>
        /// Performs the same exchange as q5_alutReadWrite with a different code. Here only
        /// lutgaindig is sent as an array, and it is added after the scalars rather than between
        /// them.
        /// </summary>
        public override bool q5_plutReadWrite(byte phyid, byte numentries, byte chainindex, byte channelindex, byte[] lutgaindig, out byte status) {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;
            byte[] keyname = new byte[32];

            phone.FTM_WLAN_TLV2_CreateQ5(0x4E99);

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("numentries", Convert.ToString(numentries));
            tlv2AddRspParamQ5("chainindex", Convert.ToString(chainindex));
            tlv2AddRspParamQ5("channelindex", Convert.ToString(channelindex));
            keyname = System.Text.Encoding.ASCII.GetBytes("lutgaindig");
            phone.FTM_WLAN_TLV2_AddParamQ5(keyname, lutgaindig);

            phone.FTM_WLAN_TLV2_CompleteQ5();

            status = (Byte)(Convert.ToByte(tlv2GetRspParamQ5("status")));

            return true;
        }

        /// <summary>
        /// Sends four tables for one chain and channel, then reads status. Three of the tables are
        /// copied into fixed 16-entry buffers, so exactly 16 entries of each go out regardless of
        /// how long the caller's arrays are. luttxgainindex is passed through unchanged.
        /// </summary>
        public override bool q5_glutReadWrite(byte phyid, short[] lutpowermeasured, byte[] luttxgainindex, sbyte[] lutmindacgaincal, sbyte[] lutclpcerror, byte numentries, byte chainindex, byte channelindex, out byte status) {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;
            byte[] keyname = new byte[32];

            phone.FTM_WLAN_TLV2_CreateQ5(0x4E9B);

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            // Sixteen Int16 entries occupy 2 * 16 = 32 bytes. Because of this, lutpowermeasured
            // needs at least 16 elements: a shorter array makes BlockCopy throw ArgumentException,
            // and a null array makes it throw ArgumentNullException.
            byte[] array_lutpowermeasured = new byte[((sizeof(Int16)) * 16)];
            keyname = System.Text.Encoding.ASCII.GetBytes("lutpowermeasured");
            // BlockCopy copies raw memory in host byte order, so on a little-endian host a value
            // of 300 is sent as the bytes 0x2C 0x01.
            Buffer.BlockCopy(lutpowermeasured, 0, array_lutpowermeasured, 0, ((sizeof(Int16)) * 16));
            phone.FTM_WLAN_TLV2_AddParamQ5(keyname, array_lutpowermeasured);
            keyname = System.Text.Encoding.ASCII.GetBytes("luttxgainindex");
            // Unlike its neighbours, luttxgainindex is sent at whatever length the caller gives.
            phone.FTM_WLAN_TLV2_AddParamQ5(keyname, luttxgainindex);
            // Each sbyte entry takes one byte, so the buffer is 16 bytes. BlockCopy keeps the
            // two's-complement bits, so -3 goes out as 0xFD.
            byte[] array_lutmindacgaincal = new byte[((sizeof(SByte)) * 16)];
            keyname = System.Text.Encoding.ASCII.GetBytes("lutmindacgaincal");
            Buffer.BlockCopy(lutmindacgaincal, 0, array_lutmindacgaincal, 0, ((sizeof(SByte)) * 16));
            phone.FTM_WLAN_TLV2_AddParamQ5(keyname, array_lutmindacgaincal);
            // Uses the same 16-byte packing as lutmindacgaincal, so lutclpcerror also needs at
            // least 16 elements.
            byte[] array_lutclpcerror = new byte[((sizeof(SByte)) * 16)];
            keyname = System.Text.Encoding.ASCII.GetBytes("lutclpcerror");
            Buffer.BlockCopy(lutclpcerror, 0, array_lutclpcerror, 0, ((sizeof(SByte)) * 16));
            phone.FTM_WLAN_TLV2_AddParamQ5(keyname, array_lutclpcerror);
            // numentries is sent after the tables and does not limit how many of the 16 entries
            // are copied above.
            tlv2AddRspParamQ5("numentries", Convert.ToString(numentries));
            tlv2AddRspParamQ5("chainindex", Convert.ToString(chainindex));
            tlv2AddRspParamQ5("channelindex", Convert.ToString(channelindex));

            phone.FTM_WLAN_TLV2_CompleteQ5();

            status = (Byte)(Convert.ToByte(tlv2GetRspParamQ5("status")));

            return true;
        }

        /// <summary>
        /// Sends 21 scalar settings and reads back status. No arrays are involved, so every value
        /// goes through the decimal-text path.
        /// </summary>
        public override bool q5_channelSwitch(byte phyid, byte bandcode, byte bwcode, byte phymode, ushort mhz, ushort band_center_freq1, ushort band_center_freq2, ushort calmask, byte txchmask, byte rxchmask, byte concmode, byte dynprichan, byte homech, byte pwrmask, byte extlna, byte extpa, byte issbsmode, byte lotype, byte dpdmode, byte loadinimask, sbyte rssidbtodbmoffset, out byte status) {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV2_CreateQ5(0x4E9D);

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("phymode", Convert.ToString(phymode));
            // ushort values keep their full 0..65535 range as text, so mhz 5180 is sent as "5180".
            tlv2AddRspParamQ5("mhz", Convert.ToString(mhz));
            tlv2AddRspParamQ5("band_center_freq1", Convert.ToString(band_center_freq1));
            tlv2AddRspParamQ5("band_center_freq2", Convert.ToString(band_center_freq2));
            // calmask is a ushort, like mhz and the two band_center values. All the remaining
            // settings except the last are bytes.
            tlv2AddRspParamQ5("calmask", Convert.ToString(calmask));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            tlv2AddRspParamQ5("dynprichan", Convert.ToString(dynprichan));
            tlv2AddRspParamQ5("homech", Convert.ToString(homech));
            tlv2AddRspParamQ5("pwrmask", Convert.ToString(pwrmask));
            tlv2AddRspParamQ5("extlna", Convert.ToString(extlna));
            tlv2AddRspParamQ5("extpa", Convert.ToString(extpa));
            tlv2AddRspParamQ5("issbsmode", Convert.ToString(issbsmode));
            tlv2AddRspParamQ5("lotype", Convert.ToString(lotype));
            tlv2AddRspParamQ5("dpdmode", Convert.ToString(dpdmode));
            tlv2AddRspParamQ5("loadinimask", Convert.ToString(loadinimask));
            // This is the only signed scalar in the command, so its text can carry a minus sign,
            // for example "-4".
            tlv2AddRspParamQ5("rssidbtodbmoffset", Convert.ToString(rssidbtodbmoffset));

            phone.FTM_WLAN_TLV2_CompleteQ5();

            status = (Byte)(Convert.ToByte(tlv2GetRspParamQ5("status")));

            return true;
        }

        /// <summary>
        /// Sends six scalar options, then returns the response field memdata as 20480 uints,
        /// followed by status.
        /// </summary>
        public override bool q5_phyDbgDump(byte phyid, uint phydbgdumpoption, uint bank_number, byte burst_mode, byte mode, byte is_32_64_bit, out uint[] memdata, out byte status) {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;
            byte[] keyname = new byte[32];

            phone.FTM_WLAN_TLV2_CreateQ5(0x4E9F);

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("phydbgdumpoption", Convert.ToString(phydbgdumpoption));
            tlv2AddRspParamQ5("bank_number", Convert.ToString(bank_number));
            tlv2AddRspParamQ5("burst_mode", Convert.ToString(burst_mode));
            tlv2AddRspParamQ5("mode", Convert.ToString(mode));
            tlv2AddRspParamQ5("is_32_64_bit", Convert.ToString(is_32_64_bit));

            phone.FTM_WLAN_TLV2_CompleteQ5();

            // The allocation is 4 * 5120 = 20480 elements, which matches the byte buffer below (4
            // * 20480 = 81920 bytes), so the later BlockCopy fills memdata exactly.
            memdata = new uint[(sizeof(UInt32)) * 5120];
            byte[] array_memdata = new byte[(sizeof(UInt32)) * 20480];
            // The buffer is zeroed first, so any bytes that GetRspParamQ5 leaves unwritten read as
            // 0 in memdata.
            Array.Clear(array_memdata, 0, array_memdata.Length);
            keyname = System.Text.Encoding.ASCII.GetBytes("memdata");
            // memdata is read before status. Both come from the response of the completed command.
            phone.FTM_WLAN_TLV2_GetRspParamQ5(keyname, array_memdata);
            // Reassembles the 81920 bytes into uints in host byte order, which reverses the
            // packing used for request arrays.
            Buffer.BlockCopy(array_memdata, 0, memdata, 0, (sizeof(UInt32)) * 20480);

            status = (Byte)(Convert.ToByte(tlv2GetRspParamQ5("status")));

            return true;
        }

        /// <summary>
        /// Sends phyid, ring_idx and ipc_cmd as decimal text and returns only status.
        /// </summary>
        public override bool q5_sendIPC(byte phyid, byte ring_idx, byte ipc_cmd, out byte status) {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV2_CreateQ5(0x4EA1);

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("ring_idx", Convert.ToString(ring_idx));
            tlv2AddRspParamQ5("ipc_cmd", Convert.ToString(ipc_cmd));

            phone.FTM_WLAN_TLV2_CompleteQ5();

            status = (Byte)(Convert.ToByte(tlv2GetRspParamQ5("status")));

            return true;
        }

        /// <summary>
        /// Sends eight frequency lists of six uints each and five plain uint values, then reads
        /// status. Unlike most methods here, this command carries no phyid.
        /// </summary>
        public override bool q5_spurMitigation(uint[] spurfreqprichn0, uint[] spurfreqprichn1, uint[] spurfreqprichn2, uint[] spurfreqprichn3, uint[] spurfreqextchn0, uint[] spurfreqextchn1, uint[] spurfreqextchn2, uint[] spurfreqextchn3, uint param1, uint param2, uint param3, uint param4, uint param5, out byte status) {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;
            byte[] keyname = new byte[32];

            phone.FTM_WLAN_TLV2_CreateQ5(0x4EA3);

            // Each list is packed into 4 * 6 = 24 bytes. Every one of the eight arrays must
            // therefore hold at least six uints, or BlockCopy throws, and entries past the sixth
            // are not sent.
            byte[] array_spurfreqprichn0 = new byte[(sizeof(UInt32)) * 6];
            keyname = System.Text.Encoding.ASCII.GetBytes("spurfreqprichn0");
            Buffer.BlockCopy(spurfreqprichn0, 0, array_spurfreqprichn0, 0, (sizeof(UInt32)) * 6);
            phone.FTM_WLAN_TLV2_AddParamQ5(keyname, array_spurfreqprichn0);
            byte[] array_spurfreqprichn1 = new byte[(sizeof(UInt32)) * 6];
            keyname = System.Text.Encoding.ASCII.GetBytes("spurfreqprichn1");
            Buffer.BlockCopy(spurfreqprichn1, 0, array_spurfreqprichn1, 0, (sizeof(UInt32)) * 6);
            phone.FTM_WLAN_TLV2_AddParamQ5(keyname, array_spurfreqprichn1);
            byte[] array_spurfreqprichn2 = new byte[(sizeof(UInt32)) * 6];
            keyname = System.Text.Encoding.ASCII.GetBytes("spurfreqprichn2");
            Buffer.BlockCopy(spurfreqprichn2, 0, array_spurfreqprichn2, 0, (sizeof(UInt32)) * 6);
            phone.FTM_WLAN_TLV2_AddParamQ5(keyname, array_spurfreqprichn2);
            byte[] array_spurfreqprichn3 = new byte[(sizeof(UInt32)) * 6];
            keyname = System.Text.Encoding.ASCII.GetBytes("spurfreqprichn3");
            Buffer.BlockCopy(spurfreqprichn3, 0, array_spurfreqprichn3, 0, (sizeof(UInt32)) * 6);
            phone.FTM_WLAN_TLV2_AddParamQ5(keyname, array_spurfreqprichn3);
            // The four ext lists use the same 24-byte layout as the four pri lists above.
            byte[] array_spurfreqextchn0 = new byte[(sizeof(UInt32)) * 6];
            keyname = System.Text.Encoding.ASCII.GetBytes("spurfreqextchn0");
            Buffer.BlockCopy(spurfreqextchn0, 0, array_spurfreqextchn0, 0, (sizeof(UInt32)) * 6);
            phone.FTM_WLAN_TLV2_AddParamQ5(keyname, array_spurfreqextchn0);
            byte[] array_spurfreqextchn1 = new byte[(sizeof(UInt32)) * 6];
            keyname = System.Text.Encoding.ASCII.GetBytes("spurfreqextchn1");
            Buffer.BlockCopy(spurfreqextchn1, 0, array_spurfreqextchn1, 0, (sizeof(UInt32)) * 6);
            phone.FTM_WLAN_TLV2_AddParamQ5(keyname, array_spurfreqextchn1);
            byte[] array_spurfreqextchn2 = new byte[(sizeof(UInt32)) * 6];
            keyname = System.Text.Encoding.ASCII.GetBytes("spurfreqextchn2");
            Buffer.BlockCopy(spurfreqextchn2, 0, array_spurfreqextchn2, 0, (sizeof(UInt32)) * 6);
            phone.FTM_WLAN_TLV2_AddParamQ5(keyname, array_spurfreqextchn2);
            byte[] array_spurfreqextchn3 = new byte[(sizeof(UInt32)) * 6];
            keyname = System.Text.Encoding.ASCII.GetBytes("spurfreqextchn3");
            Buffer.BlockCopy(spurfreqextchn3, 0, array_spurfreqextchn3, 0, (sizeof(UInt32)) * 6);
            phone.FTM_WLAN_TLV2_AddParamQ5(keyname, array_spurfreqextchn3);
            // The five param values are added after all eight arrays.
            tlv2AddRspParamQ5("param1", Convert.ToString(param1));
            tlv2AddRspParamQ5("param2", Convert.ToString(param2));
            tlv2AddRspParamQ5("param3", Convert.ToString(param3));
            tlv2AddRspParamQ5("param4", Convert.ToString(param4));
            tlv2AddRspParamQ5("param5", Convert.ToString(param5));

            phone.FTM_WLAN_TLV2_CompleteQ5();

            status = (Byte)(Convert.ToByte(tlv2GetRspParamQ5("status")));

            return true;
        }

        /// <summary>
        /// Sends the start and stop addresses as decimal text, so 0x1000 becomes "4096", and reads
        /// back status only. This method returns no memory contents.
        /// </summary>
        public override bool q5_memDump(byte phyid, uint startaddr, uint stopaddr, out byte status) {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV2_CreateQ5(0x4EA5);

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("startaddr", Convert.ToString(startaddr));
            tlv2AddRspParamQ5("stopaddr", Convert.ToString(stopaddr));

            phone.FTM_WLAN_TLV2_CompleteQ5();

            status = (Byte)(Convert.ToByte(tlv2GetRspParamQ5("status")));

            return true;
        }

        /// <summary>
        /// Sends eight byte-sized settings and returns only status. No captured data is read back
        /// here, unlike q5_phyAdcCapture.
        /// </summary>
        public override bool q5_AdcCaptinMem(byte phyid, byte testcase, byte txchmask, byte rxchmask, byte ddr, byte phydbgmode, byte capturemode, byte triggermode, out byte status) {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV2_CreateQ5(0x4EA9);

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("testcase", Convert.ToString(testcase));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("ddr", Convert.ToString(ddr));
            tlv2AddRspParamQ5("phydbgmode", Convert.ToString(phydbgmode));
            tlv2AddRspParamQ5("capturemode", Convert.ToString(capturemode));
            tlv2AddRspParamQ5("triggermode", Convert.ToString(triggermode));

            phone.FTM_WLAN_TLV2_CompleteQ5();

            status = (Byte)(Convert.ToByte(tlv2GetRspParamQ5("status")));

            return true;
        }

        /// <summary>
        /// Sends regaddr, a 320-entry address array, regsize and regflags. It then returns regdata
        /// as a 320-element uint array, followed by status.
        /// </summary>
        public override bool q5_q5RegRead(uint regaddr, uint[] regaddrarray, uint regsize, uint regflags, out uint[] regdata, out byte status) {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;
            byte[] keyname = new byte[32];

            phone.FTM_WLAN_TLV2_CreateQ5(0x4EAB);

            tlv2AddRspParamQ5("regaddr", Convert.ToString(regaddr));
            // 320 uints fill 1280 bytes. regaddrarray must have at least 320 elements or BlockCopy
            // throws, and only the first 320 are sent, whatever regsize is.
            byte[] array_regaddrarray = new byte[(sizeof(UInt32)) * 320];
            keyname = System.Text.Encoding.ASCII.GetBytes("regaddrarray");
            Buffer.BlockCopy(regaddrarray, 0, array_regaddrarray, 0, (sizeof(UInt32)) * 320);
            phone.FTM_WLAN_TLV2_AddParamQ5(keyname, array_regaddrarray);
            tlv2AddRspParamQ5("regsize", Convert.ToString(regsize));
            tlv2AddRspParamQ5("regflags", Convert.ToString(regflags));

            phone.FTM_WLAN_TLV2_CompleteQ5();

            // regdata is always allocated with 320 entries, whatever regsize requests. Because the
            // byte buffer is cleared first, entries the response does not write stay 0.
            regdata = new uint[320];
            byte[] array_regdata = new byte[(sizeof(UInt32)) * 320];
            Array.Clear(array_regdata, 0, array_regdata.Length);
            keyname = System.Text.Encoding.ASCII.GetBytes("regdata");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(keyname, array_regdata);
            // Copies all 1280 bytes back into the 320 uints in host byte order, in the same layout
            // used to send regaddrarray.
            Buffer.BlockCopy(array_regdata, 0, regdata, 0, (sizeof(UInt32)) * 320);

            status = (Byte)(Convert.ToByte(tlv2GetRspParamQ5("status")));

            return true;
        }

        /// <summary>
        /// Works as the counterpart of q5_q5RegRead. The scalars go first, then regdata is packed
        /// into the same 1280-byte layout, and status is the only output.
        /// </summary>
        public override bool q5_q5RegWrite(uint regaddr, uint regsize, uint regflags, uint[] regdata, out byte status) {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;
            byte[] keyname = new byte[32];

            phone.FTM_WLAN_TLV2_CreateQ5(0x4EAD);

            tlv2AddRspParamQ5("regaddr", Convert.ToString(regaddr));
            tlv2AddRspParamQ5("regsize", Convert.ToString(regsize));
            tlv2AddRspParamQ5("regflags", Convert.ToString(regflags));
            // regdata must hold at least 320 uints, so even a single-value write needs a
            // 320-element array. Only the first 320 values are sent.
            byte[] array_regdata = new byte[(sizeof(UInt32)) * 320];
            keyname = System.Text.Encoding.ASCII.GetBytes("regdata");
            Buffer.BlockCopy(regdata, 0, array_regdata, 0, (sizeof(UInt32)) * 320);
            phone.FTM_WLAN_TLV2_AddParamQ5(keyname, array_regdata);

            phone.FTM_WLAN_TLV2_CompleteQ5();

            status = (Byte)(Convert.ToByte(tlv2GetRspParamQ5("status")));

            return true;
        }

        /// <summary>
        /// Sends seven settings and reads two response fields, phybplllocked and clkswitchstatus,
        /// instead of the status byte the other methods return.
        /// </summary>
        public override bool q5_clkSwitch(byte phyid, uint boardid, uint pllmode, uint testctrl, uint gpio2grst, uint gpio5grst, uint gpiomuxsel, byte bandcode, out byte phybplllocked, out byte clkswitchstatus) {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV2_CreateQ5(0x4EAF);

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("boardid", Convert.ToString(boardid));
            tlv2AddRspParamQ5("pllmode", Convert.ToString(pllmode));
            tlv2AddRspParamQ5("testctrl", Convert.ToString(testctrl));
            tlv2AddRspParamQ5("gpio2grst", Convert.ToString(gpio2grst));
            tlv2AddRspParamQ5("gpio5grst", Convert.ToString(gpio5grst));
            tlv2AddRspParamQ5("gpiomuxsel", Convert.ToString(gpiomuxsel));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));

            phone.FTM_WLAN_TLV2_CompleteQ5();

            // Both outputs pass through Convert.ToByte, so either one throws if the response value
            // falls outside 0..255.
            phybplllocked = (Byte)(Convert.ToByte(tlv2GetRspParamQ5("phybplllocked")));
            clkswitchstatus = (Byte)(Convert.ToByte(tlv2GetRspParamQ5("clkswitchstatus")));

            return true;
        }

        /// <summary>
        /// Sends three band codes, three type bytes, the signed offset, boardid and flags as
        /// decimal text, then reads status.
        /// </summary>
        public override bool q5_bootSeq(byte phyid, byte bandcodephya0, byte bandcodephya1, byte bandcodephyb, byte typephya0, byte typephya1, byte typephyb, sbyte rssidbtodbmoffset, uint boardid, uint flags, out byte status) {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV2_CreateQ5(0x4EB1);

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcodephya0", Convert.ToString(bandcodephya0));
            tlv2AddRspParamQ5("bandcodephya1", Convert.ToString(bandcodephya1));
            tlv2AddRspParamQ5("bandcodephyb", Convert.ToString(bandcodephyb));
            tlv2AddRspParamQ5("typephya0", Convert.ToString(typephya0));
            tlv2AddRspParamQ5("typephya1", Convert.ToString(typephya1));
            tlv2AddRspParamQ5("typephyb", Convert.ToString(typephyb));
            // The sbyte offset here uses the same text form as in q5_channelSwitch, so a negative
            // value keeps its sign.
            tlv2AddRspParamQ5("rssidbtodbmoffset", Convert.ToString(rssidbtodbmoffset));
            tlv2AddRspParamQ5("boardid", Convert.ToString(boardid));
            tlv2AddRspParamQ5("flags", Convert.ToString(flags));

            phone.FTM_WLAN_TLV2_CompleteQ5();

            status = (Byte)(Convert.ToByte(tlv2GetRspParamQ5("status")));

            return true;
        }

        /// <summary>
        /// Sends eleven scalar settings, then reads status followed by two 64-sample arrays, datai
        /// and dataq.
        /// </summary>
        public override bool q5_phyAdcCapture(byte phyid, byte adccompmode, ushort cap_poststore, byte chainmask, byte adctriggermode, byte chanmem, byte phydbg_mode, byte cap_fsmstate, byte cap_en_prestore, byte cap_eventnum, byte cap_stopontrig, out byte status, out ushort[] datai, out ushort[] dataq) {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;
            byte[] keyname = new byte[32];

            phone.FTM_WLAN_TLV2_CreateQ5(0x4EB3);

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("adccompmode", Convert.ToString(adccompmode));
            tlv2AddRspParamQ5("cap_poststore", Convert.ToString(cap_poststore));
            tlv2AddRspParamQ5("chainmask", Convert.ToString(chainmask));
            tlv2AddRspParamQ5("adctriggermode", Convert.ToString(adctriggermode));
            tlv2AddRspParamQ5("chanmem", Convert.ToString(chanmem));
            tlv2AddRspParamQ5("phydbg_mode", Convert.ToString(phydbg_mode));
            tlv2AddRspParamQ5("cap_fsmstate", Convert.ToString(cap_fsmstate));
            tlv2AddRspParamQ5("cap_en_prestore", Convert.ToString(cap_en_prestore));
            tlv2AddRspParamQ5("cap_eventnum", Convert.ToString(cap_eventnum));
            tlv2AddRspParamQ5("cap_stopontrig", Convert.ToString(cap_stopontrig));

            phone.FTM_WLAN_TLV2_CompleteQ5();

            // Here status is read before the sample arrays, the reverse of the order in
            // q5_phyDbgDump. All three values come from the response of the completed command.
            status = (Byte)(Convert.ToByte(tlv2GetRspParamQ5("status")));

            // 64 ushort samples take 2 * 64 = 128 bytes. Because the buffer is cleared, samples
            // the response does not supply read as 0.
            datai = new ushort[64];
            byte[] array_datai = new byte[(sizeof(UInt16)) * 64];
            Array.Clear(array_datai, 0, array_datai.Length);
            keyname = System.Text.Encoding.ASCII.GetBytes("datai");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(keyname, array_datai);
            Buffer.BlockCopy(array_datai, 0, datai, 0, (sizeof(UInt16)) * 64);
            // dataq uses the same 128-byte layout as datai, so both outputs always have exactly 64
            // entries.
            dataq = new ushort[64];
            byte[] array_dataq = new byte[(sizeof(UInt16)) * 64];
            Array.Clear(array_dataq, 0, array_dataq.Length);
            keyname = System.Text.Encoding.ASCII.GetBytes("dataq");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(keyname, array_dataq);
            Buffer.BlockCopy(array_dataq, 0, dataq, 0, (sizeof(UInt16)) * 64);

            return true;
        }

        /// <summary>
        /// Sends phyid and eight uint values under this method's code and reads no response field.
        /// The method returns true as soon as CompleteQ5 returns.
        /// </summary>
        public override bool q5_generic1(byte phyid, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8) {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV2_CreateQ5(0x4EB5);

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            tlv2AddRspParamQ5("userparm3", Convert.ToString(userparm3));
            tlv2AddRspParamQ5("userparm4", Convert.ToString(userparm4));
            tlv2AddRspParamQ5("userparm5", Convert.ToString(userparm5));
            tlv2AddRspParamQ5("userparm6", Convert.ToString(userparm6));
            tlv2AddRspParamQ5("userparm7", Convert.ToString(userparm7));
            tlv2AddRspParamQ5("userparm8", Convert.ToString(userparm8));

            phone.FTM_WLAN_TLV2_CompleteQ5();

            return true;
        }

        /// <summary>
        /// Sends band, bandwidth, control, the two chain masks, freq and three uint parameters as
        /// decimal text, then reads status.
        /// </summary>
        public override bool q5_debugPhyRf(byte phyid, byte bandcode, byte bwcode, byte dbgctrl, byte txchmask, byte rxchmask, ushort freq, uint param1, uint param2, uint param3, out byte status) {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV2_CreateQ5(0x4EB6);

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("dbgctrl", Convert.ToString(dbgctrl));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("param1", Convert.ToString(param1));
            tlv2AddRspParamQ5("param2", Convert.ToString(param2));
            tlv2AddRspParamQ5("param3", Convert.ToString(param3));

            phone.FTM_WLAN_TLV2_CompleteQ5();

            status = (Byte)(Convert.ToByte(tlv2GetRspParamQ5("status")));

            return true;
        }

        /// <summary>
        /// Sends eleven scalar settings and reads status. freq is the only ushort, and userparm1
        /// and userparm2 are the only uints.
        /// </summary>
        public override bool q5_sysTx(byte phyid, byte bandcode, ushort freq, uint userparm1, uint userparm2, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, out byte status) {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV2_CreateQ5(0x4EB8);

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("adcosridx", Convert.ToString(adcosridx));
            tlv2AddRspParamQ5("dacosridx", Convert.ToString(dacosridx));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));

            phone.FTM_WLAN_TLV2_CompleteQ5();

            status = (Byte)(Convert.ToByte(tlv2GetRspParamQ5("status")));

            return true;
        }

        /// <summary>
        /// Sends the same parameter set as q5_generic1 and q5_generic2, and likewise reads no
        /// status. Only the command code differs between the three methods.
        /// </summary>
        public override bool q5_generic3(byte phyid, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8) {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV2_CreateQ5(0x4EBA);

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            tlv2AddRspParamQ5("userparm3", Convert.ToString(userparm3));
            tlv2AddRspParamQ5("userparm4", Convert.ToString(userparm4));
            tlv2AddRspParamQ5("userparm5", Convert.ToString(userparm5));
            tlv2AddRspParamQ5("userparm6", Convert.ToString(userparm6));
            tlv2AddRspParamQ5("userparm7", Convert.ToString(userparm7));
            tlv2AddRspParamQ5("userparm8", Convert.ToString(userparm8));

            phone.FTM_WLAN_TLV2_CompleteQ5();

            return true;
        }

        /// <summary>
        /// Works like q5_generic1 and q5_generic3, with its own code and no response read.
        /// </summary>
        public override bool q5_generic2(byte phyid, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8) {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV2_CreateQ5(0x4EBB);

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            tlv2AddRspParamQ5("userparm3", Convert.ToString(userparm3));
            tlv2AddRspParamQ5("userparm4", Convert.ToString(userparm4));
            tlv2AddRspParamQ5("userparm5", Convert.ToString(userparm5));
            tlv2AddRspParamQ5("userparm6", Convert.ToString(userparm6));
            tlv2AddRspParamQ5("userparm7", Convert.ToString(userparm7));
            tlv2AddRspParamQ5("userparm8", Convert.ToString(userparm8));

            phone.FTM_WLAN_TLV2_CompleteQ5();

            return true;
        }

        /// <summary>
        /// Sends the settings of q5_sysTx plus enablespurmit, but adds them in a different order,
        /// then reads status.
        /// </summary>
        public override bool q5_sysRx(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte dacosridx, byte concmode, uint userparm1, uint userparm2, byte enablespurmit, byte txchmask, byte rxchmask, out byte status) {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV2_CreateQ5(0x4EBC);

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("adcosridx", Convert.ToString(adcosridx));
            tlv2AddRspParamQ5("dacosridx", Convert.ToString(dacosridx));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            // enablespurmit is sent as a plain byte flag. The spur frequency lists themselves are
            // sent only by q5_spurMitigation.
            tlv2AddRspParamQ5("enablespurmit", Convert.ToString(enablespurmit));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));

            phone.FTM_WLAN_TLV2_CompleteQ5();

            status = (Byte)(Convert.ToByte(tlv2GetRspParamQ5("status")));

            return true;
        }


    }
}
