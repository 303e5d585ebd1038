using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Editor description for Le Set Periodic Advertising Data. It holds the handle, the operation,
    /// the length byte and a variable run of data octets.
    /// </summary>
    public class LeSetPeriodicAdvertisingDataInfo : PacketInfoBase
    {
        #region Public Constructors
        public LeSetPeriodicAdvertisingDataInfo(LeSetPeriodicAdvertisingData packet)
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
                return "Le Set Periodic Advertising Data";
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
        /// The list order sets the indices used when writing back: 0 handle, 1 operation, 2 length,
        /// 3 data.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LeSetPeriodicAdvertisingData fieldPacket = (LeSetPeriodicAdvertisingData)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Handle", "Used to identify an advertising set", 8, FormatValue(fieldPacket.UserFields.AdvertisingHandle, 8), "", "00", "EF", true , false, false));
            fieldInfoList.Add(new PacketFieldInfo("Operation", LeSetPeriodicAdvertisingData.UserFieldsWrapper.OperationInfo.OperationToDescription(), 8, FormatValue(fieldPacket.UserFields.Operation, 8), LeSetPeriodicAdvertisingData.UserFieldsWrapper.OperationInfo.OperationToString(LeSetPeriodicAdvertisingData.UserFieldsWrapper.OperationInfo.ValueToOperation(fieldPacket.UserFields.Operation)), "", "", true , false, false));
            // The length byte is edited on its own. Nothing here keeps it equal to the number of
            // octets in AdvertisingDataList.
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Data_Length", "The number of octets in the Advertising Data parameter", 8, FormatValue(fieldPacket.UserFields.AdvertisingDataLength, 8), "", "00", "FC", true , false, false));
            // The width comes from the current list size, so 4 octets give 32 bits. The data is
            // entered as multi-line hex.
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Data", "Advertising data formatted as defined in [Vol 3] Part C, Section 11.", fieldPacket.UserFields.AdvertisingDataList.Count * 8, FormatValue(fieldPacket.UserFields.AdvertisingDataList, fieldPacket.UserFields.AdvertisingDataList.Count * 8), "", "", "", true , false, false, DataEntryMode.MultiLineHex));
        }

        /// <summary>
        /// Editing data never resizes AdvertisingDataList. Each two hex characters overwrite one
        /// existing octet.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetPeriodicAdvertisingData fieldPacket = (LeSetPeriodicAdvertisingData)packet;
            int index2 = -1;
            if (index == ++index2)
            {
                fieldPacket.UserFields.AdvertisingHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++index2)
            {
                fieldPacket.UserFields.Operation = Convert.ToUInt32(value, 16);
            }
            else if (index == ++index2)
            {
                fieldPacket.UserFields.AdvertisingDataLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++index2)
            {
                // Pads or checks the string against the current octet count, so the loop below
                // reads whole byte pairs.
                value = AddLeadingZerosAndCheckValueStringLength(value, fieldPacket.UserFields.AdvertisingDataList.Count);
                // The loop consumes two characters per pass. For example, "0A1B" writes 0x0A to
                // octet 0 and 0x1B to octet 1.
                for (int index3 = 0; value.Length > 0; index3++)
                {
                    string str = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    fieldPacket.UserFields.AdvertisingDataList[index3] = Convert.ToUInt32(str, 16);
                }
            }
        }

        #endregion

    }
}
