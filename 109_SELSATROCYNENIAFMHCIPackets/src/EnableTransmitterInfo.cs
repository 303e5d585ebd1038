/*
 * Describes the Enable Transmitter command for the packet views. It has no fields, so a refresh
 * leaves an empty entry list and edits change nothing.
 */
using System;
using SELSATRO.Framework;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class EnableTransmitterInfo : SELSATRO.Framework.PacketInfoBase
    {
        public EnableTransmitterInfo(EnableTransmitter packet) :
            base((SELSATRO.Framework.PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get { return "Enable Transmitter"; }
        }


        public override String DisplayGroup
        {
            get { return "Transmitter Control"; }
        }


        public override void UpdateFieldInfoFromPacket()
        {
            EnableTransmitter packet = (EnableTransmitter)this.packet;

            // Clearing still runs, so the list stays empty even if the base class added entries
            // before.
            fieldInfoList.Clear();

        }


        /// <summary>
        /// With no entries, every index is ignored and the packet is never changed.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
        }
    }
}
