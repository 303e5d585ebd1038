/*
 * Maps the three parameters of the Write Secure Connections Test Mode command, a connection handle
 * and two mode values, to display entries under "Testing" and back. DM1_ACL_U_Mode and
 * eSCO_Loopback_Mode are shown by name through lookup classes nested in
 * WriteSecureConnectionsTestMode.UserFieldsWrapper. Here the handle is entry 0, whereas in the
 * matching command-complete view it is entry 3.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class WriteSecureConnectionsTestModeInfo : SELSATRO.Framework.PacketInfoBase
	{
		public WriteSecureConnectionsTestModeInfo(WriteSecureConnectionsTestMode packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Write Secure Connections Test Mode"; }
		}

        public override string DisplayGroup
        {
            get { return "Testing"; }
        }

		public override void UpdateFieldInfoFromPacket()
		{
			WriteSecureConnectionsTestMode currentPacket = (WriteSecureConnectionsTestMode)packet;
			fieldInfoList.Clear();
			// The strings "0000" and "0EFF" give the handle range 0 to 3839 stated in the
			// description.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Connection_Handle", "Connection_Handle for which the test modes have been enabled/disabled. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(currentPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("DM1_ACL_U_Mode", WriteSecureConnectionsTestMode.UserFieldsWrapper.Dm1AclUModeInfo.Dm1AclUModeToDescription(), 8, FormatValue(currentPacket.UserFields.Dm1AclUMode, 8, false), WriteSecureConnectionsTestMode.UserFieldsWrapper.Dm1AclUModeInfo.Dm1AclUModeToString(WriteSecureConnectionsTestMode.UserFieldsWrapper.Dm1AclUModeInfo.ValueToDm1AclUMode(currentPacket.UserFields.Dm1AclUMode)), "", "", true));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("eSCO_Loopback_Mode", WriteSecureConnectionsTestMode.UserFieldsWrapper.EscoLoopbackModeInfo.EscoLoopbackModeToDescription(), 8, FormatValue(currentPacket.UserFields.EscoLoopbackMode, 8, false), WriteSecureConnectionsTestMode.UserFieldsWrapper.EscoLoopbackModeInfo.EscoLoopbackModeToString(WriteSecureConnectionsTestMode.UserFieldsWrapper.EscoLoopbackModeInfo.ValueToEscoLoopbackMode(currentPacket.UserFields.EscoLoopbackMode)), "", "", true));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			WriteSecureConnectionsTestMode currentPacket = (WriteSecureConnectionsTestMode)packet;
			int count = -1;
			if (index == ++count)
			{
				// The handle is parsed as hex into a 32-bit number, so "0EFF" stores 3839. The
				// value is stored without being compared with the 0EFF limit.
				currentPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++count)
			{
				currentPacket.UserFields.Dm1AclUMode = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++count)
			{
				// Index 2 is the last entry, and an index past it changes nothing.
				currentPacket.UserFields.EscoLoopbackMode = Convert.ToUInt32(value, 16);
				return;
			}
		}
	}
}
