/*
 * Turns the LE Connection Update Complete event packet into six editable display fields and writes
 * edited values back. UpdateFieldInfoFromPacket rebuilds fieldInfoList from UserFields in a fixed
 * order, and UpdatePacketFromFieldInfo walks that same order with a counter to choose the field to
 * set. The subevent code at position 0 is shown, but an edit to it throws, so only positions 1 to
 * 5 can change the packet.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	///<Summary>
	/// Packet information for LeConnectionUpdateCompleteInfo
	///</Summary>
	public class LeConnectionUpdateCompleteInfo : PacketInfoBase
	{
		public LeConnectionUpdateCompleteInfo(LeConnectionUpdateComplete packet) :
			base((PacketBase) packet)
		{
			// Builds the field list right away from the packet stored by the base constructor.
			UpdateFieldInfoFromPacket();
		}

	#region IPacketInfo Members
		/// <summary>
		/// Gets the name of the packet
		/// </summary>
		public override string Name
		{
			get
			{
				return "Le Connection Update Complete";
			}
		}

		/// <summary>
		/// Gets the subsystem or group that the packet is included in for display purposes.
		/// </summary>
		public override string DisplayGroup
		{
			get { return "LE Controller"; }
		}

		/// <summary>
		/// Updates the packet information that is shown in the packet packetContents (fieldInfoList) from the 
		/// values defined in the underlying packet object
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
		{
			// The cast throws InvalidCastException if the stored packet is of another type.
			LeConnectionUpdateComplete myPacket = (LeConnectionUpdateComplete) packet;

            // Clearing first keeps repeated refreshes from appending a second copy of every field.
            fieldInfoList.Clear();
				 
				 // Position 0; shown with empty bounds and refused on edit.
				 fieldInfoList.Add(new PacketFieldInfo("Subevent_Code", 
					 "Subevent code for LE Connection Update Complete event",
                    8,
                    FormatValue(myPacket.UserFields.SubeventCode, 8, false),
                    string.Empty,
					 string.Empty, 
					 string.Empty, 
					 false, 
					 false, 
					 false, 
					 DataEntryMode.Text)
				 );
				 // Position 1; the displayed name comes from mapping the raw status value to an
				 // error code.
				 fieldInfoList.Add(new PacketFieldInfo("Status", 
					ErrorCodeInfo.ErrorCodeToDescription(), 
					8,
					FormatValue(myPacket.UserFields.Status, 8, false),
					ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(myPacket.UserFields.Status)),
					string.Empty, 
					string.Empty, 
					true, 
					false, 
					false, 
					DataEntryMode.Text)
				 );
				 // Position 2; bounds "0000" to "0EFF", so the largest handle offered is 3839.
				 fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", 
					 "Public Device Address or Random Device Address of the peer device",
                    16,
                    FormatValue(myPacket.UserFields.ConnectionHandle, 16, false),
                    string.Empty,
					 "0000", 
					 "0EFF", 
					 true, 
					 true, 
					 false, 
					 DataEntryMode.Text)
				 );
				 // Position 3; by the description's formula N * 1.25 ms, 0x0028 (40) is 50 ms, and
				 // the upper bound 0x0C80 (3200) is 4000 ms.
				 fieldInfoList.Add(new PacketFieldInfo("Conn_Interval", 
					 "Connection interval used on this connection. Range: 0x0006 to 0x0C80, Time = N * 1.25 msec, Time Range: 7.5 msec to 4000 msec",
                    16,
                    FormatValue(myPacket.UserFields.ConnInterval, 16, false),
                    string.Empty,
					 "0006", 
					 "0C80", 
					 true, 
					 true, 
					 false, 
					 DataEntryMode.Text)
				 );
				 // Position 4; the upper bound 0x01F3 is 499 connection events.
				 fieldInfoList.Add(new PacketFieldInfo("Conn_Latency", 
					 "Slave latency for the connection in number of connection events. Range: 0x0000 to 0x01F3",
                    16,
                    FormatValue(myPacket.UserFields.ConnLatency, 16, false),
                    string.Empty,
					 "0000", 
					 "01F3", 
					 true, 
					 true, 
					 false, 
					 DataEntryMode.Text)
				 );
				 // Position 5; at N * 10 ms, 0x000A (10) is 100 ms and 0x0C80 (3200) is 32 s.
				 fieldInfoList.Add(new PacketFieldInfo("Supervision_Timeout", 
					 "Supervision timeout for this connection. Range: 0x000A to 0x0C80, Time = N * 10 msec, Time Range: 100 msec to 32 seconds",
                    16,
                    FormatValue(myPacket.UserFields.SupervisionTimeout, 16, false),
                    string.Empty,
					 "000A", 
					 "0C80", 
					 true, 
					 true, 
					 false, 
					 DataEntryMode.Text)
				 );
		}

		/// <summary>
		/// Updates the packet information from the display to the underlying packet information.
		/// </summary>
		/// <param name="index">Index of the changed packet information</param>
		/// <param name="value">Updated value</param>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			LeConnectionUpdateComplete myPacket = (LeConnectionUpdateComplete) packet;

			// Pre-incremented before each comparison, so the branches test 0 through 5 in the Add
			// order; an index outside that range sets nothing.
			int fieldIndex = -1;

			// Each settable field is parsed as hexadecimal with ToUInt32, so "0028" stores 40;
			// non-hex text throws FormatException, and more than 32 bits throws OverflowException.
			if (index == ++fieldIndex)
				throw new System.Exception("Tried to set non-settable field SubeventCode");
			else if (index == ++fieldIndex)
				myPacket.UserFields.Status = System.Convert.ToUInt32(value, 16);
			else if (index == ++fieldIndex)
				myPacket.UserFields.ConnectionHandle = System.Convert.ToUInt32(value, 16);
			else if (index == ++fieldIndex)
				myPacket.UserFields.ConnInterval = System.Convert.ToUInt32(value, 16);
			else if (index == ++fieldIndex)
				myPacket.UserFields.ConnLatency = System.Convert.ToUInt32(value, 16);
			else if (index == ++fieldIndex)
				myPacket.UserFields.SupervisionTimeout = System.Convert.ToUInt32(value, 16);
		}
		#endregion
	}
}
