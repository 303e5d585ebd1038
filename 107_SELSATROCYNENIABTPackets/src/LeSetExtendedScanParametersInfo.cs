using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Editor description for Le Set Extended Scan Parameters. Three fixed fields come first, then
    /// three fields for each entry in ParametersList.
    /// </summary>
    public class LeSetExtendedScanParametersInfo : PacketInfoBase
    {
        #region Public Constructors
        public LeSetExtendedScanParametersInfo(LeSetExtendedScanParameters packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Public Properties

        public override string Name
        {
            get
            {
                return "Le Set Extended Scan Parameters";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        #endregion


        #region Public Functions

        /// <summary>
        /// The flat list is three fixed fields followed by Scan_Type, Scan_Interval and Scan_Window
        /// for each entry. Entry k therefore sits at indices 3+3k to 5+3k.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LeSetExtendedScanParameters fieldPacket = (LeSetExtendedScanParameters)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Own_Address_Type", OwnAddressTypeInfo.OwnAddressTypeToDescription(), 8, FormatValue(fieldPacket.UserFields.OwnAddressType, 8), OwnAddressTypeInfo.OwnAddressTypeToString(OwnAddressTypeInfo.ValueToOwnAddressType(fieldPacket.UserFields.OwnAddressType)), "", "", true , false, false));
            fieldInfoList.Add(new PacketFieldInfo("Scanning_Filter_Policy", ScanningFilterPolicyInfo.ScanningFilterPolicyToDescription(), 8, FormatValue(fieldPacket.UserFields.ScanningFilterPolicy, 8), ScanningFilterPolicyInfo.ScanningFilterPolicyToString(ScanningFilterPolicyInfo.ValueToScanningFilterPolicy(fieldPacket.UserFields.ScanningFilterPolicy)), "", "", true , false, false));
            // "01" is passed as the minimum for Scanning_PHYs, with no maximum.
            fieldInfoList.Add(new PacketFieldInfo("Scanning_PHYs", LeSetExtendedScanParameters.UserFieldsWrapper.ScanningPhysInfo.ScanningPhysToDescription(), 8, FormatValue(fieldPacket.UserFields.ScanningPhys, 8), LeSetExtendedScanParameters.UserFieldsWrapper.ScanningPhysInfo.ScanningPhysToString(LeSetExtendedScanParameters.UserFieldsWrapper.ScanningPhysInfo.ValueToScanningPhys(fieldPacket.UserFields.ScanningPhys)), "01", "", true , false, false));
            // One group of three rows is added per entry, so an empty ParametersList shows only
            // the three fixed fields.
            for (int index = 0; index < fieldPacket.UserFields.ParametersList.Count; index++)
            {
                fieldInfoList.Add(new PacketFieldInfo("Scan_Type[" + index.ToString() + "]", LeSetExtendedScanParameters.ParametersSubField.ScanTypeInfo.ScanTypeToDescription(), 8, FormatValue(fieldPacket.UserFields.ParametersList[index].ScanType, 8), LeSetExtendedScanParameters.ParametersSubField.ScanTypeInfo.ScanTypeToString(LeSetExtendedScanParameters.ParametersSubField.ScanTypeInfo.ValueToScanType(fieldPacket.UserFields.ParametersList[index].ScanType)), "", "", true , false, false));
                // Interval and window use 0.625 ms units. For example, 0x0004 gives 4 * 0.625 =
                // 2.5 ms, and 0xFFFF gives 40959.375 ms.
                fieldInfoList.Add(new PacketFieldInfo("Scan_Interval[" + index.ToString() + "]", "Time interval from when the Controller started its last scan until it begins the subsequent scan on the primary advertising channel. Range: 0x0004 to 0xFFFF, Time = N * 0.625 ms, Time Range: 2.5 ms to 40.959375 s", 16, FormatValue(fieldPacket.UserFields.ParametersList[index].ScanInterval, 16), ValueTimes0p625MsecExpression.ValueTimes0p625MsecToString(fieldPacket.UserFields.ParametersList[index].ScanInterval), "0004", "FFFF", true , true, false));
                fieldInfoList.Add(new PacketFieldInfo("Scan_Window[" + index.ToString() + "]", "Duration of the scan on the primary advertising channel. Range: 0x0004 to 0xFFFF, Time = N * 0.625 ms, Time Range: 2.5 ms to 40.959375 s", 16, FormatValue(fieldPacket.UserFields.ParametersList[index].ScanWindow, 16), ValueTimes0p625MsecExpression.ValueTimes0p625MsecToString(fieldPacket.UserFields.ParametersList[index].ScanWindow), "0004", "FFFF", true , true, false));
            }
        }

        /// <summary>
        /// Decodes the flat index back to a fixed field or to a sub-field of an entry. This must
        /// mirror the row order built above.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetExtendedScanParameters fieldPacket = (LeSetExtendedScanParameters)packet;
            int index2 = -1;
            if (index == ++index2)
            {
                fieldPacket.UserFields.OwnAddressType = Convert.ToUInt32(value, 16);
            }
            else if (index == ++index2)
            {
                fieldPacket.UserFields.ScanningFilterPolicy = Convert.ToUInt32(value, 16);
            }
            else if (index == ++index2)
            {
                fieldPacket.UserFields.ScanningPhys = Convert.ToUInt32(value, 16);
            }
            else
            {
                // index2 keeps counting across entries, so entry 1's Scan_Type matches index 6.
                // The break stops the search once the matching sub-field is written.
                for (int index3 = 0; index3 < fieldPacket.UserFields.ParametersList.Count; index3++)
                {
                    // An index past the last entry matches nothing, so no write happens.
                    if (index == ++index2)
                    {
                        fieldPacket.UserFields.ParametersList[index3].ScanType = Convert.ToUInt32(value, 16);
                        break;
                    }
                    else if (index == ++index2)
                    {
                        fieldPacket.UserFields.ParametersList[index3].ScanInterval = Convert.ToUInt32(value, 16);
                        break;
                    }
                    else if (index == ++index2)
                    {
                        fieldPacket.UserFields.ParametersList[index3].ScanWindow = Convert.ToUInt32(value, 16);
                        break;
                    }
                }
            }
        }

        #endregion

    }
}
