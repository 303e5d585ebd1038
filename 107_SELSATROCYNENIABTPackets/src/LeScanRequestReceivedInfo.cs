/*
 * Shows a received LE scan request event as four editable entries, and writes edited hex text back
 * into its user fields. UpdateFieldInfoFromPacket rebuilds the inherited list in the order
 * Subevent_Code, Advertising_Handle, Scanner_Address_Type, Scanner_Address.
 * UpdatePacketFromFieldInfo walks the same order to find which field an index names. The subevent
 * code is displayed but refused on write. The other three fields are assigned from parsed hex, and
 * the address takes a 64-bit parse because its entry is 48 bits wide.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Declares no fields. The packet and the entry list both come from PacketInfoBase, and each
    /// method reaches the typed packet through a cast.
    /// </summary>
    public class LeScanRequestReceivedInfo : PacketInfoBase
    {
        /// <summary>
        /// Taking the concrete LeScanRequestReceived type here means the casts in both update
        /// methods match the packet supplied at construction.
        /// </summary>
        public LeScanRequestReceivedInfo(LeScanRequestReceived packet) : base(packet)
        {
            // Builds the entries at once, so they exist before the first read. Packet changes made
            // later, including those from UpdatePacketFromFieldInfo, need another call before they
            // show in the list.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// General name of the command
        /// </summary>
        public override string Name
        {
            // Constant name that does not depend on the packet's values.
            get { return "Le Scan Request Received"; }
        }

        /// <summary>
        /// Override group in QTester 
        /// </summary>
        public override string DisplayGroup
        {
            // Constant group label, the same one the LE advertising command classes return.
            get { return "LE Controller"; }
        }

        /// <summary>
        /// Updates the list of Packet Field Info from the underlying packet
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // Create a typed packet
            LeScanRequestReceived packet = (LeScanRequestReceived)this.packet;

            // Recreate the field info list each time this is called by clearing the list
            fieldInfoList.Clear();

            //
            // All packet control fields must be added to the list
            //

            // *************************** UserFields **************************

            // SubeventCode
            fieldInfoList.Add(new PacketFieldInfo("Subevent_Code",
                                                  "Subevent code for LE Scan Request Received event",
                                                  8,
                                                  FormatValue(packet.UserFields.SubeventCode, 8),
                                                  "",
                                                  "",
                                                  "",
                                                  false,
                                                  false,
                                                  false));

            // AdvertisingHandle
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

            // ScannerAddressType
            fieldInfoList.Add(new PacketFieldInfo("Scanner_Address_Type",
                                                  PeerResolvableAddressTypeInfo.PeerResolvableAddressTypeToDescription(),
                                                  8,
                                                  FormatValue(packet.UserFields.ScannerAddressType, 8),
                                                  PeerResolvableAddressTypeInfo.PeerResolvableAddressTypeToString(PeerResolvableAddressTypeInfo.ValueToPeerResolvableAddressType(packet.UserFields.ScannerAddressType)),
                                                  "",
                                                  "",
                                                  true,
                                                  false,
                                                  false));

            // ScannerAddress
            fieldInfoList.Add(new PacketFieldInfo("Scanner_Address",
                                                  "Public Device Address, Random Device Address, Public Identity Address, or Random (static) Identity Address of the advertising device.",
                                                  48,
                                                  FormatValue(packet.UserFields.ScannerAddress, 48),
                                                  "",
                                                  "",
                                                  "",
                                                  true,
                                                  true,
                                                  false));

        }

        /// <summary>
        /// Update the packet from the Packet Field list
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Create a typed packet
            LeScanRequestReceived packet = (LeScanRequestReceived)this.packet;

            //
            // Each control field should be updated from the string value in the field list
            //
            int fieldInfoListIndex = -1;

            // The pre-incremented counter gives 0 to 3 in the order the entries are built. Index 3
            // reaches the last branch and parses the address with Convert.ToUInt64, so
            // "A1B2C3D4E5F6" becomes 0xA1B2C3D4E5F6. The handle entry carries bounds 00 and EF,
            // but this parse accepts any hex that fits in 32 bits. Index 0 throws because the
            // subevent code is read-only, and non-hex text throws FormatException. An index past 3
            // falls through and changes nothing.
            if (index == ++fieldInfoListIndex)
                throw new Exception("Tried to set non-settable field SubeventCode");
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.AdvertisingHandle = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.ScannerAddressType = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.ScannerAddress = Convert.ToUInt64(value, 16);
        }
    }
}
