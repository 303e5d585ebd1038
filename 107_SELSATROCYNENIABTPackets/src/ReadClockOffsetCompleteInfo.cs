using System;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/*! \class ReadClockOffsetCompleteInfo
	 *  \brief Handles all packet info operations for a Read Clock Offset Complete.
	 * 
	 */
	public class ReadClockOffsetCompleteInfo : PacketInfoBase
	{
		/// <summary>
		/// Builds the three fields at once so the display is filled from the start.
		/// </summary>
		public ReadClockOffsetCompleteInfo(ReadClockOffsetComplete packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		
		//! Name of this macro type.
		public override string Name { get { return "Read Clock Offset Complete"; } }
		//! Protocol group used for display sorting purposes.
		public override string DisplayGroup { get { return "Link Control"; } }
		
		/*! \fn UpdateFieldInfoFromPacket()	
		 *  \brief Populate the field info from the packets data.
		 *  \return void.
		 */
		public override void UpdateFieldInfoFromPacket()
		{
			// Cast packet equal to it's type.
			ReadClockOffsetComplete myPacket = (ReadClockOffsetComplete)packet;
			
			// Clean out the fields.
			fieldInfoList.Clear();
			
			// Now parse each field in the packet and conform it to it's field information.
			
			fieldInfoList.Add( new PacketFieldInfo( "Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(myPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(myPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default ) );
			
			// The handle is limited to 0000 to 0EFF, which is 0 to 3839.
			fieldInfoList.Add( new PacketFieldInfo( "Connection_Handle", "Specifies which Connection_Handle's Clock Offset parameter is returned.", 16, FormatValue(myPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, DataEntryMode.Default ) );
			
			// Only bits 14-0 carry the offset, so for example 0x8001 and 0x0001 hold the same
			// offset with the reserved bit differing; the full 16 bits are stored.
			fieldInfoList.Add( new PacketFieldInfo( "Clock_Offset", "Bit 14-0 = Bit 16-2 of CLKNslave-CLK, Bit 15 = Reserved", 16, FormatValue(myPacket.UserFields.ClockOffset, 16, false), "", "", "", true, true, false, DataEntryMode.Default ) );
		}
		
		
		/*! \fn UpdatePacketFromFieldInfo(int index, string value)	
		 *  \brief Update the data in a packet from field info value and index.
		 *  \param index - The field entry to update.
		 *  \param value - The string value to set.
		 *  \return void.
		 */
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			// Cast packet equal to it's type.
			ReadClockOffsetComplete myPacket = (ReadClockOffsetComplete)packet;
			
			// The indices map 0 Status, 1 Connection_Handle, 2 Clock_Offset, in list order.
			int localIndex = -1;
			
			if (index == ++localIndex)
			{
				myPacket.UserFields.Status = Convert.ToUInt32(value, 16);
				
				return;
			}
			if (index == ++localIndex)
			{
				myPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
				
				return;
			}
			if (index == ++localIndex)
			{
				// The whole parsed value is stored, including bit 15.
				myPacket.UserFields.ClockOffset = Convert.ToUInt32(value, 16);
				
				return;
			}
		}
	}
}
