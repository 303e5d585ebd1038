/*
 * Shows the write-default-erroneous-data-reporting command as one decoded 8-bit field and writes a
 * hex edit back. The constructor fills the list. UpdatePacketFromFieldInfo accepts only position
 * 0.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using SELSATRO.Framework;
    
    public class WriteDefaultErroneousDataReportingInfo : PacketInfoBase
    {
        public WriteDefaultErroneousDataReportingInfo(WriteDefaultErroneousDataReporting packet): base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
      
        #region Properties
        public override string Name
        {
            
            get
            { 
                return "Write Default Erroneous Data Reporting";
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
            WriteDefaultErroneousDataReporting packet = (WriteDefaultErroneousDataReporting)this.packet;
            // Clearing keeps a refresh from listing the field twice.
            this.fieldInfoList.Clear();
            // The decoded name comes from the helper nested in this packet's UserFieldsWrapper.
            this.fieldInfoList.Add(new PacketFieldInfo(@"Erroneous_Data_Reporting", WriteDefaultErroneousDataReporting.UserFieldsWrapper.ErroneousDataReportingInfo.ErroneousDataReportingToDescription(),8, FormatValue(packet.UserFields.ErroneousDataReporting, 8),WriteDefaultErroneousDataReporting.UserFieldsWrapper.ErroneousDataReportingInfo.ErroneousDataReportingToString(WriteDefaultErroneousDataReporting.UserFieldsWrapper.ErroneousDataReportingInfo.ValueToErroneousDataReporting(packet.UserFields.ErroneousDataReporting)), @"", @"", true, false, false, DataEntryMode.Hex));
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteDefaultErroneousDataReporting packet = (WriteDefaultErroneousDataReporting)this.packet;
            // Index 0 is the only field. Any other index returns without touching the packet.
            int fieldIndex = -1;
            
           fieldIndex++;
            // "01" parses to 1. The 8-bit width is not enforced by the uint parse.
            if (index == fieldIndex) { packet.UserFields.ErroneousDataReporting = System.Convert.ToUInt32(value, 16); return; }
        }
        #endregion
    }
}
