/*
 * Shows a DemodInputData packet's status, buffer head, length and raw data bytes as a list of hex
 * fields, and parses edited text back into the packet. UpdateFieldInfoFromPacket adds the four
 * entries in a fixed order, and UpdatePacketFromFieldInfo selects the target field by counting
 * through that same order. The raw bytes form a single entry whose width grows with the number of
 * elements held in DemodInputDataList.
 */
namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    using System;
    using System.Collections.Generic;
    using SELSATRO.Framework;

    /// <summary>
    /// SELSATRO.CYNENIA.FMHCI.Packets.DemodInputDataInfo
    /// class definition
    /// </summary>
    public class DemodInputDataInfo : PacketInfoBase
    {
        /// <summary>
        /// SELSATRO.CYNENIA.FMHCI.Packets.DemodInputDataInfo
        /// constructor definition
        /// </summary>
        /// <param name="packet">Packet associated with object instance</param>
        public DemodInputDataInfo(DemodInputData packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <see cref="PacketInfoBase"/>
        public override string Name
        {
            get { return "Demod Input Data"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override string DisplayGroup
        {
            get { return "Events"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdateFieldInfoFromPacket()
        {
            DemodInputData demodInputData = (DemodInputData)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Status", "" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(demodInputData.UserFields.Status, 8, false),
                                                  "" + ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(demodInputData.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hex));
            fieldInfoList.Add(new PacketFieldInfo("Buffer Head", "Relative position of the last received sample w.r.t starting of the Demod Input Data buffer in dWords", 16, FormatValue(demodInputData.UserFields.BufferHead, 16, false),
                                                  "", "", "", true, true, false, DataEntryMode.Hex));
            fieldInfoList.Add(new PacketFieldInfo("Length", "Number of bytes of demod input data", 8, FormatValue(demodInputData.UserFields.Length, 8, false),
                                                  "", "", "", true, false, false, DataEntryMode.Hex));
            // The width passed for the byte entry is the element count times 8, so a list of 4
            // elements gives 32, both for the entry and for FormatValue.
            fieldInfoList.Add(new PacketFieldInfo("Demod Input Data", "Raw bytes of demod input data", (demodInputData.UserFields.DemodInputDataList.Count * 8), FormatValue(demodInputData.UserFields.DemodInputDataList, ((demodInputData.UserFields.DemodInputDataList.Count * 8)), false),
                                                  "", "", "", true, false, false, DataEntryMode.Hex));
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            DemodInputData demodInputData = (DemodInputData)packet;

            var fieldIndex = -1;

            // Pre-incrementing from -1 makes index 0 the status, 1 the buffer head, 2 the length
            // and 3 the data bytes; other indexes leave the packet untouched.
            if (index == ++fieldIndex)
            { demodInputData.UserFields.Status = Convert.ToUInt32(value, 16); return; } //Status
            if (index == ++fieldIndex)
            { demodInputData.UserFields.BufferHead = Convert.ToUInt32(value, 16); return; } //Buffer Head
            if (index == ++fieldIndex)
            { demodInputData.UserFields.Length = Convert.ToUInt32(value, 16); return; } //Length
            if (index == ++fieldIndex)
            {
                // The loop below splits this result into two-character pairs, and its second
                // argument is the current element count; an odd-length result would make
                // Substring(0,2) fail on the last character.
                value = AddLeadingZerosAndCheckValueStringLength(value, demodInputData.UserFields.DemodInputDataList.Count);

                var i = 0;
                // Each pass takes two hex characters off the front: for "0A1B" the first pass
                // writes 0x0A to element 0 and the second writes 0x1B to element 1, ending when
                // the string is empty.
                while (value.Length > 0)
                {
                    var hexByteValue = value.Substring(0,2);
                    value = value.Remove(0,2);

                    // Elements are overwritten by index and never added, so the list keeps its
                    // length, and more pairs than elements would run past its end.
                    demodInputData.UserFields.DemodInputDataList[i] = Convert.ToUInt32(hexByteValue, 16);
                    i++;
                }

                return;
            } //Demod Input Data
        }
    }
}
