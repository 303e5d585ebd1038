/*
 * Shows an A2dpSinkStart packet's eight user fields as a list of PacketFieldInfo entries and
 * writes a hex string for one entry back into the packet. The constructor fills the list straight
 * away. UpdateFieldInfoFromPacket rebuilds the list from the packet. UpdatePacketFromFieldInfo
 * turns a list position back into one field, so both methods depend on the same field order. Sub
 * OpCode is listed but cannot be written.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class A2dpSinkStartInfo : PacketInfoBase
    {
        /// <summary>
        /// Building the list in the constructor makes the entries available as soon as the object
        /// exists; each method then reads the packet back through packet and casts it, so the
        /// packet must stay an A2dpSinkStart.
        /// </summary>
        public A2dpSinkStartInfo (A2dpSinkStart packet) : base ((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "A2dp Sink Start"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            A2dpSinkStart realPacket = (A2dpSinkStart)packet;
            // Clearing first means a repeat call rebuilds the list instead of appending
            // duplicates; the Add order below fixes the indexes UpdatePacketFromFieldInfo uses,
            // from Sub OpCode at 0 to Packet_Header_Size at 7.
            fieldInfoList.Clear();
            // The raw sub opcode goes through ValueToSubOpcode and then SubOpcodeToString to get a
            // name beside the number; this entry's false argument lines up with the throwing
            // branch for index 0 below, while every writable field passes true.
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", A2dpSinkStart.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(realPacket.UserFields.SubOpcode, 8), A2dpSinkStart.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(A2dpSinkStart.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(realPacket.UserFields.SubOpcode)), "", "", false));
            fieldInfoList.Add(new PacketFieldInfo("Stream_Handle", "Stream Handle for A2DP sink stream", 8, FormatValue(realPacket.UserFields.StreamHandle, 8), "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "ACL connection handle", 16, FormatValue(realPacket.UserFields.ConnectionHandle, 16), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("LCID", "L2CAP channel identifier", 16, FormatValue(realPacket.UserFields.Lcid, 16), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Codec_ID", "Negotiated coded identifier", 8, FormatValue(realPacket.UserFields.CodecId, 8), "", "", "", true));
            // Only this entry adds DataEntryMode.Numeric, and its width is 24 bits rather than 8
            // or 16.
            fieldInfoList.Add(new PacketFieldInfo("Peak_Bit_Rate", "Peak bit rate in bps", 24, FormatValue(realPacket.UserFields.PeakBitRate, 24), "", "", "", true, true, false, DataEntryMode.Numeric));
            fieldInfoList.Add(new PacketFieldInfo("L2CAP_MTU", "L2CAP MTU for the streaming channel", 16, FormatValue(realPacket.UserFields.L2capMtu, 16), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Packet_Header_Size", "Bytes in L2CAP payload before encoded frame", 8, FormatValue(realPacket.UserFields.PacketHeaderSize, 8), "", "", "", true));
        }

        /// <summary>
        /// Index is the entry's position in fieldInfoList and value is read as base-16 text: "1F"
        /// stores 31, a "0x" prefix is accepted, non-hex text raises FormatException and anything
        /// above 0xFFFFFFFF raises OverflowException; an index above 7 matches no branch and leaves
        /// the packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            A2dpSinkStart realPacket = (A2dpSinkStart)packet;
            // Starting at -1 and pre-incrementing makes the first test compare with 0, so each
            // branch's position equals its Add order; a new field needs a branch at the same
            // place.
            int i = -1;
            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++i)
            {
                realPacket.UserFields.StreamHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                realPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                realPacket.UserFields.Lcid = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                realPacket.UserFields.CodecId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                realPacket.UserFields.PeakBitRate = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                realPacket.UserFields.L2capMtu = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                realPacket.UserFields.PacketHeaderSize = Convert.ToUInt32(value, 16);
            }
        }
    }
}
