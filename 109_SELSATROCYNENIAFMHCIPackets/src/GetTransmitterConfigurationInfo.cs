/*
 * Describes the Get Transmitter Configuration request for the packet views. The request carries no
 * fields, so a refresh leaves an empty entry list and edits change nothing.
 */
using System;
using SELSATRO.Framework;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class GetTransmitterConfigurationInfo : SELSATRO.Framework.PacketInfoBase
    {
        public GetTransmitterConfigurationInfo(GetTransmitterConfiguration packet) :
            base((SELSATRO.Framework.PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get { return "Get Transmitter Configuration"; }
        }


        public override String DisplayGroup
        {
            get { return "Transmitter Control"; }
        }


        public override void UpdateFieldInfoFromPacket()
        {
            GetTransmitterConfiguration packet = (GetTransmitterConfiguration)this.packet;

            // Clearing still runs, so the list stays empty even if the base class added entries
            // before.
            fieldInfoList.Clear();

        }


        /// <summary>
        /// With no entries, any index is ignored and the packet stays as it is.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
        }
    }
}
