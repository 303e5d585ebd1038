using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/*! \class ReadClockOffsetInfo
	 *  \brief Handles all packet info operations for a Read Clock Offset.
	 * 
	 */
	public class ReadClockOffsetInfo : PacketInfoBase
	{
		/// <summary>
		/// Builds the single handle field at once.
		/// </summary>
		public ReadClockOffsetInfo(ReadClockOffset packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		
		//! Name of this macro type.
		public override string Name { get { return "Read Clock Offset"; } }
		//! Protocol group used for display sorting purposes.
		public override string DisplayGroup { get { return "Link Control"; } }
		
		/*! \fn UpdateFieldInfoFromPacket()	
		 *  \brief Populate the field info from the packets data.
		 *  \return void.
		 */
		public override void UpdateFieldInfoFromPacket()
		{
			// Cast packet equal to it's type.
			ReadClockOffset myPacket = (ReadClockOffset)packet;
			
			// Clean out the fields.
			fieldInfoList.Clear();
			
			// Now parse each field in the packet and conform it to it's field information.
			
			fieldInfoList.Add( new PacketFieldInfo( "Connection_Handle", "Specifies which Connection_Handle's Clock Offset parameter is returned.", 16, FormatValue(myPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, DataEntryMode.Default ) );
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
			ReadClockOffset myPacket = (ReadClockOffset)packet;
			
			// Starts at -1 so the first pre-increment tests index 0, the Connection_Handle.
			int localIndex = -1;
			
			// Only index 0 exists; others are ignored without error.
			if (index == ++localIndex)
			{
				// Parsed as hex, so "10" stores 16, not ten.
				myPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
				
				return;
			}
		}
	}
}
