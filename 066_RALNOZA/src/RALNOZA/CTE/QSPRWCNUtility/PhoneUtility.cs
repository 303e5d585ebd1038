/*
 * Finds the COM port of a connected device whose chip ID matches a requested chip name. It first
 * lists ports for two target types and gathers them into one 64-slot array. It then connects to
 * each port in turn, sends a fixed diagnostic request and builds a chip ID key from two bytes of
 * the reply. That key is looked up in a table of names, and the first port whose name equals the
 * request is returned. The Phone instance and the table are shared fields; the table is rebuilt at
 * the start of every lookup.
 */
using RALNOZA.QTMDotNetKernelInterface;
using System;
using System.Collections.Generic;
using RALNOZA.TILib;
using System.Windows.Forms;
using Microsoft.Win32;
using QC.QMSLPhone;

namespace RALNOZA.CTE.QSPRWCNUtility
{
    public class PhoneUtility
    {
        #region Members
        /// <summary>
        /// Shared Phone instance used for both port queries and the per-port connections; its
        /// library mode and target type are changed by the lookup.
        /// </summary>
        private Phone phone = Phone.PhoneInstance;
        /// <summary>
        /// Maps a "0x" plus uppercase-hex chip ID key to a chip name; filled by
        /// PopulateChipIDDictionary.
        /// </summary>
        private Dictionary<string, string> chipID_MapWithName = new Dictionary<string, string>();
        #endregion


