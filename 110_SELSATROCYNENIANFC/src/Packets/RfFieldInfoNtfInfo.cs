namespace SELSATRO.CYNENIA.NFC.Packets
{
using System;												// Used for UInt32.
using SELSATRO.Framework;										// Used for PacketFieldInfo, PacketInfoBase  

	/// <summary>
	/// Display and edit adapter for an RF field info notification: one 8-bit RF Field Status entry,
	/// shown with its decoded name.
	/// </summary>
	public class RfFieldInfoNtfInfo : PacketInfoBase
	{
		#region Constructors

		/// <summary>
		/// Create a RfFieldInfoNtfInfo object.
		/// </summary>
		/// <param name="packet">The corresponding RfFieldInfoNtf packet.</param>
		public RfFieldInfoNtfInfo(RfFieldInfoNtf packet)
			: base(packet)
		{
			// Build the field list now so the browser can show it as soon as the object exists.
			UpdateFieldInfoFromPacket();
		}

		#endregion

		#region Public Properties

        public override string Name
        {
			get { return "Rf Field Info Ntf"; }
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
			RfFieldInfoNtf	packetX	= (RfFieldInfoNtf) packet; // For convenience

			// Clear first so repeated refreshes replace the entries instead of appending
			// duplicates.
			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("RF Field Status",
												  RfFieldInfoNtf.UserFieldsWrapper.RfFieldStatusInfo.RfFieldStatusToDescription(),
												  8, // Field Length
												  FormatValue(packetX.UserFields.RfFieldStatus, 8),
												  RfFieldInfoNtf.UserFieldsWrapper.RfFieldStatusInfo.RfFieldStatusToString(RfFieldInfoNtf.UserFieldsWrapper.RfFieldStatusInfo.ValueToRfFieldStatus(packetX.UserFields.RfFieldStatus))));
		}

		/// <summary>
		/// Updates the packet byte data from the display strings list.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			RfFieldInfoNtf packetX = (RfFieldInfoNtf)packet;	// For convenience

			UInt32 fieldIndex = 0u;

			// Index 0 is the only editable field; any other index changes nothing. The value is
			// parsed as hexadecimal, so "1" and "01" both give 1, and a non-hex string throws
			// FormatException.
			if (index == fieldIndex++)
			{
				packetX.UserFields.RfFieldStatus = Convert.ToUInt32(value, 16);
			}
		}

		#endregion
	}
}
