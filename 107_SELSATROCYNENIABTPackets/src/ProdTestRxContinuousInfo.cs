/*
 * Shows the continuous-receive command as four fixed fields followed by one entry per element of
 * LePhyList, and writes hexadecimal edits back by position. Sub opcode sits at 0 and cannot be
 * set; Tech Type, Channel and SW Gain take positions 1 to 3, and the list elements start at 4.
 * Tech Type, SW Gain and each LE_PHY entry also carry a readable string and a description from
 * their UserFieldsWrapper helper classes.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ProdTestRxContinuousInfo : SELSATRO.Framework.PacketInfoBase
    {
        public ProdTestRxContinuousInfo(ProdTestRxContinuous packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Prod Test Rx Continuous"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ProdTestRxContinuous p = (ProdTestRxContinuous)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Sub opcode", "", 8, FormatValue(p.UserFields.SubOpcode, 8, false), "", "", "", false, false, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Tech Type", ProdTestRxContinuous.UserFieldsWrapper.TechTypeInfo.TechTypeToDescription(), 8, FormatValue(p.UserFields.TechType, 8, false), ProdTestRxContinuous.UserFieldsWrapper.TechTypeInfo.TechTypeToString(ProdTestRxContinuous.UserFieldsWrapper.TechTypeInfo.ValueToTechType(p.UserFields.TechType)), "", "", true, false, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Channel", "Channel number. Range: 0-78 for BR/EDR and 0-39 for BLE.", 8, FormatValue(p.UserFields.Channel, 8, false), "", "00", "4E", true, false, false, SELSATRO.Framework.DataEntryMode.Decimal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("SW Gain", ProdTestRxContinuous.UserFieldsWrapper.SwGainInfo.SwGainToDescription(), 8, FormatValue(p.UserFields.SwGain, 8, false), ProdTestRxContinuous.UserFieldsWrapper.SwGainInfo.SwGainToString(ProdTestRxContinuous.UserFieldsWrapper.SwGainInfo.ValueToSwGain(p.UserFields.SwGain)), "", "", true, false, false));
            // The number of entries follows LePhyList.Count, so an empty list yields only the four
            // fixed fields. Each label carries its list index, as in LE_PHY[0].
            for (int i = 0; i < p.UserFields.LePhyList.Count; i++)
            {
                fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("LE_PHY[" + i.ToString() + "]", ProdTestRxContinuous.UserFieldsWrapper.LePhyInfo.LePhyToDescription(), 8, FormatValue(p.UserFields.LePhyList[i], 8, false), ProdTestRxContinuous.UserFieldsWrapper.LePhyInfo.LePhyToString(ProdTestRxContinuous.UserFieldsWrapper.LePhyInfo.ValueToLePhy(p.UserFields.LePhyList[i])), "", "", true, false, false));
            }
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {

            ProdTestRxContinuous p = (ProdTestRxContinuous)packet;
            int loc = -1;

            // The message names SubOpcode, the member behind the first entry.
            if (index == ++loc) throw new Exception("Tried to set non-settable field SubOpcode");
            else if (index == ++loc) p.UserFields.TechType = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.Channel = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.SwGain = (UInt32)Convert.ToUInt32(value, 16);
            else
            {
                // loc continues from 3, so element i answers to index 4 + i; with two elements,
                // index 5 writes LePhyList[1]. The loop only assigns existing elements and never
                // grows the list, and an index past the end matches nothing.
                for (int i = 0; i < p.UserFields.LePhyList.Count; i++)
                {
                    // The loop keeps running after a match, but loc only increases, so at most one
                    // element is written.
                    if (index == ++loc) p.UserFields.LePhyList[i] = (UInt32)Convert.ToUInt32(value, 16);
                }
            }
        }
    }
}
