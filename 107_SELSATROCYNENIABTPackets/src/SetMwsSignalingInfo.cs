/*
 * Builds editable field lists for an MWS signaling command and for its command complete reply, and
 * writes hex-string edits back into their UserFields. SetMwsSignalingInfo lists fifteen 16-bit
 * timing values, mostly assert or de-assert offset and jitter pairs per signal. The reply class
 * lists the reply count, opcode and status, followed by sixteen 16-bit timing values. In each
 * class, UpdateFieldInfoFromPacket fixes the order of entries, and UpdatePacketFromFieldInfo walks
 * the same order with a running counter, so the list position a caller edits picks the member to
 * set. Adding, removing or moving an entry in one method without the other shifts every later
 * index onto the wrong field.
 */
using System;
using System.Linq;
using SELSATRO.CYNENIA.BT.Packets;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// SetMwsSignaling 
    /// </summary>
    public class SetMwsSignalingInfo : PacketInfoBase
    {
        public SetMwsSignalingInfo(SetMwsSignaling packet) : base(packet)
        {

            // Populating here means all fifteen entries exist from construction on.
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Set Mws Signaling";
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
            SetMwsSignaling command = (SetMwsSignaling)packet;
            // Rebuilt from scratch on each call, so calling it after an edit refreshes every shown
            // value without leaving stale entries behind.
            fieldInfoList.Clear();
            
            // Entries 0 to 3 are the MWS_RX assert and de-assert timings, each given as offset
            // then jitter. Every value here is 16 bits wide, whether its description calls it
            // signed or unsigned.
            fieldInfoList.Add(new PacketFieldInfo("MWS_RX_Assert_Offset", "MWS_RX signal assert offset in microseconds (signed integer).",16,FormatValue(command.UserFields.MwsRxAssertOffset,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("MWS_RX_Assert_Jitter", "MWS_RX signal assert jitter in microseconds (unsigned integer).",16,FormatValue(command.UserFields.MwsRxAssertJitter,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("MWS_RX_Deassert_Offset", "MWS_RX signal de-assert offset in microseconds (signed integer).",16,FormatValue(command.UserFields.MwsRxDeassertOffset,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("MWS_RX_Deassert_Jitter", "MWS_RX signal de-assert jitter in microseconds (unsigned integer).",16,FormatValue(command.UserFields.MwsRxDeassertJitter,16),"","","",true,true));
            // Entries 4 to 7 repeat the same four-value layout for MWS_TX.
            fieldInfoList.Add(new PacketFieldInfo("MWS_TX_Assert_Offset", "MWS_TX signal assert offset in microseconds (signed integer).",16,FormatValue(command.UserFields.MwsTxAssertOffset,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("MWS_TX_Assert_Jitter", "MWS_TX signal assert jitter in microseconds (unsigned integer).",16,FormatValue(command.UserFields.MwsTxAssertJitter,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("MWS_TX_Deassert_Offset", "MWS_TX signal de-assert offset in microseconds (signed integer).",16,FormatValue(command.UserFields.MwsTxDeassertOffset,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("MWS_TX_Deassert_Jitter", "MWS_TX signal de-assert jitter in microseconds (unsigned integer).",16,FormatValue(command.UserFields.MwsTxDeassertJitter,16),"","","",true,true));
            // Entries 8 to 13 cover pattern, inactivity duration and scan frequency, each with
            // only an assert offset and jitter and no de-assert pair.
            fieldInfoList.Add(new PacketFieldInfo("MWS_Pattern_Assert_Offset", "MWS_PATTERN signal assert offset in microseconds (signed integer).",16,FormatValue(command.UserFields.MwsPatternAssertOffset,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("MWS_Pattern_Assert_Jitter", "MWS_PATTERN signal assert jitter in microseconds (unsigned integer).",16,FormatValue(command.UserFields.MwsPatternAssertJitter,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("MWS_Inactivity_Duration_Assert_Offset", "MWS_INACTIVITY_DURATION signal assert offset in microseconds (signed integer).",16,FormatValue(command.UserFields.MwsInactivityDurationAssertOffset,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("MWS_Inactivity_Duration_Assert_Jitter", "MWS_INACTIVITY_DURATION signal assert jitter in microseconds (unsigned integer).",16,FormatValue(command.UserFields.MwsInactivityDurationAssertJitter,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("MWS_Scan_Frequency_Assert_Offset", "MWS_SCAN_FREQUENCY signal assert offset in microseconds (signed integer).",16,FormatValue(command.UserFields.MwsScanFrequencyAssertOffset,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("MWS_Scan_Frequency_Assert_Jitter", "MWS_SCAN_FREQUENCY signal assert jitter in microseconds (unsigned integer).",16,FormatValue(command.UserFields.MwsScanFrequencyAssertJitter,16),"","","",true,true));
            // Entry 14, the last, stands alone with no jitter partner, so the list has an odd
            // count of fifteen.
            fieldInfoList.Add(new PacketFieldInfo("MWS_Priority_Assert_Offset_Request", "Minimum advance notification from the beginning of an MWS Uplink period in microseconds (unsigned integer) before which the BLUETOOTH_RX_PRI or 802_RX_PRI signal shall be asserted to be recognized by the MWS.",16,FormatValue(command.UserFields.MwsPriorityAssertOffsetRequest,16),"","","",true,true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetMwsSignaling command = (SetMwsSignaling)packet;
            // Pre-incrementing from -1 makes the first comparison against 0. Each failed test
            // moves i on by one, so the counter equals the list index of the field being tested.
            int i=-1;
            if(index == ++i)
            {
                // The text is parsed as base-16 into an unsigned value, so FFF6 stores 65526 even
                // for a field described as signed; any sign reading of the 16-bit value happens
                // outside this method. Non-hex text throws before the assignment, leaving the
                // field as it was.
                command.UserFields.MwsRxAssertOffset = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                command.UserFields.MwsRxAssertJitter = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                command.UserFields.MwsRxDeassertOffset = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                command.UserFields.MwsRxDeassertJitter = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                // Index 4 begins the MWS_TX block, mirroring indexes 0 to 3.
                command.UserFields.MwsTxAssertOffset = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                command.UserFields.MwsTxAssertJitter = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                command.UserFields.MwsTxDeassertOffset = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                command.UserFields.MwsTxDeassertJitter = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                // Indexes 8 and 9 set the pattern offset and jitter.
                command.UserFields.MwsPatternAssertOffset = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                command.UserFields.MwsPatternAssertJitter = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                // Indexes 10 and 11 set the inactivity duration offset and jitter.
                command.UserFields.MwsInactivityDurationAssertOffset = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                command.UserFields.MwsInactivityDurationAssertJitter = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                // Indexes 12 and 13 set the scan frequency offset and jitter.
                command.UserFields.MwsScanFrequencyAssertOffset = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                command.UserFields.MwsScanFrequencyAssertJitter = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                // Index 14 is the last settable position. An index of 15 or more, or any negative
                // one, fails every test, and the method returns without changing anything or
                // reporting it.
                command.UserFields.MwsPriorityAssertOffsetRequest = Convert.ToUInt32(value,16);
                return;
            }
        }
    }


    public class CommandCompleteForSetMwsSignalingInfo : PacketInfoBase
    {
        public CommandCompleteForSetMwsSignalingInfo(CommandCompleteForSetMwsSignaling packet) : base(packet)
        {

            // Fills all nineteen entries at once, so the reply can be displayed right after
            // construction.
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Command Complete For Set Mws Signaling";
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
            CommandCompleteForSetMwsSignaling command = (CommandCompleteForSetMwsSignaling)packet;
            // The list is cleared and rebuilt in full, so the status and opcode names shown are
            // refreshed from the current raw values on every call.
            fieldInfoList.Clear();
            
            // Entries 0 to 2 form the reply header: a count with an empty description, the opcode,
            // and the status. The opcode and status also carry a name decoded from the raw value
            // by CommandOpcodeInfo or ErrorCodeInfo.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "",8,FormatValue(command.UserFields.NumHciCommandPackets,8)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),16,FormatValue(command.UserFields.CommandOpcode,16),CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(command.UserFields.CommandOpcode)),"","",false,true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(),8,FormatValue(command.UserFields.Status,8),ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(command.UserFields.Status))));
            // Entries 3 to 6 are the BLUETOOTH_RX_PRI assert and de-assert timings, in offset,
            // jitter, offset, jitter order.
            fieldInfoList.Add(new PacketFieldInfo("Bluetooth_RX_Priority_Assert_Offset", "BLUETOOTH_RX_PRI signal assert offset in microseconds (signed integer).",16,FormatValue(command.UserFields.BluetoothRxPriorityAssertOffset,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("Bluetooth_RX_Priority_Assert_Jitter", "BLUETOOTH_RX_PRI signal assert jitter in microseconds (unsigned integer).",16,FormatValue(command.UserFields.BluetoothRxPriorityAssertJitter,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("Bluetooth_RX_Priority_Deassert_Offset", "BLUETOOTH_RX_PRI signal de-assert offset in microseconds (signed integer).",16,FormatValue(command.UserFields.BluetoothRxPriorityDeassertOffset,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("IEEE_802_RX_Bluetooth_RX_Priority_Deassert_Jitter", "BLUETOOTH_RX_PRI signal de-assert jitter in microseconds (unsigned integer).",16,FormatValue(command.UserFields.Ieee802RxBluetoothRxPriorityDeassertJitter,16),"","","",true,true));
            // Entries 7 to 10 follow the same order for 802_RX_PRI.
            fieldInfoList.Add(new PacketFieldInfo("Priority_Assert_Offset", "802_RX_PRI signal assert offset in microseconds (signed integer).",16,FormatValue(command.UserFields.PriorityAssertOffset,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("IEEE_802_RX_Priority_Assert_Jitter", "802_RX_PRI signal assert jitter in microseconds (unsigned integer).",16,FormatValue(command.UserFields.Ieee802RxPriorityAssertJitter,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("IEEE_802_RX_Priority_Deassert_Offset", "802_RX_PRI signal de-assert offset in microseconds (signed integer).",16,FormatValue(command.UserFields.Ieee802RxPriorityDeassertOffset,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("IEEE_802_RX_Priority_Deassert_Jitter", "802_RX_PRI signal de-assert jitter in microseconds (unsigned integer).",16,FormatValue(command.UserFields.Ieee802RxPriorityDeassertJitter,16),"","","",true,true));
            // Entries 11 to 14 are BLUETOOTH_TX_ON and entries 15 to 18 are 802_TX_ON, each again
            // assert offset and jitter followed by de-assert offset and jitter.
            fieldInfoList.Add(new PacketFieldInfo("Bluetooth_TX_On_Assert_Offset", "BLUETOOTH_TX_ON signal assert offset in microseconds (signed integer).",16,FormatValue(command.UserFields.BluetoothTxOnAssertOffset,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("Bluetooth_TX_On_Assert_Jitter", "BLUETOOTH_TX_ON signal assert jitter in microseconds (unsigned integer).",16,FormatValue(command.UserFields.BluetoothTxOnAssertJitter,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("Bluetooth_TX_On_Deassert_Offset", "BLUETOOTH_TX_ON signal de-assert offset in microseconds (signed integer).",16,FormatValue(command.UserFields.BluetoothTxOnDeassertOffset,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("Bluetooth_TX_On_Deassert_Jitter", "BLUETOOTH_TX_ON signal de-assert jitter in microseconds (unsigned integer).",16,FormatValue(command.UserFields.BluetoothTxOnDeassertJitter,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("IEEE_802_TX_On_Assert_Offset", "802_TX_ON signal assert offset in microseconds (signed integer).",16,FormatValue(command.UserFields.Ieee802TxOnAssertOffset,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("IEEE_802_TX_On_Assert_Jitter", "802_TX_ON signal assert jitter in microseconds (unsigned integer).",16,FormatValue(command.UserFields.Ieee802TxOnAssertJitter,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("IEEE_802_TX_On_Deassert_Offset", "802_TX_ON signal de-assert offset in microseconds (signed integer).",16,FormatValue(command.UserFields.Ieee802TxOnDeassertOffset,16),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("IEEE_802_TX_On_Deassert_Jitter", "802_TX_ON signal de-assert jitter in microseconds (unsigned integer).",16,FormatValue(command.UserFields.Ieee802TxOnDeassertJitter,16),"","","",true,true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSetMwsSignaling command = (CommandCompleteForSetMwsSignaling)packet;
            // Uses the same running counter as the command class: i tracks list positions 0 to 18
            // in the order entries were added above.
            int i=-1;
            if(index == ++i)
            {
                command.UserFields.NumHciCommandPackets = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                // Index 1 is the opcode, which this class will not change. Instead of returning,
                // the method throws a general Exception, so no later branch runs and the caller
                // must handle it.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if(index == ++i)
            {
                // Index 2, the status, is stored as the raw parsed number; its decoded name
                // changes only when UpdateFieldInfoFromPacket rebuilds the list.
                command.UserFields.Status = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                // Index 3 starts the timing block. From here on, index n sets the member added as
                // entry n above, so index 3 is the BLUETOOTH_RX_PRI assert offset.
                command.UserFields.BluetoothRxPriorityAssertOffset = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                command.UserFields.BluetoothRxPriorityAssertJitter = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                command.UserFields.BluetoothRxPriorityDeassertOffset = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                command.UserFields.Ieee802RxBluetoothRxPriorityDeassertJitter = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                // Index 7 begins the 802_RX_PRI group of four.
                command.UserFields.PriorityAssertOffset = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                command.UserFields.Ieee802RxPriorityAssertJitter = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                command.UserFields.Ieee802RxPriorityDeassertOffset = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                command.UserFields.Ieee802RxPriorityDeassertJitter = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                // Index 11 begins the BLUETOOTH_TX_ON group of four.
                command.UserFields.BluetoothTxOnAssertOffset = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                command.UserFields.BluetoothTxOnAssertJitter = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                command.UserFields.BluetoothTxOnDeassertOffset = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                command.UserFields.BluetoothTxOnDeassertJitter = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                // Index 15 begins the 802_TX_ON group of four.
                command.UserFields.Ieee802TxOnAssertOffset = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                command.UserFields.Ieee802TxOnAssertJitter = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                command.UserFields.Ieee802TxOnDeassertOffset = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                // Index 18 is the last one. Higher or negative indexes fall through with no change
                // and no error.
                command.UserFields.Ieee802TxOnDeassertJitter = Convert.ToUInt32(value,16);
                return;
            }
        }
    }





}
