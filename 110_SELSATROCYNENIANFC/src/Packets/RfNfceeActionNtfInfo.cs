namespace SELSATRO.CYNENIA.NFC.Packets
{
using System;												// Used for UInt32.
using SELSATRO.Framework;										// Used for PacketFieldInfo, PacketInfoBase  

	/// <summary>
	/// Display and edit adapter for an NFCEE action notification: NFCEE ID, trigger, supporting
	/// data length and the supporting data bytes.
	/// </summary>
	public class RfNfceeActionNtfInfo : PacketInfoBase
	{
		#region Constructors

		/// <summary>
		/// Create a RfNfceeActionNtfInfo object.
		/// </summary>
		/// <param name="packet">The corresponding RfNfceeActionNtf packet.</param>
		public RfNfceeActionNtfInfo(RfNfceeActionNtf packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		#endregion

		#region Public Properties

        public override string Name
        {
			get { return "Rf Nfcee Action Ntf"; }
        }

        public override string DisplayGroup
        {
            get { return "RF Management"; }
        }

		#endregion

		#region Public Methods

		/// <summary>
		/// Updates the display strings list from the packet byte data.
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
		{
			RfNfceeActionNtf	packetX	= (RfNfceeActionNtf) packet; // For convenience

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("NFCEE ID",
												  NfceeIdsInfo.NfceeIdsToDescription(),
												  8, // Field Length
												  FormatValue(packetX.UserFields.NfceeId, 8),
												  NfceeIdsInfo.NfceeIdsToString(NfceeIdsInfo.ValueToNfceeIds(packetX.UserFields.NfceeId))));

			fieldInfoList.Add(new PacketFieldInfo("Trigger",
												  RfNfceeActionNtf.UserFieldsWrapper.TriggerInfo.TriggerToDescription(),
												  8, // Field Length
												  FormatValue(packetX.UserFields.Trigger, 8),
												  RfNfceeActionNtf.UserFieldsWrapper.TriggerInfo.TriggerToString(RfNfceeActionNtf.UserFieldsWrapper.TriggerInfo.ValueToTrigger(packetX.UserFields.Trigger))));

			fieldInfoList.Add(new PacketFieldInfo("Supporting Data Length",
												  "The length of Supporting Data field to follow (n).",
												  8, // Field Length
												  FormatValue(packetX.UserFields.SupportingDataLength, 8)));

			// The data is one entry with its bit length taken from the list, for example 5 bytes
			// give 40 bits, whatever SupportingDataLength says.
			fieldInfoList.Add(new PacketFieldInfo("Supporting Data",
												  "Depends on Trigger.",
												  packetX.UserFields.SupportingDataList.Count * 8, // Field Length
												  FormatValue(packetX.UserFields.SupportingDataList, packetX.UserFields.SupportingDataList.Count * 8)));
		}

		/// <summary>
		/// Updates the packet byte data from the display strings list.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			RfNfceeActionNtf packetX = (RfNfceeActionNtf)packet;	// For convenience

			UInt32 fieldIndex = 0u;

			if (index == fieldIndex++)
			{
				packetX.UserFields.NfceeId = Convert.ToUInt32(value, 16);
				return;
			}

			if (index == fieldIndex++)
			{
				packetX.UserFields.Trigger = Convert.ToUInt32(value, 16);
				return;
			}

			if (index == fieldIndex++)
			{
				// Changing the length value does not resize SupportingDataList.
				packetX.UserFields.SupportingDataLength = Convert.ToUInt32(value, 16);
				return;
			}

			// Index 3 is the whole supporting data block; the hex string is split two digits per
			// existing byte.
			if (index == fieldIndex++)
			{
				// The value string for list fields will not include leading zeros, so add them here
				// for correct value length checking.
				value = AddLeadingZerosAndCheckValueStringLength(value,
																 packetX.UserFields.SupportingDataList.Count);

				int listIndex = 0;

				while (value.Length > 0)
				{
					string s = value.Substring(0, 2);
					value = value.Remove(0, 2);

					packetX.UserFields.SupportingDataList[listIndex] = Convert.ToUInt32(s, 16);

					listIndex++;
				}
			}
		}

		#endregion
	}
}
