/*
 * Presents an MWS scan frequency table command and its command complete reply as lists of named
 * fields, each tagged with a bit width, and writes edited hex strings back into the packets. Each
 * class rebuilds its list from the packet's UserFields in a fixed order. UpdatePacketFromFieldInfo
 * walks that same order to turn a list position back into a field, so both methods must add and
 * test fields in matching sequence. The constructors fill the list at once, and the setters do not
 * rebuild it themselves.
 */
using System;
using SELSATRO.CYNENIA.BT.Packets;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// SetMwsScanFrequencyTable 
    /// </summary>
    public class SetMwsScanFrequencyTableInfo : PacketInfoBase
    {
        public SetMwsScanFrequencyTableInfo(SetMwsScanFrequencyTable packet) : base(packet)
        {

            // Fills fieldInfoList straight away, so a new object already shows the packet's
            // current values.
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Set Mws Scan Frequency Table";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Host Control and Baseband";
            }
        }


        public override void UpdateFieldInfoFromPacket()
        {
            SetMwsScanFrequencyTable command = (SetMwsScanFrequencyTable)packet;
            // Clearing first lets this run again after edits without duplicating entries; the
            // whole list is rebuilt each time.
            fieldInfoList.Clear();
            
            // The count is shown at 8 bits and each frequency edge at 16, and the same width goes
            // both to PacketFieldInfo and to FormatValue.
            fieldInfoList.Add(new PacketFieldInfo("Num_Scan_Frequencies", "Number of MWS scan frequencies to be set in the table",8,FormatValue(command.UserFields.NumScanFrequencies,8)));
            // The loop follows the list's actual Count, not Num_Scan_Frequencies, so the count
            // field and the number of Low/High pairs shown can differ if only one of them is
            // edited.
            for (int i=0; i<command.UserFields.NumMwsScanFreqList.Count; i++)
            {
                fieldInfoList.Add(new PacketFieldInfo("Scan_Frequency_Low["+i+"]", "Lower edge of the MWS scan frequency in MHz (unsigned integer).",16,FormatValue(command.UserFields.NumMwsScanFreqList[i].ScanFrequencyLow,16),"","","",true,true));
                fieldInfoList.Add(new PacketFieldInfo("Scan_Frequency_High["+i+"]", "Upper edge of the MWS scan frequency in MHz (unsigned integer).",16,FormatValue(command.UserFields.NumMwsScanFreqList[i].ScanFrequencyHigh,16),"","","",true,true));
            }
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetMwsScanFrequencyTable command = (SetMwsScanFrequencyTable)packet;
            // i starts at -1 and each ++i runs only when its test is reached, so the first
            // comparison is against 0 and i always equals the list position being tested; position
            // 0 is the count.
            int i=-1;
            if(index == ++i)
            {
                // The text is parsed as hexadecimal into a 32-bit unsigned value and stored as is,
                // with no narrowing to the 8-bit width shown; non-hex text makes Convert throw
                // before anything is assigned.
                command.UserFields.NumScanFrequencies = Convert.ToUInt32(value,16);
                return;
            }
            // Each table item takes two consecutive indexes, Low then High. With two items, 1 and
            // 2 set item 0 and 3 and 4 set item 1, while 5 or more matches nothing and the method
            // returns without change.
            for (int NumMwsScanFreqList=0; NumMwsScanFreqList<command.UserFields.NumMwsScanFreqList.Count; NumMwsScanFreqList++)
            {
                if(index == ++i)
                {
                    command.UserFields.NumMwsScanFreqList[NumMwsScanFreqList].ScanFrequencyLow = Convert.ToUInt32(value,16);
                    return;
                }
                if(index == ++i)
                {
                    command.UserFields.NumMwsScanFreqList[NumMwsScanFreqList].ScanFrequencyHigh = Convert.ToUInt32(value,16);
                    return;
                }
            }
        }
    }


    public class CommandCompleteForSetMwsScanFrequencyTableInfo : PacketInfoBase
    {
        public CommandCompleteForSetMwsScanFrequencyTableInfo(CommandCompleteForSetMwsScanFrequencyTable packet) : base(packet)
        {

            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Command Complete For Set Mws Scan Frequency Table";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Host Control and Baseband";
            }
        }


        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForSetMwsScanFrequencyTable command = (CommandCompleteForSetMwsScanFrequencyTable)packet;
            fieldInfoList.Clear();
            
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "",8,FormatValue(command.UserFields.NumHciCommandPackets,8)));
            // Next to the raw value, the opcode and status entries carry a name decoded from that
            // value by CommandOpcodeInfo or ErrorCodeInfo.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),16,FormatValue(command.UserFields.CommandOpcode,16),CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(command.UserFields.CommandOpcode)),"","",false,true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(),8,FormatValue(command.UserFields.Status,8),ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(command.UserFields.Status))));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSetMwsScanFrequencyTable command = (CommandCompleteForSetMwsScanFrequencyTable)packet;
            int i=-1;
            if(index == ++i)
            {
                command.UserFields.NumHciCommandPackets = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                // Index 1 is the opcode, which this class will not change: the call throws instead
                // of returning, so callers must expect an exception.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if(index == ++i)
            {
                command.UserFields.Status = Convert.ToUInt32(value,16);
                return;
            }
        }
    }





}
