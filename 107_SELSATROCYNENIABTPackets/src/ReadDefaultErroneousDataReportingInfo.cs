/*
 * Gives the read-default-erroneous-data-reporting command an empty field list, so there is nothing
 * to show or edit.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using SELSATRO.Framework;
    
    public class ReadDefaultErroneousDataReportingInfo : PacketInfoBase
    {
        public ReadDefaultErroneousDataReportingInfo(ReadDefaultErroneousDataReporting packet): base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
      
        #region Properties
        public override string Name
        {
            
            get
            { 
                return "Read Default Erroneous Data Reporting";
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
            ReadDefaultErroneousDataReporting packet = (ReadDefaultErroneousDataReporting)this.packet;
            // The cast still runs, so a held packet of another type throws InvalidCastException
            // even though no field is read.
            this.fieldInfoList.Clear();
        }
        
        /// <summary>
        /// With no fields listed, every index is ignored and the packet stays unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
        #endregion
    }
}
