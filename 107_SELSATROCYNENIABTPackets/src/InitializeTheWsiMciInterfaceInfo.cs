/*
 * Wraps the interface-initialization command, whose only field is a sub-opcode that can be viewed
 * but not edited. The entry list holds that one item, and asking to set it at index 0 raises an
 * exception.
 */
using System;
using SELSATRO.Framework;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class InitializeTheWsiMciInterfaceInfo : PacketInfoBase
    {
        //------------
        public InitializeTheWsiMciInterfaceInfo(InitializeTheWsiMciInterface packet)
        : base((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        //------------
        public override string Name
        {
            get
            {
                return "Initialize The Wsi Mci Interface";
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
            InitializeTheWsiMciInterface pkt = (InitializeTheWsiMciInterface)packet;
            
            // Cleared before the single entry is added, so repeated calls keep exactly one entry.
            fieldInfoList.Clear();

            // The description string names the sub-command, and the false first flag marks the
            // entry as not editable, matching the throw below.
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode", "HCI_VS_VI_CMS_SUBCMD_MCI_INIT", 8, FormatValue(pkt.UserFields.Subopcode, 8), "", "", "", false, false, false, DataEntryMode.Byte));
         }

         //---------
         public override void UpdatePacketFromFieldInfo(int index, String value)
         {
            InitializeTheWsiMciInterface pkt = (InitializeTheWsiMciInterface)packet;

            // Any index other than 0 passes the single check and returns without touching the
            // packet.
            int i = -1;

            if (index == ++i)
            {
                // Subopcode - Settable = false
		        throw new Exception("Tried to set non-settable field Subopcode");
            }
        }
    }
}
