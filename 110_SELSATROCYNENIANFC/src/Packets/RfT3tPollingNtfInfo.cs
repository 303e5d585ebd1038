namespace SELSATRO.CYNENIA.NFC.Packets
{
using System;												// Used for UInt32.
using SELSATRO.Framework;										// Used for PacketFieldInfo, PacketInfoBase  

	/// <summary>
	/// Display and edit adapter for a T3T polling notification: status, response count, then a
	/// Length and SENSF_RES entry for each response.
	/// </summary>
	public class RfT3tPollingNtfInfo : PacketInfoBase
	{
		#region Constructors

		/// <summary>
		/// Create a RfT3tPollingNtfInfo object.
		/// </summary>
		/// <param name="packet">The corresponding RfT3tPollingNtf packet.</param>
		public RfT3tPollingNtfInfo(RfT3tPollingNtf packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		#endregion

		#region Public Properties

        public override string Name
        {
			get { return "Rf T3t Polling Ntf"; }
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
			RfT3tPollingNtf	packetX	= (RfT3tPollingNtf) packet; // For convenience

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("Status",
												  StatusCodesInfo.StatusCodesToDescription(),
												  8, // Field Length
												  FormatValue(packetX.UserFields.Status, 8),
												  StatusCodesInfo.StatusCodesToString(StatusCodesInfo.ValueToStatusCodes(packetX.UserFields.Status))));

			// The count is shown as stored and not checked against ResponseList.Count; the loop
			// below follows the actual list.
			fieldInfoList.Add(new PacketFieldInfo("Number of Responses",
												  "The number of Response fields to follow (n).",
												  8, // Field Length
												  FormatValue(packetX.UserFields.NumberOfResponses, 8)));

			// Each response adds two entries, so response i holds list indexes 2 + 2i (Length) and
			// 3 + 2i (SENSF_RES).
			for (int i = 0; i < packetX.UserFields.ResponseList.Count ; i++)
			{
				fieldInfoList.Add(new PacketFieldInfo("Length[" + i.ToString() + "]",
													  "Length of following SENSF_RES field (m). Allowed values SHALL be 0x10 or 0x12. Other values are RFU.",
													  8, // Field Length
													  FormatValue(packetX.UserFields.ResponseList[i].Length, 8)));

				// The field length is derived from the byte count, for example 16 bytes give 128
				// bits.
				fieldInfoList.Add(new PacketFieldInfo("SENSF_RES[" + i.ToString() + "]",
													  "Byte 2-17/19 of SENSF_RES Response as defined in [DIGITAL].",
													  packetX.UserFields.ResponseList[i].SensfResList.Count * 8, // Field Length
													  FormatValue(packetX.UserFields.ResponseList[i].SensfResList, packetX.UserFields.ResponseList[i].SensfResList.Count * 8)));
			}
		}

		/// <summary>
		/// Updates the packet byte data from the display strings list.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			RfT3tPollingNtf packetX = (RfT3tPollingNtf)packet;	// For convenience

			UInt32 fieldIndex = 0u;

			if (index == fieldIndex++)
			{
				packetX.UserFields.Status = Convert.ToUInt32(value, 16);
				return;
			}

			if (index == fieldIndex++)
			{
				packetX.UserFields.NumberOfResponses = Convert.ToUInt32(value, 16);
				return;
			}

			// This must walk the list in the same order as UpdateFieldInfoFromPacket so the
			// running fieldIndex matches the displayed position.
			for (int i = 0; i < packetX.UserFields.ResponseList.Count ; i++)
			{
				if (index == fieldIndex++)
				{
					// Editing Length does not resize SensfResList; the byte count shown next stays
					// the same.
					packetX.UserFields.ResponseList[i].Length = Convert.ToUInt32(value, 16);
					return;
				}

				if (index == fieldIndex++)
				{
					// The value string for list fields will not include leading zeros, so add them here
					// for correct value length checking.
					value = AddLeadingZerosAndCheckValueStringLength(value,
																	 packetX.UserFields.ResponseList[i].SensfResList.Count);

					// Each pair of hex digits overwrites one existing byte, for example "0A1B"
					// sets bytes 0 and 1 to 0x0A and 0x1B. Bytes are never added or removed.
					int listIndex = 0;

					while (value.Length > 0)
					{
						string s = value.Substring(0, 2);
						value = value.Remove(0, 2);

						packetX.UserFields.ResponseList[i].SensfResList[listIndex] = Convert.ToUInt32(s, 16);

						listIndex++;
					}
				}
			}
		}

		#endregion
	}
}
