/*
 * Presents an LeGenerateDhkeyV2 packet as two field entries, a byte list for the remote public key
 * and an 8-bit key type, and writes edited hex text back. The key entry's width follows the list's
 * current length. The setter splits the key text into two-digit pieces and writes them into the
 * existing list elements in place.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class LeGenerateDhkeyV2Info : Framework.PacketInfoBase
	{

		public LeGenerateDhkeyV2Info(LeGenerateDhkeyV2 packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get 
			{
				return "Le Generate Dhkey V2" ;
			}
		}
		
		public override string DisplayGroup
		{
			get 
			{
				return "LE Controller";
			}
		}
		
		public override void UpdateFieldInfoFromPacket()
		{	
			LeGenerateDhkeyV2 leGenerateDhkeyV2 = (LeGenerateDhkeyV2) packet;
			
			fieldInfoList.Clear();
			// The width is eight bits per list element, so a 64-element list is shown as a 512-bit
			// value.
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Remote_P-256_Public_Key",
				"The remote P-256 public key: X, Y format Octets 31-0: X co-ordinate Octets 63-32: Y co-ordinate",
				leGenerateDhkeyV2.UserFields.RemoteP256PublicKeyList.Count * 8,
				FormatValue(leGenerateDhkeyV2.UserFields.RemoteP256PublicKeyList, leGenerateDhkeyV2.UserFields.RemoteP256PublicKeyList.Count * 8),
				"",
				"",
				"",
				true,
				true,
				false,
				Framework.DataEntryMode.Default));
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Key_Type",
				"Use generated private key or debug private key.\r\n\r\n" + Packets.LeGenerateDhkeyV2.UserFieldsWrapper.KeyTypeInfo.KeyTypeToDescription(),
				8,
				FormatValue(leGenerateDhkeyV2.UserFields.KeyType, 8),
				Packets.LeGenerateDhkeyV2.UserFieldsWrapper.KeyTypeInfo.KeyTypeToString(Packets.LeGenerateDhkeyV2.UserFieldsWrapper.KeyTypeInfo.ValueToKeyType(leGenerateDhkeyV2.UserFields.KeyType)),
				"",
				"",
				true,
				false,
				false,
				Framework.DataEntryMode.Default));    
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
        	LeGenerateDhkeyV2 leGenerateDhkeyV2 = (LeGenerateDhkeyV2) packet;
        	
        	int fieldIndex = -1;
            if (index == ++fieldIndex)
            {
            	
			// The base-class helper is given the element count before the string is consumed two
			// characters at a time.
			value = AddLeadingZerosAndCheckValueStringLength(value, leGenerateDhkeyV2.UserFields.RemoteP256PublicKeyList.Count);
		
			int listIndex = 0;
			// Each pass takes two hex digits, stores them in the next element and removes them, so
			// "0A1B" sets element 0 to 10 and element 1 to 27. The loop needs an even length and
			// no more pairs than elements, or Substring or the list indexer throws.
			while (value.Length > 0)
			{
				string numberAsString = value.Substring(0, 2);
				value = value.Remove(0, 2);
            	leGenerateDhkeyV2.UserFields.RemoteP256PublicKeyList[listIndex] = Convert.ToUInt32(numberAsString, 16);
            	listIndex++;
			}
            }
            else if (index == ++fieldIndex)
            {
				leGenerateDhkeyV2.UserFields.KeyType = Convert.ToUInt32(value, 16);
            }
            
		}

	}
}
