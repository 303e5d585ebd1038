/*
 * Shows a Read Remote Extended Features Complete packet as five editable fields and writes edited
 * hex text back into it. UpdateFieldInfoFromPacket rebuilds the list in a fixed order: Status,
 * Connection Handle, Page Number, Maximum Page Number, Extended_LMP_Features.
 * UpdatePacketFromFieldInfo reaches the same fields by their position in that order. The page
 * number decides how the 64-bit feature mask is decoded into text. Editing one field changes only
 * the packet, so UpdateFieldInfoFromPacket must be called again before the displayed text reflects
 * the change.
 */
using System;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /*! \class ReadRemoteExtendedFeaturesCompleteInfo
	 *  \brief Handles all packet info operations for a Read Remote Extended Features Complete.
	 * 
	 */
    public class ReadRemoteExtendedFeaturesCompleteInfo : PacketInfoBase
    {
        public ReadRemoteExtendedFeaturesCompleteInfo(ReadRemoteExtendedFeaturesComplete packet)
            : base(packet)
        {
            // Fills the field list at construction, so callers can read it without first calling
            // UpdateFieldInfoFromPacket.
            UpdateFieldInfoFromPacket();
        }

        //! Name of this macro type.
        public override string Name { get { return "Read Remote Extended Features Complete"; } }
        //! Protocol group used for display sorting purposes.
        public override string DisplayGroup { get { return "Link Control"; } }

        /*! \fn UpdateFieldInfoFromPacket()	
		 *  \brief Populate the field info from the packets data.
		 *  \return void.
		 */
        public override void UpdateFieldInfoFromPacket()
        {
            // Cast packet equal to it's type.
            ReadRemoteExtendedFeaturesComplete myPacket = (ReadRemoteExtendedFeaturesComplete)packet;

            // Clean out the fields.
            fieldInfoList.Clear();

            // Now parse each field in the packet and conform it to it's field information.

            
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(myPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(myPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
            
            // The "0000" and "0EFF" strings are passed as hex bounds next to the value, in the
            // same positions the other connection-handle fields in this namespace use.
            fieldInfoList.Add(new PacketFieldInfo("Connection Handle", "The Connection_Handle identifying the device to which the remote features apply.", 16, FormatValue(myPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, DataEntryMode.Default));
            
            // Position 2 in the list; the same raw PageNumber value is tested again below to
            // choose the feature decoder.
            fieldInfoList.Add(new PacketFieldInfo("Page Number", ReadRemoteExtendedFeaturesComplete.UserFieldsWrapper.PageNumberInfo.PageNumberToDescription(), 8, FormatValue(myPacket.UserFields.PageNumber, 8, false), ReadRemoteExtendedFeaturesComplete.UserFieldsWrapper.PageNumberInfo.PageNumberToString(ReadRemoteExtendedFeaturesComplete.UserFieldsWrapper.PageNumberInfo.ValueToPageNumber(myPacket.UserFields.PageNumber)), "", "", true, false, false, DataEntryMode.Default));
            
            fieldInfoList.Add(new PacketFieldInfo("Maximum Page Number", "The highest features page number which contains non-zero bits for the remote device", 8, FormatValue(myPacket.UserFields.MaximumPageNumber, 8, false), "", "", "", true, false, false, DataEntryMode.Default));

            // Select appropriate enum description if it's a special extendedfeaturespagetype.
            
            if (myPacket.UserFields.PageNumber == 0)
            {
                // Page 0 decodes the mask with the supported-features tables, and their
                // description is appended after a blank line to the shared text.
                fieldInfoList.Add(new PacketFieldInfo("Extended_LMP_Features", "Bit map of requested page of LMP features. See LMP Part C, Section 3.3, Feature Mask Definition for details.\r\n\r\n" + SupportedFeaturesInfo.SupportedFeaturesToDescription(), 64, FormatValue(myPacket.UserFields.ExtendedLmpFeatures, 64, false), SupportedFeaturesInfo.SupportedFeaturesToString(SupportedFeaturesInfo.ValueToSupportedFeatures(myPacket.UserFields.ExtendedLmpFeatures)), "", "", true, true, false, DataEntryMode.Default));
            }
            else if (myPacket.UserFields.PageNumber == 1)
            {
                // Page 1 uses the page-1 tables; for example, PageNumber 1 with mask 0x1 is shown
                // through ExtendedFeaturesPage1ToString.
                fieldInfoList.Add(new PacketFieldInfo("Extended_LMP_Features", "Bit map of requested page of LMP features. See LMP Part C, Section 3.3, Feature Mask Definition for details.\r\n\r\n" + ExtendedFeaturesPage1Info.ExtendedFeaturesPage1ToDescription(), 64, FormatValue(myPacket.UserFields.ExtendedLmpFeatures, 64, false), ExtendedFeaturesPage1Info.ExtendedFeaturesPage1ToString(ExtendedFeaturesPage1Info.ValueToExtendedFeaturesPage1(myPacket.UserFields.ExtendedLmpFeatures)), "", "", true, true, false, DataEntryMode.Default));
            }
            else if (myPacket.UserFields.PageNumber == 2)
            {
                fieldInfoList.Add(new PacketFieldInfo("Extended_LMP_Features", "Bit map of requested page of LMP features. See LMP Part C, Section 3.3, Feature Mask Definition for details.\r\n\r\n" + ExtendedFeaturesPage2Info.ExtendedFeaturesPage2ToDescription(), 64, FormatValue(myPacket.UserFields.ExtendedLmpFeatures, 64, false), ExtendedFeaturesPage2Info.ExtendedFeaturesPage2ToString(ExtendedFeaturesPage2Info.ValueToExtendedFeaturesPage2(myPacket.UserFields.ExtendedLmpFeatures)), "", "", true, true, false, DataEntryMode.Default));
            }
            else
            {
                // Any other page, such as 3 or 0xFF, shows only the raw hex value, with no decoded
                // text.
                fieldInfoList.Add(new PacketFieldInfo("Extended_LMP_Features", "Bit map of requested page of LMP features. See LMP Part C, Section 3.3, Feature Mask Definition for details.", 64, FormatValue(myPacket.UserFields.ExtendedLmpFeatures, 64, false), "", "", "", true, true, false, DataEntryMode.Default));
            }
        }


        /*! \fn UpdatePacketFromFieldInfo(int index, string value)	
		 *  \brief Update the data in a packet from field info value and index.
		 *  \param index - The field entry to update.
		 *  \param value - The string value to set.
		 *  \return void.
		 */
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Cast packet equal to it's type.
            ReadRemoteExtendedFeaturesComplete myPacket = (ReadRemoteExtendedFeaturesComplete)packet;

            // Starting at -1 makes the first pre-increment compare against 0, so each block claims
            // the next index. Index 4 reaches the feature mask, and an index of 5 or more, or a
            // negative one, matches nothing and leaves the packet unchanged.
            int localIndex = -1;

            
            if (index == ++localIndex)
            {
                // The text is parsed as base-16: "1A" gives 26. Non-hex text throws
                // FormatException, and anything over 32 bits throws OverflowException. No 8-bit
                // limit is applied here.
                myPacket.UserFields.Status = Convert.ToUInt32(value, 16);

                return;
            }
            
            if (index == ++localIndex)
            {
                myPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);

                return;
            }
            
            if (index == ++localIndex)
            {
                // Changing the page here does not re-decode Extended_LMP_Features until the field
                // list is rebuilt.
                myPacket.UserFields.PageNumber = Convert.ToUInt32(value, 16);

                return;
            }
            
            if (index == ++localIndex)
            {
                myPacket.UserFields.MaximumPageNumber = Convert.ToUInt32(value, 16);

                return;
            }
            
            if (index == ++localIndex)
            {
                // Parsed as 64 bits because the mask is shown as 64 bits wide, so
                // "FFFFFFFFFFFFFFFF" fits where ToUInt32 would overflow.
                myPacket.UserFields.ExtendedLmpFeatures = Convert.ToUInt64(value, 16);

                return;
            }
        }
        
    }
}
