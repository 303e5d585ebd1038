/*
 * Exposes the command-complete packet for Write Secure Connections Test Mode as four editable
 * entries under the "Testing" group: the usual counter, opcode and status, followed by the
 * Connection_Handle. UpdateFieldInfoFromPacket copies values out of the packet into fieldInfoList,
 * and UpdatePacketFromFieldInfo copies a single edited value back in by its list position.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandCompleteForWriteSecureConnectionsTestModeInfo : SELSATRO.Framework.PacketInfoBase
	{
		public CommandCompleteForWriteSecureConnectionsTestModeInfo(CommandCompleteForWriteSecureConnectionsTestMode packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Command Complete For Write Secure Connections Test Mode"; }
		}

        public override string DisplayGroup
        {
            get { return "Testing"; }
        }

		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForWriteSecureConnectionsTestMode currentPacket = (CommandCompleteForWriteSecureConnectionsTestMode)packet;
			fieldInfoList.Clear();
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(currentPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(currentPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(currentPacket.UserFields.CommandOpcode)), "", "", false, true));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(currentPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(currentPacket.UserFields.Status)), "", "", true));
			// The handle entry carries the strings "0000" and "0EFF", the 0x0000-0x0EFF range
			// named in its description, and 0x0EFF is 3839 in decimal.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Connection_Handle", "Connection_Handle for which the test modes have been enabled/disabled. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(currentPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForWriteSecureConnectionsTestMode currentPacket = (CommandCompleteForWriteSecureConnectionsTestMode)packet;
			int count = -1;
			if (index == ++count)
			{
				currentPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++count)
			{
				throw new System.Exception("Tried to set non-settable field CommandOpcode"); 
			}
			if (index == ++count)
			{
				currentPacket.UserFields.Status = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++count)
			{
				// The handle is read as hex, so "0EFF" stores 3839. This method stores any value
				// that fits in 32 bits, including handles in the 0x0F00-0x0FFF band or above.
				currentPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
				return;
			}
		}
	}
}
