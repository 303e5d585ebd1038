/*
 * Gives the LE supported-states read command a name and display group. Its field list is cleared
 * and left empty, and edits do nothing.
 */
using SELSATRO.Framework;
using SELSATRO.CYNENIA;
using SELSATRO.CYNENIA.BT;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeReadSupportedStatesInfo : PacketInfoBase
    {
        public LeReadSupportedStatesInfo(LeReadSupportedStates packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get 
            {
                return "Le Read Supported States";
            }

        }

        public override string DisplayGroup
        {
            get 
            {
                return "LE Controller";
            }
        } 

        public override void UpdateFieldInfoFromPacket()
        {
            LeReadSupportedStates packet = (LeReadSupportedStates)base.packet;

            // The command defines no parameters, so the cleared list stays empty.
            fieldInfoList.Clear();

        }

        /// <summary>
        /// With no fields listed, there is no index that could be edited.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
