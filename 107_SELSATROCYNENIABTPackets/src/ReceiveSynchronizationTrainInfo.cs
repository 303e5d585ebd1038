/*
 * Builds the editable field list for a Receive Synchronization Train command and writes edited hex
 * text back into its UserFields. Four entries, an address followed by three scan timings, are
 * added in a fixed order. UpdatePacketFromFieldInfo maps positions 0 to 3 to the same members. The
 * constructor fills the list immediately.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReceiveSynchronizationTrainInfo : SELSATRO.Framework.PacketInfoBase
    {
        public ReceiveSynchronizationTrainInfo(ReceiveSynchronizationTrain packet) : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        override public string               Name         { get { return "Receive Synchronization Train"; } }
        override public string               DisplayGroup { get { return "Link Control"; } }
    
        override public void UpdateFieldInfoFromPacket()
        {
            ReceiveSynchronizationTrain thisPacket = (ReceiveSynchronizationTrain)(this.packet);

            fieldInfoList.Clear();
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("BD Address", "BD_ADDR of the Connectionless Slave Broadcast transmitter.", 48, FormatValue((ulong)thisPacket.UserFields.BdAddress, 48, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.InputField));
            // The strings 0022 and FFFE sit in the argument slots that carry the 0000 to 0EFF
            // range of Connection_Handle in the SAM status change info; in decimal they are 34 and
            // 65534, both even as the description requires.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Synchronization_scan_TO", "Duration in slots to search for the synchronization train (only even values are valid).", 16, FormatValue((ulong)thisPacket.UserFields.SynchronizationScanTo, 16, false), "", "0022", "FFFE", true, true, false, SELSATRO.Framework.DataEntryMode.InputField));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Sync_Scan_Window", "Duration in slots to listen for a synchronization train packet on a single frequency (only even values are valid).", 16, FormatValue((ulong)thisPacket.UserFields.SyncScanWindow, 16, false), "", "0022", "FFFE", true, true, false, SELSATRO.Framework.DataEntryMode.InputField));
            // The interval's lower value is 0002, that is 2 slots, below the 0022 of the two
            // fields above.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Sync_Scan_Interval", "Duration in slots between the start of consecutive scan windows (only even values are valid).", 16, FormatValue((ulong)thisPacket.UserFields.SyncScanInterval, 16, false), "", "0002", "FFFE", true, true, false, SELSATRO.Framework.DataEntryMode.InputField));
        }
        
        override public void UpdatePacketFromFieldInfo(int index, string value)
        {
            int fieldIndex = -1;
            
            ReceiveSynchronizationTrain thisPacket = (ReceiveSynchronizationTrain)(this.packet);

            // Branches are numbered 0 to 3 by the pre-increment, in list order; an index beyond 3
            // leaves the packet untouched.
            if(index == ++fieldIndex)
            {
                thisPacket.UserFields.BdAddress = Convert.ToUInt64(value, 16);
                return;
            }
            if(index == ++fieldIndex)
            {
                // Any value that fits in 32 bits is stored; neither evenness nor the range shown
                // in the list is checked in this method, so "0023" is stored as 35.
                thisPacket.UserFields.SynchronizationScanTo = Convert.ToUInt32(value, 16);
                return;
            }
            if(index == ++fieldIndex)
            {
                thisPacket.UserFields.SyncScanWindow = Convert.ToUInt32(value, 16);
                return;
            }
            if(index == ++fieldIndex)
            {
                thisPacket.UserFields.SyncScanInterval = Convert.ToUInt32(value, 16);
                return;
            }

        }
    }
}
