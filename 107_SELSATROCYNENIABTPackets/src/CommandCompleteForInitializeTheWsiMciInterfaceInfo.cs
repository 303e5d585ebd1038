/*
 * Shows the reply's single Status byte as one field entry and lets it be edited back as hex. The
 * constructor builds the entry, and index 0 in UpdatePacketFromFieldInfo maps to it. Every other
 * index leaves the packet unchanged.
 */
using System;
using SELSATRO.Framework;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForInitializeTheWsiMciInterfaceInfo : PacketInfoBase
    {
        //------------
        public CommandCompleteForInitializeTheWsiMciInterfaceInfo(CommandCompleteForInitializeTheWsiMciInterface packet)
        : base((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        //------------
        public override string Name
        {
            get
            {
                return "Command Complete For Initialize The Wsi Mci Interface";
            }
        }

        //------------
        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        } 
        

        //------------
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForInitializeTheWsiMciInterface pkt = (CommandCompleteForInitializeTheWsiMciInterface)packet;
            
            // Cleared first, so a rebuild does not leave two Status entries.
            fieldInfoList.Clear();

            // The status number is turned into an error code and then into its text, which is
            // passed along with the raw 8-bit value formatted for display.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(pkt.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString((ErrorCodeInfo.ValueToErrorCode(pkt.UserFields.Status))), "", "", true, false, false, DataEntryMode.Byte));
        }

         //---------
         public override void UpdatePacketFromFieldInfo(int index, String value)
         {
            CommandCompleteForInitializeTheWsiMciInterface pkt = (CommandCompleteForInitializeTheWsiMciInterface)packet;

            // With one entry, only index 0 reaches the assignment; "1F" there would store 31.
            int i = -1;

            if (index == ++i)
            {
                // Status
                pkt.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