        /// <summary >Get Comport based on Phone ID Name mentioned in QSPT </ summary >
        /// <returns>Comport assigned to Target</returns>
        [QTMParameter(ArgumentName = "Comport", Description = "Comport based on Phone ID",
            DefaultValue = "", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "Phone_ID", Description = "Phone ID as shown in QSPT",
            DefaultValue = "SM8250", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMTest("Ability to get comport for any target based on Phone ID. Example SM8250, SDX55M. Used mostly for fusion targets")]

        public bool GetComportBasedOnPhoneID(string Phone_ID, out string Comport)
        {
            Comport = "";

            try
            {

                // Rebuilding first means the table is the same at every call, whatever state an
                // earlier call left.
                PopulateChipIDDictionary();

                ushort phoneId = 0;
                // Holds the ports from both queries, first batch then second; 64 slots is the
                // combined limit.
                UInt16[] maxPhones = new ushort[64];
                UInt16[] foundPhones = null;

                // Passed by reference: goes in as the capacity and comes back as the number of
                // ports found.
                UInt16 actualPhones = 64;
                UInt16[] phonesPortList;
                UInt16 Comp_Port_Num;
                UInt16 Phone_count;

                phone.SetLibraryMode(LibraryModeEnum.q2k);
                phone.SetTargetType(Phone.TargetType.QLIB_TARGET_TYPE_MSM_MDM);
                phonesPortList = new ushort[1];

                //============  first query for available phones ============//
                phone.GetAvailablePhonesPortList(ref actualPhones, ref foundPhones, 0, phonesPortList);
                // The first batch count is kept as the offset where the second batch is stored.
                Phone_count = actualPhones;
                // phoneId ends up as the total number of ports gathered, which bounds the probing
                // loop.
                phoneId += actualPhones;

                for (int i = 0; i < actualPhones; i++)
                {
                    maxPhones[i] = foundPhones[i];
                }

                // The second query switches the target type so that devices of that other type are
                // listed too.
                phone.SetTargetType(Phone.TargetType.QLIB_TARGET_TYPE_APQ);
                // actualPhones is passed back in as the capacity for this query, so it is set to
                // the room left in maxPhones after the first query.
                actualPhones = (UInt16)(maxPhones.Length - Phone_count);
                phone.GetAvailablePhonesPortList(ref actualPhones, ref foundPhones, 0, phonesPortList);

                // For example, 2 ports from the first query and 1 from the second give a total of
                // 3.
                phoneId += actualPhones;

                for (int i = 0; i < actualPhones; i++)
                {
                    // The second batch goes after the first: with 2 and 1 ports, it fills slot 2.
                    maxPhones[i + Phone_count] = foundPhones[i];
                }


                // Ports are probed in stored order, so ports from the first query are tried before
                // those from the second.
                for (int comport_num = 0; comport_num < phoneId; comport_num++)
                {
                    // The library mode is set again on each pass before connecting to that port.
                    phone.SetLibraryMode(LibraryModeEnum.q2k);
                    phone.ConnectToServer(maxPhones[comport_num]);
                    string msgVer = "";
                    string modId = "";
                    string buildId = "";
                    phone.DIAG_EXT_BUILD_ID_F(ref msgVer, ref modId, ref buildId);
                    // The request is a fixed 4-byte command; buffLen is passed by reference with a
                    // 32-byte capacity for the reply.
                    byte[] cmdbuf = { 0x4B, 0x32, 0x06, 0x00 };
                    short reqLen = 4;
                    short buffLen = 0x20;
                    byte[] rspBuff = new byte[buffLen];
                    phone.SendSync(reqLen, cmdbuf, ref buffLen, rspBuff);
                    // Disconnecting before the reply is parsed frees the connection for the next
                    // port in the loop.
                    phone.DisconnectServer();
                    // A reply whose first byte is 0x13 is skipped without reading a chip ID.
                    if (rspBuff[0] == 0x13)
                    {
                        continue;
                    }

                    // Bytes 13 and 12 are joined high then low in uppercase hex, the low byte padded
                    // to two digits. For 0x01 and 0x64 this gives "0x164", matching the table keys.
                    string CHIPID = ("0x") + (rspBuff[13].ToString("X") + rspBuff[12].ToString("X2"));
                    string Chip_Name = ""; // This variable will get populated if key " CHIPID" is present in Dictionary
                    // A key missing from the table leaves Chip_Name null, which does not match a
                    // non-null Phone_ID.
                    chipID_MapWithName.TryGetValue(CHIPID, out Chip_Name);

                    // The comparison is ordinal and case-sensitive, so "sm8250" does not match
                    // "SM8250".
                    if (string.Equals(Phone_ID, Chip_Name))
                    {
                        Comp_Port_Num = maxPhones[comport_num];
                        // The port number becomes a name such as "COM5"; break makes the first
                        // matching port win.
                        Comport = "COM" + Comp_Port_Num;
                        break;
                    }
                }

                // When no port matched, Comport stays empty and the method reports failure.
                if (string.IsNullOrEmpty(Comport))
                {
                    return false;
                }

                return true;


            }
            catch (Exception e)
            {
                // Any exception from the queries or connections is only logged, and the lookup
                // reports false.
                DebugMessage.Write("Error", e.Message);

                return false;
            }
        }

        /// <summary>
        /// Clear comes first because Dictionary.Add throws on a key that is already present. Keys
        /// must use uppercase hex digits after "0x", as in "0x12C", to match the keys built from
        /// the reply bytes; the same name may appear under different keys.
        /// </summary>
        private void PopulateChipIDDictionary()
        {
            chipID_MapWithName.Clear();
            chipID_MapWithName.Add("0x07F", "MDM9665");
            chipID_MapWithName.Add("0x09A", "SDM450");
            chipID_MapWithName.Add("0x10A", "MSM8956");
            chipID_MapWithName.Add("0x112", "APQ8056");
            chipID_MapWithName.Add("0x115", "APQ8076");
            chipID_MapWithName.Add("0x116", "MSM8976");
            chipID_MapWithName.Add("0x117", "MDM9x55");
            chipID_MapWithName.Add("0x122", "MDM9607");
            chipID_MapWithName.Add("0x123", "APQ8096");
            chipID_MapWithName.Add("0x124", "MSM8998");
            chipID_MapWithName.Add("0x125", "MSM8953");
            chipID_MapWithName.Add("0x126", "MSM8937");
            chipID_MapWithName.Add("0x127", "APQ8037");
            chipID_MapWithName.Add("0x12C", "MSM8909W");
            chipID_MapWithName.Add("0x12D", "APQ8009W");
            chipID_MapWithName.Add("0x128", "MDM8207");
            chipID_MapWithName.Add("0x129", "MDM9207");
            chipID_MapWithName.Add("0x12A", "MDM9307");
            chipID_MapWithName.Add("0x12B", "MDM9628");
            chipID_MapWithName.Add("0x12F", "MSM8917");
            chipID_MapWithName.Add("0x133", "APQ8017");
            chipID_MapWithName.Add("0x134", "MSM8217");
            chipID_MapWithName.Add("0x135", "MSM8617");
            chipID_MapWithName.Add("0x130", "APQ8053");
            chipID_MapWithName.Add("0x139", "MSM8940");
            chipID_MapWithName.Add("0x132", "MSM8997");
            chipID_MapWithName.Add("0x136", "MSM8996AU");
            chipID_MapWithName.Add("0x137", "APQ8096AU");
            chipID_MapWithName.Add("0x138", "APQ8096SG");
            chipID_MapWithName.Add("0x13A", "SDX20M");
            chipID_MapWithName.Add("0x13B", "MSM8996SGAU");
            chipID_MapWithName.Add("0x13C", "APQ8096SGAU");
            chipID_MapWithName.Add("0x13D", "SDM660");
            chipID_MapWithName.Add("0x13E", "SDM630");
            chipID_MapWithName.Add("0x13F", "APQ8098");
            chipID_MapWithName.Add("0x140", "MSM8920");
            chipID_MapWithName.Add("0x141", "SDM845 ");
            chipID_MapWithName.Add("0x142", "MDM9206");
            chipID_MapWithName.Add("0x143", "IPQ8074");
            chipID_MapWithName.Add("0x144", "SDA660");
            chipID_MapWithName.Add("0x145", "SDM658");
            chipID_MapWithName.Add("0x146", "SDA658");
            chipID_MapWithName.Add("0x147", "SDA630");
            chipID_MapWithName.Add("0x148", "SDM840");
            chipID_MapWithName.Add("0x149", "SDX50M");
            chipID_MapWithName.Add("0x14A", "QCA6290");
            chipID_MapWithName.Add("0x14B", "MSM8905");
            chipID_MapWithName.Add("0x14C", "SDC830");
            chipID_MapWithName.Add("0x14D", "MDM9660");
            chipID_MapWithName.Add("0x14E", "SDX24");
            chipID_MapWithName.Add("0x14F", "SDX24M");
            chipID_MapWithName.Add("0x150", "SDM670");
            chipID_MapWithName.Add("0x151", "SDA670");
            chipID_MapWithName.Add("0x152", "SDM450");
            chipID_MapWithName.Add("0x153", "SM8150");
            chipID_MapWithName.Add("0x154", "SC8180X");
            chipID_MapWithName.Add("0x155", "SDA845");
            chipID_MapWithName.Add("0x159", "SDM636");
            chipID_MapWithName.Add("0x15A", "SDA636");
            chipID_MapWithName.Add("0x15B", "QCS605");
            chipID_MapWithName.Add("0x15C", "SDM850");
            chipID_MapWithName.Add("0x15D", "SDM632");
            chipID_MapWithName.Add("0x15E", "SDA632");
            chipID_MapWithName.Add("0x15F", "SDA450");
            chipID_MapWithName.Add("0x160", "QCS405");
            chipID_MapWithName.Add("0x161", "SDM439");
            chipID_MapWithName.Add("0x162", "SDM429");
            chipID_MapWithName.Add("0x163", "SM6150");
            chipID_MapWithName.Add("0x164", "SM8250");
            chipID_MapWithName.Add("0x165", "SDX55");
            chipID_MapWithName.Add("0x168", "SDM710");
            chipID_MapWithName.Add("0x169", "SM8150P");
            chipID_MapWithName.Add("0x16A", "SA8150");
            chipID_MapWithName.Add("0x16B", "SDA439");
            chipID_MapWithName.Add("0x16C", "SDA429");
            chipID_MapWithName.Add("0x16D", "SM7150");
            chipID_MapWithName.Add("0x16E", "SM7150P");
            chipID_MapWithName.Add("0x16F", "SA8150P");
            chipID_MapWithName.Add("0x170", "SDX55M");
            chipID_MapWithName.Add("0x171", "SM6150P");
            chipID_MapWithName.Add("0x172", "SXR1120");
            chipID_MapWithName.Add("0x173", "SXR1130");
            chipID_MapWithName.Add("0x175", "QCS403");
            chipID_MapWithName.Add("0x179", "SA6155P");
            chipID_MapWithName.Add("0x17C", "SA4155P");
            chipID_MapWithName.Add("0x181", "SDM455");
            chipID_MapWithName.Add("0x182", "QM215");
            chipID_MapWithName.Add("0x184", "MDM9205");
            chipID_MapWithName.Add("0x189", "SDM712");
            chipID_MapWithName.Add("0x18A", "NICOBAR");
            chipID_MapWithName.Add("0x190", "SAIPAN");
        }

    }
}
