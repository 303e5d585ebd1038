using System;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/*! \class ReadLmpHandleInfo
	 *  \brief Handles all packet info operations for a Read Lmp Handle.
	 * 
	 */
	public class ReadLmpHandleInfo : PacketInfoBase
	{
		/// <summary>
		/// Builds the single handle field at once.
		/// </summary>
		public ReadLmpHandleInfo(ReadLmpHandle packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		
		//! Name of this macro type.
		public override string Name { get { return "Read Lmp Handle"; } }
		//! Protocol group used for display sorting purposes.
		public override string DisplayGroup { get { return "Link Control"; } }
		
		/*! \fn UpdateFieldInfoFromPacket()	
		 *  \brief Populate the field info from the packets data.
		 *  \return void.
		 */
		public override void UpdateFieldInfoFromPacket()
		{
			// Cast packet equal to it's type.
			ReadLmpHandle myPacket = (ReadLmpHandle)packet;
			
			// Clean out the fields.
			fieldInfoList.Clear();
			
			// Now parse each field in the packet and conform it to it's field information.
			
			fieldInfoList.Add( new PacketFieldInfo( "Connection_Handle", "Connection_Handle to be used to identify which connection to be used for reading the LMP Handle. This must be a synchronous handle.", 16, FormatValue(myPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, DataEntryMode.Default ) );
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
			ReadLmpHandle myPacket = (ReadLmpHandle)packet;
			
			// Starts at -1 so index 0 maps to Connection_Handle.
			int localIndex = -1;
			
			// Only index 0 is handled; other indices change nothing.
			if (index == ++localIndex)
			{
				// The handle is parsed as hex; the help text asks for a synchronous handle, but no
				// check is made here.
				myPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
				
				return;
			}
		}
	}
}
