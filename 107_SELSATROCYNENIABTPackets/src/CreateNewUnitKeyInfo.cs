/*
 * Describes the create-new-unit-key command, which has no editable parameters: the field list is
 * rebuilt empty, and writing back changes nothing.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CreateNewUnitKeyInfo : PacketInfoBase
    {

        public CreateNewUnitKeyInfo(CreateNewUnitKey packet)
            : base(packet)
        {
            // The constructor still runs the refresh, so the inherited list starts out empty.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Create New Unit Key";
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
            CreateNewUnitKey packet = (CreateNewUnitKey)this.packet;

            fieldInfoList.Clear();
        }

        /// <summary>
        /// No fields are listed, so every index and value is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
