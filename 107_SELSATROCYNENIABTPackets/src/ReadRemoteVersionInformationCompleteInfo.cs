using System;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/*! \class ReadRemoteVersionInformationCompleteInfo
	 *  \brief Handles all packet info operations for a Read Remote Version Information Complete.
	 * 
	 */
	public class ReadRemoteVersionInformationCompleteInfo : PacketInfoBase
	{
		/// <summary>
		/// Builds the five fields at once so a new info object can be shown straight away.
		/// </summary>
		public ReadRemoteVersionInformationCompleteInfo(ReadRemoteVersionInformationComplete packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		
		//! Name of this macro type.
		public override string Name { get { return "Read Remote Version Information Complete"; } }
		//! Protocol group used for display sorting purposes.
		public override string DisplayGroup { get { return "Link Control"; } }
		
		/*! \fn UpdateFieldInfoFromPacket()	
		 *  \brief Populate the field info from the packets data.
		 *  \return void.
		 */
		public override void UpdateFieldInfoFromPacket()
		{
			// Cast packet equal to it's type.
			ReadRemoteVersionInformationComplete myPacket = (ReadRemoteVersionInformationComplete)packet;
			
			// Clean out the fields.
			fieldInfoList.Clear();
			
			// Now parse each field in the packet and conform it to it's field information.
			
			fieldInfoList.Add( new PacketFieldInfo( "Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(myPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(myPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default ) );
			
			// Limits 0000 to 0EFF hold the handle within 0 to 3839.
			fieldInfoList.Add( new PacketFieldInfo( "Connection_Handle", "Connection Handle which is used for the Read_Remote_Version_Information command.", 16, FormatValue(myPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, DataEntryMode.Default ) );
			
			// Version is 8 bits, while Manufacturer_Name and Subversion below are 16, so the
			// widths differ from one field to the next.
			fieldInfoList.Add( new PacketFieldInfo( "Version", "Version of the Current LMP in the remote Controller. See LMP VersNr and Link LayerVersNr in the Bluetooth Assigned Numbers.", 8, FormatValue(myPacket.UserFields.Version, 8, false), "", "", "", true, false, false, DataEntryMode.Default ) );
			
			// Has no limits or decoded meaning, so the raw 16-bit id is shown.
			fieldInfoList.Add( new PacketFieldInfo( "Manufacturer_Name", "Manufacturer Name of the remote Controller. See CompId in the Bluetooth Assigned Numbers.", 16, FormatValue(myPacket.UserFields.ManufacturerName, 16, false), "", "", "", true, true, false, DataEntryMode.Default ) );
			
			fieldInfoList.Add( new PacketFieldInfo( "Subversion", "Subversion of the LMP in the remote Controller.", 16, FormatValue(myPacket.UserFields.Subversion, 16, false), "", "", "", true, true, false, DataEntryMode.Default ) );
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
			ReadRemoteVersionInformationComplete myPacket = (ReadRemoteVersionInformationComplete)packet;
			
			// The indices match the list order: Status, Connection_Handle, Version,
			// Manufacturer_Name, Subversion.
			int localIndex = -1;
			
			// Each branch parses hex; a bad string throws and leaves the other fields as they
			// were.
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
				myPacket.UserFields.Version = Convert.ToUInt32(value, 16);
				
				return;
			}
			if (index == ++localIndex)
			{
				myPacket.UserFields.ManufacturerName = Convert.ToUInt32(value, 16);
				
				return;
			}
			// An index above 4 matches no branch and makes no change.
			if (index == ++localIndex)
			{
				myPacket.UserFields.Subversion = Convert.ToUInt32(value, 16);
				
				return;
			}
		}
	}
}
