/*
 * Presents the vendor command that reads local QLM supported features as a single row, since its
 * only field is the subopcode. The constructor builds that row. Any attempt to edit row 0 throws
 * because the subopcode is fixed, and other indices are ignored.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QbceReadLocalQlmSupportedFeaturesInfo : PacketInfoBase
    {
        public QbceReadLocalQlmSupportedFeaturesInfo(QbceReadLocalQlmSupportedFeatures packet)
            : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Qbce Read Local Qlm Supported Features";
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
            QbceReadLocalQlmSupportedFeatures typedPacket = packet as QbceReadLocalQlmSupportedFeatures;

            fieldInfoList.Clear();

            // Only the name, description, width and value are given, so the row has no decoded
            // text.
            fieldInfoList.Add(new PacketFieldInfo("SubOpcode", "HCI_VS_QBCE_READ_LOCAL_QLM_SUPPORTED_FEATURES", 8, FormatValue(typedPacket.UserFields.Subopcode, 8)));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QbceReadLocalQlmSupportedFeatures typedPacket = packet as QbceReadLocalQlmSupportedFeatures;

            int curIndex = -1;

            if (index == ++curIndex) // Subopcode
                throw new Exception("Tried to set non-settable field Subopcode");
        }
    }
}
