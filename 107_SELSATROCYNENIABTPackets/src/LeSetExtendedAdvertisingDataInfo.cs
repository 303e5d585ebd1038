/*
 * Shows an LE set extended advertising data command as five editable entries, and writes edited
 * hex text back into the packet. UpdateFieldInfoFromPacket rebuilds the inherited list as
 * Advertising_Handle, Operation, Fragment_Preference, Advertising_Data_Length and
 * Advertising_Data. The last entry is sized from the current AdvertisingDataList, so three
 * elements give a 24-bit entry. UpdatePacketFromFieldInfo counts through the same order to choose
 * a field. Scalar fields take one hex parse, while the data entry is split into two-digit pairs
 * stored element by element. The length entry, bounded 00 to FC (252), is a separate value;
 * writing the data entry leaves it unchanged.
 */
using SELSATRO.Framework;
using System;
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Declares no fields of its own; the packet and the entry list come from PacketInfoBase.
    /// </summary>
    public class LeSetExtendedAdvertisingDataInfo : PacketInfoBase
    {
        /// <summary>
        /// The parameter type makes the later casts match the packet supplied here.
        /// </summary>
        public LeSetExtendedAdvertisingDataInfo(LeSetExtendedAdvertisingData packet) : base(packet)
        {
            // Builds the entries immediately, so the object can be read as soon as it exists. Call
            // it again after the packet changes to refresh the list.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// General name of the command
        /// </summary>
        public override string Name
        {
            // Constant name; it never reads the packet.
            get { return "Le Set Extended Advertising Data"; }
        }

        /// <summary>
        /// Override group in QTester 
        /// </summary>
        public override string DisplayGroup
        {
            // Constant group label, shared with the related LE advertising classes.
            get { return "LE Controller"; }
        }

        /// <summary>
        /// Updates the list of Packet Field Info from the underlying packet
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // Create a typed packet
            LeSetExtendedAdvertisingData packet = (LeSetExtendedAdvertisingData)this.packet;

            // Recreate the field info list each time this is called by clearing the list
            fieldInfoList.Clear();

            //
            // All packet control fields must be added to the list
            //

            // *************************** UserFields **************************

            // Advertising Handle
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Handle",
                                                  "Used to identify an advertising set",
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
                                                  LeSetExtendedAdvertisingData.UserFieldsWrapper.OperationInfo.OperationToDescription(),
                                                  8,
                                                  FormatValue(packet.UserFields.Operation, 8),
                                                  LeSetExtendedAdvertisingData.UserFieldsWrapper.OperationInfo.OperationToString(LeSetExtendedAdvertisingData.UserFieldsWrapper.OperationInfo.ValueToOperation(packet.UserFields.Operation)),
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

            // Advertising Data Length
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Data_Length",
                                                  "The number of octets in the Advertising Data parameter",
                                                  8,
                                                  FormatValue(packet.UserFields.AdvertisingDataLength, 8),
                                                  "",
                                                  "00",
                                                  "FC",
                                                  true,
                                                  false,
                                                  false));

            // Advertising Data
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Data",
                                                  "Advertising data formatted as defined in [Vol 3] Part C, Section 11.",
                                                  (int)(packet.UserFields.AdvertisingDataList.Count * 8),
                                                  FormatValue(packet.UserFields.AdvertisingDataList, (int)(packet.UserFields.AdvertisingDataList.Count * 8)),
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
            LeSetExtendedAdvertisingData packet = (LeSetExtendedAdvertisingData)this.packet;

            //
            // Each control field should be updated from the string value in the field list
            //
            int fieldInfoListIndex = -1;

            // Pre-incrementing gives 0 to 4 in the same order the entries are added; for example,
            // index 2 fails two tests and sets FragmentPreference. Scalar text is parsed as hex,
            // so "1F" stores 31. An index past 4 changes nothing.
            if (index == ++fieldInfoListIndex)
                packet.UserFields.AdvertisingHandle = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.Operation = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.FragmentPreference = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.AdvertisingDataLength = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
            {
                // The helper receives the text and the list's current element count, and its
                // result replaces value. The loop below reads that returned text in two-digit
                // pairs.
                value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.AdvertisingDataList.Count);

                // Position in AdvertisingDataList for the next pair, starting at element 0.
                int i = 0;
                // Runs until the text is used up, so empty text writes no elements.
                while (value.Length > 0)
                {
                    // The leftmost two digits are the next byte; "0A1B" yields "0A" first.
                    string tempString = value.Substring(0, 2);
                    // Dropping the pair just read moves the next pair to the front of the text.
                    value = value.Remove(0, 2);

                    // Parses the pair as hex, so for "0A1B" element 0 gets 10 and element 1 gets
                    // 27. The existing element at position i is overwritten.
                    packet.UserFields.AdvertisingDataList[i] = UInt32.Parse(tempString, System.Globalization.NumberStyles.HexNumber);
                    // Moves to the next element for the next pair.
                    i++;
                }
            }
        }
    }
}
