using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    /// <summary>
    /// Presents an EDL poke-8 request as editable fields: a fixed sub opcode, a data length, a
    /// 32-bit address and a variable list of data bytes.
    /// </summary>
    public class EdlPoke8RequestInfo : PacketInfoBase
    {
        public EdlPoke8RequestInfo(EdlPoke8Request packet)
            : base(packet)
        {
            // The field list is built once here so it can be shown as soon as the object exists;
            // later edits must call the update again to refresh it.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Edl Poke8 Request";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Firmware Patching";
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch, so the order of the Add calls sets the index that
        /// UpdatePacketFromFieldInfo expects.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            EdlPoke8Request thisPacket = (EdlPoke8Request)packet;
            fieldInfoList.Clear();

            // Sub OpCode
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_POKE8_REQUEST", 8, FormatValue(thisPacket.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Normal));

            // DataLength
            fieldInfoList.Add(new PacketFieldInfo("Data Length", "Length of address and download data", 8, FormatValue(thisPacket.UserFields.DataLength, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));

            // Address
            fieldInfoList.Add(new PacketFieldInfo("Address", "Memory address", 32, FormatValue(thisPacket.UserFields.Address, 32, false), "", "", "", true, true, false, DataEntryMode.Normal));
            
            // DataList
            fieldInfoList.Add(new PacketFieldInfo("Data", "Data value", thisPacket.UserFields.DataList.Count * 8, FormatValue(thisPacket.UserFields.DataList, thisPacket.UserFields.DataList.Count * 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
        } // End UpdateFieldInfoFromPacket

        /// <summary>
        /// Each branch pre-increments valueLength, so field N is matched on the Nth test; the
        /// branch order must track the Add order above.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlPoke8Request thisPacket = (EdlPoke8Request)packet;
            int valueLength = -1;

            // Sub OpCode
            if (index == ++valueLength)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }

            // DataLength
            if (index == ++valueLength)
            {
                thisPacket.UserFields.DataLength = Convert.ToUInt32(value, 16);
                return;
            }

            // Address
            if (index == ++valueLength)
            {
                thisPacket.UserFields.Address = Convert.ToUInt32(value, 16);
                return;
            }
            
            // DataList
            if (index == ++valueLength)
            {
                // The string is padded and checked against the current list length so the loop
                // below writes exactly one byte per existing entry and never grows the list.
                value = AddLeadingZerosAndCheckValueStringLength(value, thisPacket.UserFields.DataList.Count);
                int i = 0;
                while (value.Length > 0)
                {
                    // Two hex digits per byte, read from the left, so "0A1B" stores 0x0A in entry
                    // 0 and 0x1B in entry 1.
                    string thisData = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    thisPacket.UserFields.DataList[i] = Convert.ToUInt32(thisData, 16);
                    i++;
                } // End while (value.Length > 0)

                return;
            } // End if (index == ++valueLength)
        } // End UpdatePacketFromFieldInfo
    } // End EdlPoke8RequestInfo Class
} // End SELSATRO.CYNENIA.FMHCI.Packets Namespace
