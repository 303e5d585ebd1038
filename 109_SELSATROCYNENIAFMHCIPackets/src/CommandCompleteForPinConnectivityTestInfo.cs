/*
 * Shows the completion event for the pin connectivity test as four fixed rows followed by two rows
 * for each entry in TestResultsList, and maps an edited row back onto the packet.
 * UpdateFieldInfoFromPacket and UpdatePacketFromFieldInfo walk the fields in the same order, each
 * loop driven by TestResultsList.Count. A row index therefore names the same field in both
 * methods, as long as the list keeps its length between the two calls.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForPinConnectivityTestInfo : PacketInfoBase
    {
        public CommandCompleteForPinConnectivityTestInfo(CommandCompleteForPinConnectivityTest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Pin Connectivity Test";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Diagnostic";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
	        CommandCompleteForPinConnectivityTest packet = (CommandCompleteForPinConnectivityTest)base.packet;

            fieldInfoList.Clear();
        	
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Number Of Tests Done", "The number of tests performed", 8, FormatValue(packet.UserFields.NumberOfTestsDone, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            // The number of result rows follows TestResultsList.Count, not NumberOfTestsDone. An
            // empty list yields only the four fixed rows.
            for (int i = 0; i < packet.UserFields.TestResultsList.Count; i++)
            {
                fieldInfoList.Add(new PacketFieldInfo("Test Module ID[" + i.ToString() + "]", CommandCompleteForPinConnectivityTest.TestResultsSubField.TestModuleIdInfo.TestModuleIdToDescription(), 8, FormatValue(packet.UserFields.TestResultsList[i].TestModuleId, 8, false), CommandCompleteForPinConnectivityTest.TestResultsSubField.TestModuleIdInfo.TestModuleIdToString(CommandCompleteForPinConnectivityTest.TestResultsSubField.TestModuleIdInfo.ValueToTestModuleId(packet.UserFields.TestResultsList[i].TestModuleId)), "", "", true, false, false, DataEntryMode.Normal));
                // Within each pair, the module ID is formatted at 8 bits and the test result at
                // 16.
                fieldInfoList.Add(new PacketFieldInfo("Test Result[" + i.ToString() + "]", "", 16, FormatValue(packet.UserFields.TestResultsList[i].TestResult, 16, false), "", "", "", true, true, false, DataEntryMode.Normal));
            }
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
	        CommandCompleteForPinConnectivityTest packet = (CommandCompleteForPinConnectivityTest)base.packet;

            int mutableField = -1;
            if (index == ++mutableField) {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            if (index == ++mutableField) {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if (index == ++mutableField) {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            if (index == ++mutableField) {
                // Only the stored count changes here; the result rows above and the loop below
                // still take their length from TestResultsList.
                packet.UserFields.NumberOfTestsDone = Convert.ToUInt32(value, 16);
            }
            // The counter continues from 3, so result i owns index 4 + 2i for its module ID and 5
            // + 2i for its result. For i = 1 those are 6 and 7.
            for (int i = 0; i < packet.UserFields.TestResultsList.Count; i++)
            {
                if (index == ++mutableField) {
                    packet.UserFields.TestResultsList[i].TestModuleId = Convert.ToUInt32(value, 16);
                }
                if (index == ++mutableField) {
                    packet.UserFields.TestResultsList[i].TestResult = Convert.ToUInt32(value, 16);
                }
            }
        }
    }
}
