/*
 * Describes the read-local-name command, which carries no editable parameters, so its field list
 * is always empty and edits are ignored.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadLocalNameInfo : PacketInfoBase
    {

        public ReadLocalNameInfo(ReadLocalName packet)
            : base(packet)
        {
            // The refresh still runs here, leaving the inherited list cleared.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Read Local Name";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Host Control and Baseband";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ReadLocalName packet = (ReadLocalName)this.packet;

            fieldInfoList.Clear();
        }

        /// <summary>
        /// There are no fields, so this setter does nothing for any index or value.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
