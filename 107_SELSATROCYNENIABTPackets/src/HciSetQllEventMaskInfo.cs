/*
 * Presents the Hci Set Qll Event Mask command as a read-only subopcode and a 64-bit event mask,
 * and writes an edited mask back from hex text. UpdateFieldInfoFromPacket rebuilds fieldInfoList
 * in that order, and UpdatePacketFromFieldInfo uses the same order to pick the field.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HciSetQllEventMaskInfo : PacketInfoBase
    {
        public HciSetQllEventMaskInfo(HciSetQllEventMask packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Hci Set Qll Event Mask";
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
            HciSetQllEventMask p = (HciSetQllEventMask)packet;

            fieldInfoList.Clear();

        fieldInfoList.Add(new PacketFieldInfo(
        "SubOpcode",
            "HCI_VS_QBCE_HCI_Set_QLL_Event_Mask",
        8,
        FormatValue(p.UserFields.Subopcode, 8),
        "",
            "",
            "",
        false,
        false,
        false
        ));


        // The mask is 64 bits wide, so both PacketFieldInfo and FormatValue get a width of 64.
        fieldInfoList.Add(new PacketFieldInfo(
        "Event_Mask",
            HciSetQllEventMask.UserFieldsWrapper.EventMaskInfo.EventMaskToDescription(),
        64,
        FormatValue(p.UserFields.EventMask, 64),
        HciSetQllEventMask.UserFieldsWrapper.EventMaskInfo.EventMaskToString(HciSetQllEventMask.UserFieldsWrapper.EventMaskInfo.ValueToEventMask(p.UserFields.EventMask)),
            "",
            "",
        true,
        true,
        false
        ));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HciSetQllEventMask p = (HciSetQllEventMask)packet;

            int i = -1;

            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field Subopcode");
            }
            if (index == ++i)
            {
                // Parsing uses ToUInt64 so all 64 bits fit; "FFFFFFFFFFFFFFFF" sets every bit, and
                // a value beyond 64 bits makes Convert throw.
                p.UserFields.EventMask = Convert.ToUInt64(value, 16);
                return;
            }
        }
    }
}
