/*
 * Shows the multi-poke-words command as two header rows followed by three rows (address, data
 * length, data) for each entry of WordsList, and writes edited hex text back to the packet.
 * UpdateFieldInfoFromPacket and UpdatePacketFromFieldInfo loop over WordsList in the same order,
 * so a row index maps to the same field in both.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class MultiPokeWordsInfo : PacketInfoBase
    {
        public MultiPokeWordsInfo(MultiPokeWords packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Multi Poke Words";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Diagnostic";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
	        MultiPokeWords packet = (MultiPokeWords)base.packet;

            fieldInfoList.Clear();
        	
            // Sub OpCode is shown, but its edit branch throws, as does Data Length in each word.
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "Multi-poke word data", 8, FormatValue(packet.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Number Of Words", "Number of words to write", 8, FormatValue(packet.UserFields.NumberOfWords, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            for (int i = 0; i < packet.UserFields.WordsList.Count; i++)
            {
                // Address and Data use 32-bit formatting, while the Data Length between them uses
                // 8 bits.
                fieldInfoList.Add(new PacketFieldInfo("Address[" + i.ToString() + "]", "Memory address", 32, FormatValue(packet.UserFields.WordsList[i].Address, 32, false), "", "", "", true, true, false, DataEntryMode.Normal));
                fieldInfoList.Add(new PacketFieldInfo("Data Length[" + i.ToString() + "]", "Length of data", 8, FormatValue(packet.UserFields.WordsList[i].DataLength, 8, false), "", "", "", false, false, false, DataEntryMode.Normal));
                fieldInfoList.Add(new PacketFieldInfo("Data[" + i.ToString() + "]", "Data to write to hardware", 32, FormatValue(packet.UserFields.WordsList[i].Data, 32, false), "", "", "", true, true, false, DataEntryMode.Normal));
            }
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
	        MultiPokeWords packet = (MultiPokeWords)base.packet;

            int mutableField = -1;
            if (index == ++mutableField) {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            if (index == ++mutableField) {
                // Setting the count does not change how many word rows are built or accepted; both
                // loops use WordsList.Count.
                packet.UserFields.NumberOfWords = Convert.ToUInt32(value, 16);
            }
            // Word i takes index 2 + 3i for Address, 3 + 3i for Data Length and 4 + 3i for Data.
            // For i = 2 these are 8, 9 and 10.
            for (int i = 0; i < packet.UserFields.WordsList.Count; i++)
            {
                if (index == ++mutableField) {
                    packet.UserFields.WordsList[i].Address = Convert.ToUInt32(value, 16);
                }
                if (index == ++mutableField) {
                    throw new Exception("Tried to set non-settable field DataLength");
                }
                if (index == ++mutableField) {
                    packet.UserFields.WordsList[i].Data = Convert.ToUInt32(value, 16);
                }
            }
        }
    }
}
