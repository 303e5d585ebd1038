namespace SELSATRO.CYNENIA.NFC.Packets
{
using System;												// Used for UInt32.
using SELSATRO.Framework;										// Used for PacketFieldInfo, PacketInfoBase  

	/// <summary>
	/// Display and edit adapter for a T3T polling response, which carries only a status code.
	/// </summary>
	public class RfT3tPollingRspInfo : PacketInfoBase
	{
		#region Constructors

		/// <summary>
		/// Create a RfT3tPollingRspInfo object.
		/// </summary>
		/// <param name="packet">The corresponding RfT3tPollingRsp packet.</param>
		public RfT3tPollingRspInfo(RfT3tPollingRsp packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		#endregion

		#region Public Properties

        public override string Name
        {
			get { return "Rf T3t Polling Rsp"; }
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
			RfT3tPollingRsp	packetX	= (RfT3tPollingRsp) packet; // For convenience

			fieldInfoList.Clear();

			// The status is shown as raw hex plus the name returned by StatusCodesInfo for that
			// value.
			fieldInfoList.Add(new PacketFieldInfo("Status",
												  StatusCodesInfo.StatusCodesToDescription(),
												  8, // Field Length
												  FormatValue(packetX.UserFields.Status, 8),
												  StatusCodesInfo.StatusCodesToString(StatusCodesInfo.ValueToStatusCodes(packetX.UserFields.Status))));
		}

		/// <summary>
		/// Updates the packet byte data from the display strings list.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			RfT3tPollingRsp packetX = (RfT3tPollingRsp)packet;	// For convenience

			UInt32 fieldIndex = 0u;

			// Only index 0 maps to a field; the hex string is written to Status with no range
			// check against the 8-bit field length.
			if (index == fieldIndex++)
			{
				packetX.UserFields.Status = Convert.ToUInt32(value, 16);
			}
		}

		#endregion
	}
}
