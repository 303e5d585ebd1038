/*
 * Turns the vendor command that sets alternate CIG parameters into editable rows. There are three
 * header rows (subopcode, CIG id and CIS count), then six rows for each entry of
 * CisParametersList. UpdateFieldInfoFromPacket builds the rows into the inherited fieldInfoList,
 * and the constructor calls it. UpdatePacketFromFieldInfo walks the same layout with a running
 * counter to find which field a row index names. Both loops must keep the same six fields in the
 * same order, or edits will be written to the wrong field.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QbceQleSetCigAltParametersInfo : PacketInfoBase
    {
        public QbceQleSetCigAltParametersInfo(QbceQleSetCigAltParameters packet)
            : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Qbce Qle Set Cig Alt Parameters";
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
            QbceQleSetCigAltParameters typedPacket = packet as QbceQleSetCigAltParameters;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Subopcode", "HCI_VS_QBCE_QLE_SET_CIG_ALT_PARAMETERS", 8, FormatValue(typedPacket.UserFields.Subopcode, 8)));
            fieldInfoList.Add(new PacketFieldInfo("CIG_ID", "", 8, FormatValue(typedPacket.UserFields.CigId, 8), "", "0", "EF", true));
            // The number of rows below follows CisParametersList.Count, not this CisCount value,
            // so the two can disagree after an edit.
            fieldInfoList.Add(new PacketFieldInfo("CIS_Count", "Total number of Connected Isochronous Stream.", 8, FormatValue(typedPacket.UserFields.CisCount, 8), "", "0", "10", true));

            // The row number for field k (0 to 5) of entry i is 3 + 6*i + k, so two entries give
            // 15 rows in all.
            for (int i = 0; i < typedPacket.UserFields.CisParametersList.Count; i++)
            {
                // Each entry's rows carry its list position in brackets, which keeps the row names
                // distinct across entries.
                fieldInfoList.Add(new PacketFieldInfo("CIS_ID[" + i.ToString() + "]", "Used to identify a Connected Isochronous Stream.", 8, FormatValue(typedPacket.UserFields.CisParametersList[i].CisId, 8), "", "0", "EF", true));
                fieldInfoList.Add(new PacketFieldInfo("CIS_Enable[" + i.ToString() + "]", QbceQleSetCigAltParameters.CisParametersSubField.CisEnableInfo.CisEnableToDescription(), 8, FormatValue(typedPacket.UserFields.CisParametersList[i].CisEnable, 8), QbceQleSetCigAltParameters.CisParametersSubField.CisEnableInfo.CisEnableToString(QbceQleSetCigAltParameters.CisParametersSubField.CisEnableInfo.ValueToCisEnable(typedPacket.UserFields.CisParametersList[i].CisEnable)), "0", "1", true));
                // Both directions share the TransmitterPhyPreferenceInfo table for their
                // description and decoded text.
                fieldInfoList.Add(new PacketFieldInfo("PHY_M_TO_S[" + i.ToString() + "]", TransmitterPhyPreferenceInfo.TransmitterPhyPreferenceToDescription(), 8, FormatValue(typedPacket.UserFields.CisParametersList[i].PhyMToS, 8), TransmitterPhyPreferenceInfo.TransmitterPhyPreferenceToString(TransmitterPhyPreferenceInfo.ValueToTransmitterPhyPreference(typedPacket.UserFields.CisParametersList[i].PhyMToS)), "", "", true));
                fieldInfoList.Add(new PacketFieldInfo("PHY_S_TO_M[" + i.ToString() + "]", TransmitterPhyPreferenceInfo.TransmitterPhyPreferenceToDescription(), 8, FormatValue(typedPacket.UserFields.CisParametersList[i].PhySToM, 8), TransmitterPhyPreferenceInfo.TransmitterPhyPreferenceToString(TransmitterPhyPreferenceInfo.ValueToTransmitterPhyPreference(typedPacket.UserFields.CisParametersList[i].PhySToM)), "", "", true));
                fieldInfoList.Add(new PacketFieldInfo("RTN_M_TO_S[" + i.ToString() + "]", "Maximum number of times every CIS Data PDU should be retransmitted from the master to slave.", 8, FormatValue(typedPacket.UserFields.CisParametersList[i].RtnMToS, 8), "", "0", "F", true));
                fieldInfoList.Add(new PacketFieldInfo("RTN_S_TO_M[" + i.ToString() + "]", "Maximum number of times every CIS Data PDU should be retransmitted from the slave to master.", 8, FormatValue(typedPacket.UserFields.CisParametersList[i].RtnSToM, 8), "", "0", "F", true));
            }
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QbceQleSetCigAltParameters typedPacket = packet as QbceQleSetCigAltParameters;

            int curIndex = -1;

            // Only the subopcode throws. CIG_ID and CIS_Count parse hex into uints, with no check
            // against the 0 to EF or 0 to 10 strings passed on their rows.
            if (index == ++curIndex) // Subopcode
                throw new Exception("Tried to set non-settable field Subopcode");
            else if (index == ++curIndex) // CIG_ID
                typedPacket.UserFields.CigId = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex) // CIS_Count
                typedPacket.UserFields.CisCount = Convert.ToUInt32(value, 16);

            // Trace for index 10: the header chain leaves curIndex at 2, and entry 0 runs all six
            // comparisons up to 8. Entry 1 then matches 9 for CIS_ID and 10 for CIS_Enable. Once a
            // comparison matches, the rest of that chain is skipped and later counts never meet
            // the index again, so only one field is written.
            for (int i = 0; i < typedPacket.UserFields.CisParametersList.Count; i++)
            {
                if (index == ++curIndex) // CIS_ID
                    typedPacket.UserFields.CisParametersList[i].CisId = Convert.ToUInt32(value, 16);
                else if (index == ++curIndex) // CIS_Enable
                    typedPacket.UserFields.CisParametersList[i].CisEnable = Convert.ToUInt32(value, 16);
                else if (index == ++curIndex) // PHY_M_TO_S
                    typedPacket.UserFields.CisParametersList[i].PhyMToS = Convert.ToUInt32(value, 16);
                else if (index == ++curIndex) // PHY_S_TO_M
                    typedPacket.UserFields.CisParametersList[i].PhySToM = Convert.ToUInt32(value, 16);
                else if (index == ++curIndex) // RTN_M_TO_S
                    typedPacket.UserFields.CisParametersList[i].RtnMToS = Convert.ToUInt32(value, 16);
                else if (index == ++curIndex) // RTN_S_TO_M
                    typedPacket.UserFields.CisParametersList[i].RtnSToM = Convert.ToUInt32(value, 16);
            }
        }
    }
}
