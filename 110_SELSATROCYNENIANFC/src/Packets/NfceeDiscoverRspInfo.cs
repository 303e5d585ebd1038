namespace SELSATRO.CYNENIA.NFC.Packets
{
using System;												// Used for UInt32.
using SELSATRO.Framework;										// Used for PacketFieldInfo, PacketInfoBase  

	/// <summary>
	/// Display and edit adapter for an NFCEE discover response: a status code followed by an NFCEE
	/// count.
	/// </summary>
	public class NfceeDiscoverRspInfo : PacketInfoBase
	{
		#region Constructors

		/// <summary>
		/// Create a NfceeDiscoverRspInfo object.
		/// </summary>
		/// <param name="packet">The corresponding NfceeDiscoverRsp packet.</param>
		public NfceeDiscoverRspInfo(NfceeDiscoverRsp packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		#endregion

		#region Public Properties

        public override string Name
        {
			get { return "Nfcee Discover Rsp"; }
        }

        public override string DisplayGroup
        {
            get { return "NFCEE Management"; }
        }

		#endregion

		#region Public Methods

		/// <summary>
		/// Updates the display strings list from the packet byte data.
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
		{
			NfceeDiscoverRsp	packetX	= (NfceeDiscoverRsp) packet; // For convenience

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("Status",
												  StatusCodesInfo.StatusCodesToDescription(),
												  8, // Field Length
												  FormatValue(packetX.UserFields.Status, 8),
												  StatusCodesInfo.StatusCodesToString(StatusCodesInfo.ValueToStatusCodes(packetX.UserFields.Status))));

			// The count is shown as a plain 8-bit number, 0 to 255, with no decoding.
			fieldInfoList.Add(new PacketFieldInfo("Number of NFCEEs",
												  "0 – 255 Indicates the number of NFCEEs connected to the NFCEE.",
												  8, // Field Length
												  FormatValue(packetX.UserFields.NumberOfNfcees, 8)));
		}

		/// <summary>
		/// Updates the packet byte data from the display strings list.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			NfceeDiscoverRsp packetX = (NfceeDiscoverRsp)packet;	// For convenience

			UInt32 fieldIndex = 0u;

			if (index == fieldIndex++)
			{
				packetX.UserFields.Status = Convert.ToUInt32(value, 16);
				return;
			}

			// Index 1 is the count. The stored value is not limited to 255, so a larger hex input
			// is kept as entered.
			if (index == fieldIndex++)
			{
				packetX.UserFields.NumberOfNfcees = Convert.ToUInt32(value, 16);
			}
		}

		#endregion
	}
}
