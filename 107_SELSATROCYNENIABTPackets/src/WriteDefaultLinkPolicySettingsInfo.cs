/*
 * Shows the single Link Policy Settings value of a Write Default Link Policy Settings command,
 * with a name looked up through LinkPolicySettingsInfo, and writes edited hex text back into it.
 * The field sits at position 0 in the list, the only index UpdatePacketFromFieldInfo acts on.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class WriteDefaultLinkPolicySettingsInfo : SELSATRO.Framework.PacketInfoBase
    {
        public WriteDefaultLinkPolicySettingsInfo(WriteDefaultLinkPolicySettings packet) : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        override public string               Name         { get { return "Write Default Link Policy Settings"; } }
        override public string               DisplayGroup { get { return "Link Policy"; } }
    
        override public void UpdateFieldInfoFromPacket()
        {
            WriteDefaultLinkPolicySettings thisPacket = (WriteDefaultLinkPolicySettings)(this.packet);

            fieldInfoList.Clear();
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Link Policy Settings", LinkPolicySettingsInfo.LinkPolicySettingsToDescription(), 16, FormatValue((ulong)thisPacket.UserFields.LinkPolicySettings, 16, false), LinkPolicySettingsInfo.LinkPolicySettingsToString(LinkPolicySettingsInfo.ValueToLinkPolicySettings(thisPacket.UserFields.LinkPolicySettings)), "", "", true, true, false, SELSATRO.Framework.DataEntryMode.InputField));
        }
        
        override public void UpdatePacketFromFieldInfo(int index, string value)
        {
            int fieldIndex = -1;
            
            WriteDefaultLinkPolicySettings thisPacket = (WriteDefaultLinkPolicySettings)(this.packet);

            if(index == ++fieldIndex)
            {
                // Parsed as hex, so "0005" stores 5; the 16-bit width is not checked, and any
                // other index is ignored.
                thisPacket.UserFields.LinkPolicySettings = Convert.ToUInt32(value, 16);
                return;
            }

        }
    }
}
