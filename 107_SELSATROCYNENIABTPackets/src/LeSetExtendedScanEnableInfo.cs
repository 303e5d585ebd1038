using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Editor description for Le Set Extended Scan Enable: enable, duplicate filtering, duration
    /// and period.
    /// </summary>
    public class LeSetExtendedScanEnableInfo : PacketInfoBase
    {
        #region Public Constructors
        public LeSetExtendedScanEnableInfo(LeSetExtendedScanEnable packet)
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
                return "Le Set Extended Scan Enable";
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
        /// The row order is 0 Enable, 1 Filter_Duplicates, 2 Duration, 3 Period, and it must match
        /// the setter.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LeSetExtendedScanEnable fieldPacket = (LeSetExtendedScanEnable)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Enable", LeScanEnableInfo.LeScanEnableToDescription(), 8, FormatValue(fieldPacket.UserFields.Enable, 8), LeScanEnableInfo.LeScanEnableToString(LeScanEnableInfo.ValueToLeScanEnable(fieldPacket.UserFields.Enable)), "", "", true , false, false));
            fieldInfoList.Add(new PacketFieldInfo("Filter_Duplicates", LeSetExtendedScanEnable.UserFieldsWrapper.FilterDuplicatesInfo.FilterDuplicatesToDescription(), 8, FormatValue(fieldPacket.UserFields.FilterDuplicates, 8), LeSetExtendedScanEnable.UserFieldsWrapper.FilterDuplicatesInfo.FilterDuplicatesToString(LeSetExtendedScanEnable.UserFieldsWrapper.FilterDuplicatesInfo.ValueToFilterDuplicates(fieldPacket.UserFields.FilterDuplicates)), "", "", true , false, false));
            // Duration uses 10 ms units. For example, 0x0003 gives 30 ms, and 0xFFFF gives 655350
            // ms. The extra description is appended after a blank line.
            fieldInfoList.Add(new PacketFieldInfo("Duration", "Scan duration. Range: 0x0001 – 0xFFFF, Time = N * 10 ms, Time Range: 10 ms to 655.35 ms\r\n\r\n" + LeSetExtendedScanEnable.UserFieldsWrapper.DurationInfo.DurationToDescription(), 16, FormatValue(fieldPacket.UserFields.Duration, 16), ValueTimes10MsecExpression.ValueTimes10MsecToString(fieldPacket.UserFields.Duration), "", "", true , true, false));
            // Period uses 1.28 s units. For example, 0x0002 gives 2.56 s, and 0xFFFF gives 83884.8
            // s.
            fieldInfoList.Add(new PacketFieldInfo("Period", "Time interval from when the Controller started its last Scan_Duration until it begins the subsequent Scan_Duration. Range: 0x00001 – 0xFFFF, Time = N * 1.28 sec, Time Range: 1.28 s to 83,884.8 s\r\n\r\n" + LeSetExtendedScanEnable.UserFieldsWrapper.PeriodInfo.PeriodToDescription(), 16, FormatValue(fieldPacket.UserFields.Period, 16), ValueTimes1p28MsecExpression.ValueTimes1p28MsecToString(fieldPacket.UserFields.Period), "", "", true , true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetExtendedScanEnable fieldPacket = (LeSetExtendedScanEnable)packet;
            int index2 = -1;
            // Indices outside 0 to 3 pass every check and leave the packet as it was.
            if (index == ++index2)
            {
                fieldPacket.UserFields.Enable = Convert.ToUInt32(value, 16);
            }
            else if (index == ++index2)
            {
                fieldPacket.UserFields.FilterDuplicates = Convert.ToUInt32(value, 16);
            }
            else if (index == ++index2)
            {
                fieldPacket.UserFields.Duration = Convert.ToUInt32(value, 16);
            }
            else if (index == ++index2)
            {
                fieldPacket.UserFields.Period = Convert.ToUInt32(value, 16);
            }
        }

        #endregion

    }
}
