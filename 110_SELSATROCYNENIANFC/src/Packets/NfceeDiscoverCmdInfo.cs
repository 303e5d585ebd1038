namespace SELSATRO.CYNENIA.NFC.Packets
{
using System;												// Used for UInt32.
using SELSATRO.Framework;										// Used for PacketFieldInfo, PacketInfoBase  

	/// <summary>
	/// Display and edit adapter for an NFCEE discover command, whose only field is Discovery
	/// Action.
	/// </summary>
	public class NfceeDiscoverCmdInfo : PacketInfoBase
	{
		#region Constructors

		/// <summary>
		/// Create a NfceeDiscoverCmdInfo object.
		/// </summary>
		/// <param name="packet">The corresponding NfceeDiscoverCmd packet.</param>
		public NfceeDiscoverCmdInfo(NfceeDiscoverCmd packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		#endregion

		#region Public Properties

        public override string Name
        {
			get { return "Nfcee Discover Cmd"; }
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
			NfceeDiscoverCmd	packetX	= (NfceeDiscoverCmd) packet; // For convenience

			fieldInfoList.Clear();

			// The raw value is shown with its decoded action name, produced from the current value
			// on every refresh.
			fieldInfoList.Add(new PacketFieldInfo("Discovery Action",
												  NfceeDiscoverCmd.UserFieldsWrapper.DiscoveryActionInfo.DiscoveryActionToDescription(),
												  8, // Field Length
												  FormatValue(packetX.UserFields.DiscoveryAction, 8),
												  NfceeDiscoverCmd.UserFieldsWrapper.DiscoveryActionInfo.DiscoveryActionToString(NfceeDiscoverCmd.UserFieldsWrapper.DiscoveryActionInfo.ValueToDiscoveryAction(packetX.UserFields.DiscoveryAction))));
		}

		/// <summary>
		/// Updates the packet byte data from the display strings list.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			NfceeDiscoverCmd packetX = (NfceeDiscoverCmd)packet;	// For convenience

			UInt32 fieldIndex = 0u;

			// Only index 0 is editable. The hex input is stored without any check against the
			// 8-bit field width.
			if (index == fieldIndex++)
			{
				packetX.UserFields.DiscoveryAction = Convert.ToUInt32(value, 16);
			}
		}

		#endregion
	}
}
