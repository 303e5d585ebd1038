/*
 * Represents a version request with no fields: the entry list is cleared and left empty, and
 * UpdatePacketFromFieldInfo ignores every index and value.
 */
using System;
using SELSATRO.Framework;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadVersionInfoInfo : PacketInfoBase
    {
        //------------
        public ReadVersionInfoInfo(ReadVersionInfo packet)
        : base((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        //------------
        public override string Name
        {
            get
            {
                return "Read Version Info";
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
             // The cast is kept even though no field is read, and it still throws if packet is not
             // a ReadVersionInfo.
             ReadVersionInfo pkt = (ReadVersionInfo)packet;

             fieldInfoList.Clear();
         }

         //---------
         public override void UpdatePacketFromFieldInfo(int index, String value)
         {
         }
    }
}
