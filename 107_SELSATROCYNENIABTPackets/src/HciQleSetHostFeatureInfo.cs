/*
 * Presents the Hci Qle Set Host Feature command as three fields, a fixed subopcode followed by a
 * bit number and a bit value, and writes edited hex values back into the packet.
 * UpdateFieldInfoFromPacket rebuilds fieldInfoList, building each description from fixed text plus
 * the text of the field's nested lookup class. UpdatePacketFromFieldInfo reaches a field by its
 * list position.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HciQleSetHostFeatureInfo : PacketInfoBase
    {
        public HciQleSetHostFeatureInfo(HciQleSetHostFeature packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Hci Qle Set Host Feature";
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
            HciQleSetHostFeature p = (HciQleSetHostFeature)packet;

            fieldInfoList.Clear();

        fieldInfoList.Add(new PacketFieldInfo(
        "SubOpcode",
            "HCI_VS_QBCE_HCI_QLE_Set_Host_Feature",
        8,
        FormatValue(p.UserFields.Subopcode, 8),
        "",
            "",
            "",
        false,
        false,
        false
        ));


        // The description joins a fixed sentence and the lookup text with a blank line, and the
        // decoded name comes from mapping the raw value through BitNumInfo.
        fieldInfoList.Add(new PacketFieldInfo(
        "Bit_Num",
            "Bit position in the QLL FeatureSet\r\n\r\n" + HciQleSetHostFeature.UserFieldsWrapper.BitNumInfo.BitNumToDescription(),
        8,
        FormatValue(p.UserFields.BitNum, 8),
        HciQleSetHostFeature.UserFieldsWrapper.BitNumInfo.BitNumToString(HciQleSetHostFeature.UserFieldsWrapper.BitNumInfo.ValueToBitNum(p.UserFields.BitNum)),
        "0",
        "3F",
        true,
        false,
        false
        ));


        fieldInfoList.Add(new PacketFieldInfo(
        "Bit_Val",
            "Host Feature enable/disable\r\n\r\n" + HciQleSetHostFeature.UserFieldsWrapper.BitValInfo.BitValToDescription(),
        8,
        FormatValue(p.UserFields.BitVal, 8),
        HciQleSetHostFeature.UserFieldsWrapper.BitValInfo.BitValToString(HciQleSetHostFeature.UserFieldsWrapper.BitValInfo.ValueToBitVal(p.UserFields.BitVal)),
        "0",
        "1",
        true,
        false,
        false
        ));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HciQleSetHostFeature p = (HciQleSetHostFeature)packet;

            // Index 0 is the subopcode, which throws; indexes 1 and 2 set BitNum and BitVal.
            int i = -1;

            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field Subopcode");
            }
            if (index == ++i)
            {
                p.UserFields.BitNum = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // BitVal is parsed from hex like BitNum, so "1" stores 1; non-hex text makes
                // Convert throw before the field is changed.
                p.UserFields.BitVal = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
