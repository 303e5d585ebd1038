using System;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /*! \class ReadRemoteVersionInformationInfo
	 *  \brief Handles all packet info operations for a Read Remote Version Information.
	 * 
	 */
    public class ReadRemoteVersionInformationInfo : PacketInfoBase
    {
        /// <summary>
        /// Fills the field list at once, so the view can show the single handle field without a
        /// separate refresh.
        /// </summary>
        public ReadRemoteVersionInformationInfo(ReadRemoteVersionInformation packet)
            : base(packet)
        {
            // The list holds one entry, Connection_Handle, limited to 0000 to 0EFF.
            UpdateFieldInfoFromPacket();
        }

        //! Name of this macro type.
        public override string Name { get { return "Read Remote Version Information"; } }
        //! Protocol group used for display sorting purposes.
        public override string DisplayGroup { get { return "Link Control"; } }

        /*! \fn UpdateFieldInfoFromPacket()	
		 *  \brief Populate the field info from the packets data.
		 *  \return void.
		 */
        public override void UpdateFieldInfoFromPacket()
        {
            // Cast packet equal to it's type.
            ReadRemoteVersionInformation myPacket = (ReadRemoteVersionInformation)packet;

            // Clean out the fields.
            fieldInfoList.Clear();

            // Now parse each field in the packet and conform it to it's field information.

            
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Specifies which Connection_Handle's version information to get.", 16, FormatValue(myPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, DataEntryMode.Default));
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
            ReadRemoteVersionInformation myPacket = (ReadRemoteVersionInformation)packet;

            // Starts at -1 so the pre-increment below matches index 0, the only field.
            int localIndex = -1;

            
            // Any index other than 0 falls through and leaves the packet unchanged.
            if (index == ++localIndex)
            {
                // Hex text such as "0EFF" gives 3839; non-hex text throws before anything is
                // stored.
                myPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);

                return;
            }
        }
        
    }
}
