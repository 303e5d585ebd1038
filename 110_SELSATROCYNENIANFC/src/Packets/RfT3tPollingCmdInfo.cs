namespace SELSATRO.CYNENIA.NFC.Packets
{
using System;												// Used for UInt32.
using SELSATRO.Framework;										// Used for PacketFieldInfo, PacketInfoBase  

	/// <summary>
	/// Display and edit adapter for a T3T polling command: four 8-bit SENSF_REQ parameter fields,
	/// listed in wire order.
	/// </summary>
	public class RfT3tPollingCmdInfo : PacketInfoBase
	{
		#region Constructors

		/// <summary>
		/// Create a RfT3tPollingCmdInfo object.
		/// </summary>
		/// <param name="packet">The corresponding RfT3tPollingCmd packet.</param>
		public RfT3tPollingCmdInfo(RfT3tPollingCmd packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		#endregion

		#region Public Properties

        public override string Name
        {
			get { return "Rf T3t Polling Cmd"; }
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
			RfT3tPollingCmd	packetX	= (RfT3tPollingCmd) packet; // For convenience

			fieldInfoList.Clear();

			// The entries must stay in this order, because UpdatePacketFromFieldInfo maps list
			// index 0 to SC_1, 1 to SC_2, 2 to RC and 3 to TSN.
			fieldInfoList.Add(new PacketFieldInfo("SENSF_REQ_PARAMS-SC_1",
												  "",
												  8, // Field Length
												  FormatValue(packetX.UserFields.SensfReqParamsSc1, 8)));

			fieldInfoList.Add(new PacketFieldInfo("SENSF_REQ_PARAMS-SC_2",
												  "",
												  8, // Field Length
												  FormatValue(packetX.UserFields.SensfReqParamsSc2, 8)));

			fieldInfoList.Add(new PacketFieldInfo("SENSF_REQ_PARAMS-RC",
												  "",
												  8, // Field Length
												  FormatValue(packetX.UserFields.SensfReqParamsRc, 8)));

			fieldInfoList.Add(new PacketFieldInfo("SENSF_REQ_PARAMS-TSN",
												  "",
												  8, // Field Length
												  FormatValue(packetX.UserFields.SensfReqParamsTsn, 8)));
		}

		/// <summary>
		/// Updates the packet byte data from the display strings list.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			RfT3tPollingCmd packetX = (RfT3tPollingCmd)packet;	// For convenience

			UInt32 fieldIndex = 0u;

			// fieldIndex advances on every test, so each block matches the next list position;
			// reordering the blocks would write edits into the wrong field.
			if (index == fieldIndex++)
			{
				packetX.UserFields.SensfReqParamsSc1 = Convert.ToUInt32(value, 16);
				return;
			}

			if (index == fieldIndex++)
			{
				packetX.UserFields.SensfReqParamsSc2 = Convert.ToUInt32(value, 16);
				return;
			}

			if (index == fieldIndex++)
			{
				packetX.UserFields.SensfReqParamsRc = Convert.ToUInt32(value, 16);
				return;
			}

			if (index == fieldIndex++)
			{
				// Out-of-range indexes fall through every test and leave the packet untouched.
				packetX.UserFields.SensfReqParamsTsn = Convert.ToUInt32(value, 16);
			}
		}

		#endregion
	}
}
