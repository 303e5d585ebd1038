/*
 * Exposes an A2dpWriteA2dpConfig packet as eighteen display fields and writes edited hex text back
 * into the matching packet field. UpdateFieldInfoFromPacket rebuilds the list from the packet's
 * UserFields and formats each value at its bit width. For Codec, Transport, Transport Stream Type,
 * Start Stream, TWS Enable and Channel Mode it also adds decoded text from lookup tables.
 * UpdatePacketFromFieldInfo receives a list position, so position n there must name the same field
 * as the nth Add call here. Only the sub-opcode at position 0 refuses edits, and the codec-info
 * bytes at position 17 are written two hex digits per byte.
 */
using System;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class A2dpWriteA2dpConfigInfo : PacketInfoBase
    {
        public A2dpWriteA2dpConfigInfo(A2dpWriteA2dpConfig packet)
            : base(packet)
        {
            // The list is built here so it is filled as soon as the object exists.
            // UpdateFieldInfoFromPacket casts this.packet back to A2dpWriteA2dpConfig, the type
            // this constructor accepts.
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "A2dp Write A2dp Config";
            }
        }                	
        
        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }         

        public override void UpdateFieldInfoFromPacket()
        {
            // Every field read in this method, and every write in UpdatePacketFromFieldInfo, goes
            // through the UserFields of this one packet object.
            A2dpWriteA2dpConfig thisPacket = (A2dpWriteA2dpConfig)this.packet;

            // Clearing before adding keeps the list at exactly eighteen entries across repeated
            // refreshes, which the index-based writes in UpdatePacketFromFieldInfo depend on.
            this.fieldInfoList.Clear();
            
            // Position 0. The sub-opcode is shown only as its raw 8-bit value with no decoded
            // text. Its first flag is false, matching the branch below that throws for position 0.
            this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                                   "",
                                   8,
                                   this.FormatValue(thisPacket.UserFields.SubOpcode, 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   "", // Read only, don't show string value
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   false,
                                   false,
                                   false));

            // Position 1. The raw codec value is turned into a CodecTypes entry and then into text
            // for display. The description appends the table's full list of choices after a blank
            // line.
            this.fieldInfoList.Add(new PacketFieldInfo("Codec",
                                   "Selected Codec\r\n\r\n" + CodecTypesInfo.CodecTypesToDescription(),
                                   8,
                                   this.FormatValue(thisPacket.UserFields.Codec, 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   CodecTypesInfo.CodecTypesToString(CodecTypesInfo.ValueToCodecTypes(thisPacket.UserFields.Codec)),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   true,
                                   false,
                                   false));

            // Position 2. This field is decoded the same way, through the transport table nested
            // in the packet's UserFieldsWrapper.
            this.fieldInfoList.Add(new PacketFieldInfo("Transport",
                                   "Transport Type\r\n\r\n" + A2dpWriteA2dpConfig.UserFieldsWrapper.TransportInfo.TransportToDescription(),
                                   8,
                                   this.FormatValue(thisPacket.UserFields.Transport, 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   A2dpWriteA2dpConfig.UserFieldsWrapper.TransportInfo.TransportToString(A2dpWriteA2dpConfig.UserFieldsWrapper.TransportInfo.ValueToTransport(thisPacket.UserFields.Transport)),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   true,
                                   false,
                                   false));

            // Position 3. This field reuses the CodecTypesInfo tables for both its description and
            // its decoded text, the same tables used for Codec at position 1.
            this.fieldInfoList.Add(new PacketFieldInfo("Transport Stream Type",
                                   "Transport Stream Type\r\n\r\n" + CodecTypesInfo.CodecTypesToDescription(),
                                   8,
                                   this.FormatValue(thisPacket.UserFields.TransportStreamType, 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   CodecTypesInfo.CodecTypesToString(CodecTypesInfo.ValueToCodecTypes(thisPacket.UserFields.TransportStreamType)),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   true,
                                   false,
                                   false));

            // Position 4. This field passes "1" as its eighth argument. Start Stream, TWS Enable
            // and Channel Mode are the only other fields in this list with a non-empty value in
            // that slot.
            this.fieldInfoList.Add(new PacketFieldInfo("Stream Handle",
                                   "Handle",
                                   8,
                                   this.FormatValue(thisPacket.UserFields.StreamHandle, 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "1",
                                   true,
                                   false,
                                   false));

            // Positions 5 to 8 (Max Latency, Delay Report Enable, SCMS-T Enable and SCMS-T Header)
            // are plain 8-bit values with no decoder. Each is written back by a direct hex parse.
            this.fieldInfoList.Add(new PacketFieldInfo("Max Latency",
                                   "Max Latency Allowed (ms)",
                                   8,
                                   this.FormatValue(thisPacket.UserFields.MaxLatency, 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   true,
                                   false,
                                   false));
            
            this.fieldInfoList.Add(new PacketFieldInfo("Delay Report Enable",
                                   "Enable Delay Reporting",
                                   8,
                                   this.FormatValue(thisPacket.UserFields.DelayReportEnable, 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   true,
                                   false,
                                   false));

            this.fieldInfoList.Add(new PacketFieldInfo("SCMS-T Enable",
                                   "Enable SCMS-T",
                                   8,
                                   this.FormatValue(thisPacket.UserFields.ScmsTEnable, 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   true,
                                   false,
                                   false));

            this.fieldInfoList.Add(new PacketFieldInfo("SCMS-T Header",
                                   "SCMS-T Header Value",
                                   8,
                                   this.FormatValue(thisPacket.UserFields.ScmsTHeader, 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   true,
                                   false,
                                   false));

            // Positions 9 to 12 are 16 bits wide, so they are formatted at 16 rather than 8 bits.
            // Their second flag is true, as it is for TTP Offset at position 16 and the codec-info
            // list.
            this.fieldInfoList.Add(new PacketFieldInfo("Sampling Frequency",
                                   "Sampling Frequency",
                                   16,
                                   this.FormatValue(thisPacket.UserFields.SamplingFrequency, 16, false),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   true,
                                   true,
                                   false));

            this.fieldInfoList.Add(new PacketFieldInfo("Connection_handle",
                                   "Identifies the Split A2DP connection",
                                   16,
                                   this.FormatValue(thisPacket.UserFields.ConnectionHandle, 16, false),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   true,
                                   true,
                                   false));

            this.fieldInfoList.Add(new PacketFieldInfo("L2CAP CID",
                                   "L2CAP Connection ID",
                                   16,
                                   this.FormatValue(thisPacket.UserFields.L2capCid, 16, false),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   true,
                                   true,
                                   false));

            this.fieldInfoList.Add(new PacketFieldInfo("L2CAP MTU Size",
                                   "L2CAP MTU Size",
                                   16,
                                   this.FormatValue(thisPacket.UserFields.L2capMtuSize, 16, false),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   true,
                                   true,
                                   false));

            // Positions 13 to 15 each pair an 8-bit value with its own table in the wrapper, which
            // supplies both the help text and the decoded text.
            this.fieldInfoList.Add(new PacketFieldInfo("Start Stream",
                                   "Start Stream Now\r\n\r\n" + A2dpWriteA2dpConfig.UserFieldsWrapper.StartStreamInfo.StartStreamToDescription(),
                                   8,
                                   this.FormatValue(thisPacket.UserFields.StartStream, 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   A2dpWriteA2dpConfig.UserFieldsWrapper.StartStreamInfo.StartStreamToString(A2dpWriteA2dpConfig.UserFieldsWrapper.StartStreamInfo.ValueToStartStream(thisPacket.UserFields.StartStream)),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "01",
                                   true,
                                   false,
                                   false));

            this.fieldInfoList.Add(new PacketFieldInfo("TWS Enable",
                                   "TWS+ Earbud Mode Enable\r\n\r\n" + A2dpWriteA2dpConfig.UserFieldsWrapper.TwsEnableInfo.TwsEnableToDescription(),
                                   8,
                                   this.FormatValue(thisPacket.UserFields.TwsEnable, 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   A2dpWriteA2dpConfig.UserFieldsWrapper.TwsEnableInfo.TwsEnableToString(A2dpWriteA2dpConfig.UserFieldsWrapper.TwsEnableInfo.ValueToTwsEnable(thisPacket.UserFields.TwsEnable)),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "01",
                                   true,
                                   false,
                                   false));

            this.fieldInfoList.Add(new PacketFieldInfo("Channel Mode",
                                   "Channel Mode\r\n\r\n" + A2dpWriteA2dpConfig.UserFieldsWrapper.ChannelModeInfo.ChannelModeToDescription(),
                                   8,
                                   this.FormatValue(thisPacket.UserFields.ChannelMode, 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   A2dpWriteA2dpConfig.UserFieldsWrapper.ChannelModeInfo.ChannelModeToString(A2dpWriteA2dpConfig.UserFieldsWrapper.ChannelModeInfo.ValueToChannelMode(thisPacket.UserFields.ChannelMode)),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "03",
                                   true,
                                   false,
                                   false));

            // Position 16 is the last fixed-width field and is formatted at 16 bits.
            this.fieldInfoList.Add(new PacketFieldInfo("TTP Offset",
                                   "Time To Play Offset in ms",
                                   16,
                                   this.FormatValue(thisPacket.UserFields.TtpOffset, 16, false),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   true,
                                   true,
                                   false));
            
            // Position 17. Its width comes from the list length rather than a constant: 20 entries
            // give 160 bits, 3 give 24, and an empty list gives 0. The 20-byte figure appears only
            // in the description text.
            this.fieldInfoList.Add(new PacketFieldInfo("Codec Info",
                                   "Contents are codec-specific. Contains max of 20 bytes.",
                                   thisPacket.UserFields.CodecInfoList.Count * 8,
                                   this.FormatValue(thisPacket.UserFields.CodecInfoList, thisPacket.UserFields.CodecInfoList.Count * 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   true, 
                                   true,
                                   false));
             

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            A2dpWriteA2dpConfig thisPacket = (A2dpWriteA2dpConfig)this.packet;

            // Each condition pre-increments lastIndex before comparing, and evaluation stops at
            // the first match, so the kth branch tests index k. For example, index 9 is matched on
            // the tenth test, when the counter reaches 9. An index below 0 or above 17 matches no
            // branch, and the packet is left as is.
            int lastIndex = -1;

            if (index == ++lastIndex)
            {
                // Position 0 is display-only, and an attempt to edit it is reported as an
                // exception rather than ignored.
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++lastIndex)
            {
                // Values are parsed as hexadecimal, and this method applies no width limit, so
                // "03" stores 3 and any text that fits in 32 bits is accepted. A non-hex string
                // throws before the assignment and leaves the field unchanged.
                thisPacket.UserFields.Codec = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                thisPacket.UserFields.Transport = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                thisPacket.UserFields.TransportStreamType = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                thisPacket.UserFields.StreamHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                thisPacket.UserFields.MaxLatency = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                thisPacket.UserFields.DelayReportEnable = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                thisPacket.UserFields.ScmsTEnable = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                thisPacket.UserFields.ScmsTHeader = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                // Example: "AC44" is 0xAC44, so Sampling Frequency becomes 44100.
                thisPacket.UserFields.SamplingFrequency = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                thisPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                thisPacket.UserFields.L2capCid = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                thisPacket.UserFields.L2capMtuSize = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                thisPacket.UserFields.StartStream = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                thisPacket.UserFields.TwsEnable = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                thisPacket.UserFields.ChannelMode = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                thisPacket.UserFields.TtpOffset = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                // The helper is given the list length, and the loop below consumes its result two
                // characters per byte. The loop expects an even-length string of at most twice
                // CodecInfoList.Count characters; otherwise Substring or the list indexer throws.
                value = this.AddLeadingZerosAndCheckValueStringLength(value, thisPacket.UserFields.CodecInfoList.Count);

                // loopIndex walks the list from its first entry. If the string holds fewer byte
                // pairs than the list has entries, the remaining entries keep their old values.
                int loopIndex = 0;
                while (value.Length > 0)
                {
                    // Example: with a 3-entry list and value "0A1B2C", the passes take "0A", "1B"
                    // and "2C" in turn, and each Remove shortens the string until the loop
                    // condition fails.
                    string auxString = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    // Each pair becomes one entry, so the example stores 10, 27 and 44 at
                    // positions 0, 1 and 2.
                    thisPacket.UserFields.CodecInfoList[loopIndex] = Convert.ToUInt32(auxString, 16);
                    loopIndex++;
                }	
            }
        
        }

    }  
}
