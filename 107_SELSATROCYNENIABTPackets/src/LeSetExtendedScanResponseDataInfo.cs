/*
 * Shows an LE set extended scan response data command as five editable entries, and writes edited
 * hex text back into the packet. UpdateFieldInfoFromPacket rebuilds the inherited list as
 * Advertising_Handle, Operation, Fragment_Preference, Scan_Response_Data_Length and
 * Scan_Response_Data. The data entry's width is eight bits per element of ScanResponseDataList, so
 * four elements make a 32-bit entry. UpdatePacketFromFieldInfo follows the same order to pick the
 * target field. It parses scalars as hex and splits the data text into two-digit pairs, one per
 * element. The length entry, bounded 00 to FB (251), is set on its own and does not change when
 * the data is written.
 */
using SELSATRO.Framework;
using System;
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Declares no fields; the packet and the entry list come from PacketInfoBase, and each method
    /// casts the inherited packet to this command type.
    /// </summary>
    public class LeSetExtendedScanResponseDataInfo : PacketInfoBase
    {
        /// <summary>
        /// The constructor's parameter type means the casts in both update methods match the packet
        /// supplied here.
        /// </summary>
        public LeSetExtendedScanResponseDataInfo(LeSetExtendedScanResponseData packet) : base(packet)
        {
            // Builds the entries at once, so they are ready before any caller reads them; later
            // packet changes need another call.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// General name of the command
        /// </summary>
        public override string Name
        {
            // Constant name, independent of the packet.
            get { return "Le Set Extended Scan Response Data"; }
        }

        /// <summary>
        /// Override group in QTester 
        /// </summary>
        public override string DisplayGroup
        {
            // Constant group label, the same one the related LE advertising classes return.
            get { return "LE Controller"; }
        }

        /// <summary>
        /// Updates the list of Packet Field Info from the underlying packet
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // Create a typed packet
            LeSetExtendedScanResponseData packet = (LeSetExtendedScanResponseData)this.packet;

            // Recreate the field info list each time this is called by clearing the list
            fieldInfoList.Clear();

            //
            // All packet control fields must be added to the list
            //

            // *************************** UserFields **************************

            // Advertising Handle
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Handle",
                                                  "Used to identify an advertising set.",
                                                  8,
                                                  FormatValue(packet.UserFields.AdvertisingHandle, 8),
                                                  "",
                                                  "00",
                                                  "EF",
                                                  true,
                                                  false,
                                                  false));

            // Operation
            fieldInfoList.Add(new PacketFieldInfo("Operation",
                                                  LeSetExtendedScanResponseData.UserFieldsWrapper.OperationInfo.OperationToDescription(),
                                                  8,
                                                  FormatValue(packet.UserFields.Operation, 8),
                                                  LeSetExtendedScanResponseData.UserFieldsWrapper.OperationInfo.OperationToString(LeSetExtendedScanResponseData.UserFieldsWrapper.OperationInfo.ValueToOperation(packet.UserFields.Operation)),
                                                  "",
                                                  "",
                                                  true,
                                                  false,
                                                  false));

            // Fragment Preference
            fieldInfoList.Add(new PacketFieldInfo("Fragment_Preference",
                                                  FragmentPreferenceInfo.FragmentPreferenceToDescription(),
                                                  8,
                                                  FormatValue(packet.UserFields.FragmentPreference, 8),
                                                  FragmentPreferenceInfo.FragmentPreferenceToString(FragmentPreferenceInfo.ValueToFragmentPreference(packet.UserFields.FragmentPreference)),
                                                  "",
                                                  "",
                                                  true,
                                                  false,
                                                  false));

            // Scan Response Data Length
            fieldInfoList.Add(new PacketFieldInfo("Scan_Response_Data_Length",
                                                  "The number of octets in the Scan_Response Data parameter",
                                                  8,
                                                  FormatValue(packet.UserFields.ScanResponseDataLength, 8),
                                                  "",
                                                  "00",
                                                  "FB",
                                                  true,
                                                  false,
                                                  false));

            // Scan Response Data
            fieldInfoList.Add(new PacketFieldInfo("Scan_Response_Data",
                                                  "Scan response data formatted as defined in [Vol 3] Part C, Section 11.",
                                                  (int)(packet.UserFields.ScanResponseDataList.Count * 8),
                                                  FormatValue(packet.UserFields.ScanResponseDataList, (int)(packet.UserFields.ScanResponseDataList.Count * 8)),
                                                  "",
                                                  "",
                                                  "",
                                                  true,
                                                  false,
                                                  false,
                                                  DataEntryMode.List));

        }

        /// <summary>
        /// Update the packet from the Packet Field list
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Create a typed packet
            LeSetExtendedScanResponseData packet = (LeSetExtendedScanResponseData)this.packet;

            //
            // Each control field should be updated from the string value in the field list
            //
            int fieldInfoListIndex = -1;

            // The pre-incremented counter gives 0 to 4 in the order the entries are added; index 3
            // fails three tests and sets ScanResponseDataLength, so "FB" stores 251. Non-hex text
            // throws FormatException, and an index past 4 changes nothing.
            if (index == ++fieldInfoListIndex)
                packet.UserFields.AdvertisingHandle = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.Operation = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.FragmentPreference = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.ScanResponseDataLength = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
            {
                // The helper gets the text and the current element count of ScanResponseDataList,
                // and its result replaces value. The loop below then reads that text two digits at
                // a time.
                value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.ScanResponseDataList.Count);

                // Index of the element that receives the next pair, starting at 0.
                int i = 0;
                // Stops once every pair has been consumed; empty text writes no elements.
                while (value.Length > 0)
                {
                    // Takes the leftmost two digits, so in "FF02" the pair "FF" comes first.
                    string tempString = value.Substring(0, 2);
                    // Removing the pair just read brings the next pair to the front.
                    value = value.Remove(0, 2);

                    // Hex parse of one pair, so for "FF02" element 0 gets 255 and element 1 gets
                    // 2. The existing element at position i is overwritten.
                    packet.UserFields.ScanResponseDataList[i] = UInt32.Parse(tempString, System.Globalization.NumberStyles.HexNumber);
                    // Moves on to the next element for the following pair.
                    i++;
                }
            }
        }
    }
}
