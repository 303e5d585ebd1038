/*
 * Presents the Tx bit error injection control command as five fields and writes edited hex values
 * back into the packet. UpdateFieldInfoFromPacket rebuilds fieldInfoList from UserFields. The
 * subopcode, error pattern and error distance each get a description and a decoded name from the
 * packet type's nested lookup classes, while the handle and bit-error count are shown as plain
 * numbers. UpdatePacketFromFieldInfo finds the field by its position in that list: the subopcode
 * at 0 throws, and indexes 1 to 4 each set one field.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HciVsQbceTxBitErrorInjectionControlInfo : PacketInfoBase
    {
        public HciVsQbceTxBitErrorInjectionControlInfo(HciVsQbceTxBitErrorInjectionControl packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Hci Vs Qbce Tx Bit Error Injection Control";
            }
        }
                public override string DisplayGroup
        {
            get
            {
                
                return "Vendor Specific";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            HciVsQbceTxBitErrorInjectionControl p = (HciVsQbceTxBitErrorInjectionControl)packet;

            fieldInfoList.Clear();

        // The description is the command's name, a blank line, then the lookup's own text.
        fieldInfoList.Add(new PacketFieldInfo(
        "SubOpcode",
            "HCI_VS_QBCE_TX_BIT_ERROR_INJECTION_CONTROL\r\n\r\n" + HciVsQbceTxBitErrorInjectionControl.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(),
        8,
        FormatValue(p.UserFields.Subopcode, 8),
        HciVsQbceTxBitErrorInjectionControl.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(HciVsQbceTxBitErrorInjectionControl.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(p.UserFields.Subopcode)),
            "",
            "",
        false,
        false,
        false
        ));


        fieldInfoList.Add(new PacketFieldInfo(
        "Connection_Handle",
            "",
        16,
        FormatValue(p.UserFields.ConnectionHandle, 16),
        "",
            "",
            "0EFF",
        true,
        false,
        false
        ));


        // Bit_Error_Pattern's decoded name is read from the current value each time the list is
        // built, so it reflects the value at the last rebuild.
        fieldInfoList.Add(new PacketFieldInfo(
        "Bit_Error_Pattern",
            HciVsQbceTxBitErrorInjectionControl.UserFieldsWrapper.BitErrorPatternInfo.BitErrorPatternToDescription(),
        8,
        FormatValue(p.UserFields.BitErrorPattern, 8),
        HciVsQbceTxBitErrorInjectionControl.UserFieldsWrapper.BitErrorPatternInfo.BitErrorPatternToString(HciVsQbceTxBitErrorInjectionControl.UserFieldsWrapper.BitErrorPatternInfo.ValueToBitErrorPattern(p.UserFields.BitErrorPattern)),
            "",
            "",
        true,
        false,
        false
        ));


        // The bit-error count has a description but no decoded name, so only its 8-bit value is
        // shown.
        fieldInfoList.Add(new PacketFieldInfo(
        "Num_Bit_Errors",
            "Number of bit errors in each TX",
        8,
        FormatValue(p.UserFields.NumBitErrors, 8),
        "",
            "",
            "",
        true,
        false,
        false
        ));


        fieldInfoList.Add(new PacketFieldInfo(
        "Error_Distance",
            HciVsQbceTxBitErrorInjectionControl.UserFieldsWrapper.ErrorDistanceInfo.ErrorDistanceToDescription(),
        8,
        FormatValue(p.UserFields.ErrorDistance, 8),
        HciVsQbceTxBitErrorInjectionControl.UserFieldsWrapper.ErrorDistanceInfo.ErrorDistanceToString(HciVsQbceTxBitErrorInjectionControl.UserFieldsWrapper.ErrorDistanceInfo.ValueToErrorDistance(p.UserFields.ErrorDistance)),
            "",
            "",
        true,
        false,
        false
        ));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HciVsQbceTxBitErrorInjectionControl p = (HciVsQbceTxBitErrorInjectionControl)packet;

            // Every ++i moves to the next Add in order: 0 subopcode, 1 handle, 2 pattern, 3 count,
            // 4 distance.
            int i = -1;

            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field Subopcode");
            }
            if (index == ++i)
            {
                // The handle is read as hex into a 32-bit unsigned field, so "0001" stores 1;
                // non-hex text makes Convert throw and leaves the packet unchanged.
                p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                p.UserFields.BitErrorPattern = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                p.UserFields.NumBitErrors = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Index 4 is the last; 5 or higher matches nothing and returns without a change.
                p.UserFields.ErrorDistance = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
