/*
 * Gives the read-logical-link-accept-timeout command an empty field list, so no values are shown
 * or editable.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using SELSATRO.Framework;
    
    public class ReadLogicalLinkAcceptTimeoutInfo : PacketInfoBase
    {
        public ReadLogicalLinkAcceptTimeoutInfo(ReadLogicalLinkAcceptTimeout packet): base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
      
        #region Properties
        public override string Name
        {
            
            get
            { 
                return "Read Logical Link Accept Timeout";
            }
        }

       public override string DisplayGroup
        {
            
            get
            { 
                return @"Host Control and Baseband";
            }
        }

        #endregion
        
        #region Methods
        
        public override void UpdateFieldInfoFromPacket()
        {
            ReadLogicalLinkAcceptTimeout packet = (ReadLogicalLinkAcceptTimeout)this.packet;
            // The list is only cleared. The cast above still throws if the packet is some other
            // type.
            this.fieldInfoList.Clear();
        }
        
        /// <summary>
        /// Since nothing is listed, any index is accepted silently and nothing is written.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
        #endregion
    }
}
