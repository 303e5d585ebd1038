/*
 * Gives the Read Default Link Policy Settings command a display name and group but no editable
 * fields: its field list is always left empty, so no position exists for an edit to target.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadDefaultLinkPolicySettingsInfo : SELSATRO.Framework.PacketInfoBase
    {
        public ReadDefaultLinkPolicySettingsInfo(ReadDefaultLinkPolicySettings packet) : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        override public string               Name         { get { return "Read Default Link Policy Settings"; } }
        override public string               DisplayGroup { get { return "Link Policy"; } }
    
        override public void UpdateFieldInfoFromPacket()
        {
            ReadDefaultLinkPolicySettings thisPacket = (ReadDefaultLinkPolicySettings)(this.packet);

            fieldInfoList.Clear();
        }
        
        /// <summary>
        /// With no fields there is nothing to map, so every index is ignored.
        /// </summary>
        override public void UpdatePacketFromFieldInfo(int index, string value)
        {

        }
    }
}
