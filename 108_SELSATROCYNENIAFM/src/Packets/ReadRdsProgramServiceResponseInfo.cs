/*
 * Builds the display field list for a ReadRdsProgramServiceResponse and writes hex-string edits
 * back into it. UpdateFieldInfoFromPacket, run first by the constructor, lists eleven fixed header
 * fields and then one 64-bit Program Service Name entry per element of ProgramServiceNamesList.
 * UpdatePacketFromFieldInfo accepts every one of these positions and finds its target by counting
 * through the same order. Adding, dropping or reordering an Add call therefore shifts every later
 * index and must be matched in the setter.
 */
using System;
using System.Text;

namespace SELSATRO.CYNENIA.FM.Packets
{
    public class ReadRdsProgramServiceResponseInfo : SELSATRO.Framework.PacketInfoBase
    {
        public ReadRdsProgramServiceResponseInfo(ReadRdsProgramServiceResponse packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Read Rds Program Service Response"; }
        }

        public override string DisplayGroup
        {
            get { return "RDS Control"; }
        }


        public override void UpdateFieldInfoFromPacket()
        {
            ReadRdsProgramServiceResponse packet = (ReadRdsProgramServiceResponse)this.packet;

            // Rebuilding from an empty list keeps the entries in step with the packet on each
            // call. The eleven fixed widths sum to 1+1+1+1+4+4+4+16+1+3+4 = 40 bits.
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Decoder Information", "", 1, FormatValue(packet.UserFields.DecoderInformation, 1, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Music Speech Switch", "", 1, FormatValue(packet.UserFields.MusicSpeechSwitch, 1, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Traffic Announcement", "", 1, FormatValue(packet.UserFields.TrafficAnnouncement, 1, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Traffic Program", "", 1, FormatValue(packet.UserFields.TrafficProgram, 1, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            // This 4-bit count is displayed and stored like any other field; the name entries
            // further down are counted from ProgramServiceNamesList.Count instead.
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Number Of Program Service Names", "", 4, FormatValue(packet.UserFields.NumberOfProgramServiceNames, 4, false), "", "", "0C", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Undefined 1", "", 4, FormatValue(packet.UserFields.Undefined1, 4, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            // Program Type gets 4 bits in this packet, while the radio text packets give it 5. The
            // same ProgramTypeInfo lookup turns the value into its display name.
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Program Type", "RDS program type\r\n\r\n" + ProgramTypeInfo.ProgramTypeToDescription(), 4, FormatValue(packet.UserFields.ProgramType, 4, false), ProgramTypeInfo.ProgramTypeToString(ProgramTypeInfo.ValueToProgramType(packet.UserFields.ProgramType)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Program Identification", "Program identification code", 16, FormatValue(packet.UserFields.ProgramIdentification, 16, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("TX Control", "", 1, FormatValue(packet.UserFields.TxControl, 1, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Undefined 2", "", 3, FormatValue(packet.UserFields.Undefined2, 3, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("TX Repeat", "Number of times to repeat each Program Service name", 4, FormatValue(packet.UserFields.TxRepeat, 4, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            // There is one entry per list element, each 64 bits wide and labelled with its
            // zero-based position. A list of three names yields Program Service Name[0] to [2] at
            // indexes 11 to 13.
            for (int i = 0; i < packet.UserFields.ProgramServiceNamesList.Count; ++i)
                this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Program Service Name[" + i + "]", "", 64, FormatValue(packet.UserFields.ProgramServiceNamesList[i].ProgramServiceName, 64, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadRdsProgramServiceResponse packet = (ReadRdsProgramServiceResponse)this.packet;

            // Each test pre-increments i, so index 0 is Decoder Information and index 10 is TX
            // Repeat, the eleventh fixed field in Add order.
            int i = -1;

            if (index == ++i)
            {
                packet.UserFields.DecoderInformation = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                packet.UserFields.MusicSpeechSwitch = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                packet.UserFields.TrafficAnnouncement = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                packet.UserFields.TrafficProgram = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                packet.UserFields.NumberOfProgramServiceNames = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                packet.UserFields.Undefined1 = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                packet.UserFields.ProgramType = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                packet.UserFields.ProgramIdentification = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                packet.UserFields.TxControl = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                // Unlike the request packets, this response lets its undefined fields be written
                // too, in step with the true passed for them in the field list.
                packet.UserFields.Undefined2 = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                packet.UserFields.TxRepeat = Convert.ToUInt32(value, 16);
                return;
            }

            // List item j answers to index 11 + j; for example, index 12 sets
            // ProgramServiceNamesList[1]. Indexes past the last item fall out of the loop and
            // leave the packet unchanged.
            for (int j = 0; j < packet.UserFields.ProgramServiceNamesList.Count; ++j)
                if (index == ++i)
                {
                    // Each name is one 64-bit value, so ToUInt64 is needed. Up to sixteen
                    // significant hex digits are accepted, and a seventeenth makes Convert throw
                    // OverflowException.
                    packet.UserFields.ProgramServiceNamesList[j].ProgramServiceName = Convert.ToUInt64(value, 16);
                    return;
                }
        }
    }
}
