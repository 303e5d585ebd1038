using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Editor description for the Le Set Periodic Advertising Parameters command. It lists each
    /// field with its bit width, hex range and readable meaning, and writes edited hex values back
    /// into the packet.
    /// </summary>
    public class LeSetPeriodicAdvertisingParametersInfo : PacketInfoBase
    {
        #region Public Constructors
        public LeSetPeriodicAdvertisingParametersInfo(LeSetPeriodicAdvertisingParameters packet)
            : base(packet)
        {
            // The field list must be built before the editor reads it. UpdatePacketFromFieldInfo
            // picks a field by its position in this list.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Public Properties

        public override string Name
        {
            get
            {
                return "Le Set Periodic Advertising Parameters";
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
        /// Rebuilds the list from scratch each time, so its order has to match the index order in
        /// UpdatePacketFromFieldInfo.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LeSetPeriodicAdvertisingParameters fieldPacket = (LeSetPeriodicAdvertisingParameters)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Handle", "Used to identify a periodic advertisement", 8, FormatValue(fieldPacket.UserFields.AdvertisingHandle, 8), "", "00", "EF", true , false, false));
            // Worked example: N = 0x0006 gives 6 * 1.25 ms = 7.5 ms, and N = 0xFFFF gives 65535 *
            // 1.25 ms = 81918.75 ms.
            fieldInfoList.Add(new PacketFieldInfo("Periodic_Advertising_Interval_Min", "Minimum advertising interval for periodic advertising. Range: 0x0006 to 0xFFFF. Time = N * 1.25 ms, Time Range: 7.5 ms to 81.91875 s", 16, FormatValue(fieldPacket.UserFields.PeriodicAdvertisingIntervalMin, 16), ValueTimes1p25MsecExpression.ValueTimes1p25MsecToString(fieldPacket.UserFields.PeriodicAdvertisingIntervalMin), "0006", "FFFF", true , true, false));
            fieldInfoList.Add(new PacketFieldInfo("Periodic_Advertising_Interval_Max", "Maximum advertising interval for periodic advertising. Range: 0x0006 to 0xFFFF. Time = N * 1.25 ms, Time Range: 7.5 ms to 81.91875 s", 16, FormatValue(fieldPacket.UserFields.PeriodicAdvertisingIntervalMax, 16), ValueTimes1p25MsecExpression.ValueTimes1p25MsecToString(fieldPacket.UserFields.PeriodicAdvertisingIntervalMax), "0006", "FFFF", true , true, false));
            fieldInfoList.Add(new PacketFieldInfo("Periodic_Advertising_Properties", LeSetPeriodicAdvertisingParameters.UserFieldsWrapper.PeriodicAdvertisingPropertiesInfo.PeriodicAdvertisingPropertiesToDescription(), 16, FormatValue(fieldPacket.UserFields.PeriodicAdvertisingProperties, 16), LeSetPeriodicAdvertisingParameters.UserFieldsWrapper.PeriodicAdvertisingPropertiesInfo.PeriodicAdvertisingPropertiesToString(LeSetPeriodicAdvertisingParameters.UserFieldsWrapper.PeriodicAdvertisingPropertiesInfo.ValueToPeriodicAdvertisingProperties(fieldPacket.UserFields.PeriodicAdvertisingProperties)), "", "", true , true, false));
        }

        /// <summary>
        /// The index is the field's position in fieldInfoList: 0 handle, 1 interval min, 2 interval
        /// max, 3 properties. An index outside this range changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetPeriodicAdvertisingParameters fieldPacket = (LeSetPeriodicAdvertisingParameters)packet;
            // Starts at -1 so the first pre-increment compares against 0. Each else-if then moves
            // on to the next field position.
            int index2 = -1;
            if (index == ++index2)
            {
                // Convert.ToUInt32 with base 16 throws FormatException on text that is not hex,
                // and OverflowException on values wider than 32 bits.
                fieldPacket.UserFields.AdvertisingHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++index2)
            {
                fieldPacket.UserFields.PeriodicAdvertisingIntervalMin = Convert.ToUInt32(value, 16);
            }
            else if (index == ++index2)
            {
                fieldPacket.UserFields.PeriodicAdvertisingIntervalMax = Convert.ToUInt32(value, 16);
            }
            else if (index == ++index2)
            {
                fieldPacket.UserFields.PeriodicAdvertisingProperties = Convert.ToUInt32(value, 16);
            }
        }

        #endregion

    }
}
