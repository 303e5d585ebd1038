/*
 * Lists the status, parameter count and each rejected RF communication parameter ID of an RF
 * parameter update response, and writes edited hex values back. Rows are added as Status, count,
 * then one row per ID, and UpdatePacketFromFieldInfo counts positions in that same order.
 */
namespace SELSATRO.CYNENIA.NFC.Packets
{
using System;												// Used for UInt32.
using SELSATRO.Framework;										// Used for PacketFieldInfo, PacketInfoBase  

	public class RfParameterUpdateRspInfo : PacketInfoBase
	{
		#region Constructors

		/// <summary>
		/// Create a RfParameterUpdateRspInfo object.
		/// </summary>
		/// <param name="packet">The corresponding RfParameterUpdateRsp packet.</param>
		public RfParameterUpdateRspInfo(RfParameterUpdateRsp packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		#endregion

		#region Public Properties

        public override string Name
        {
			get { return "Rf Parameter Update Rsp"; }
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
			RfParameterUpdateRsp	packetX	= (RfParameterUpdateRsp) packet; // For convenience

			fieldInfoList.Clear();

			// Status is index 0 and is shown both raw and decoded through StatusCodesInfo.
			fieldInfoList.Add(new PacketFieldInfo("Status",
												  StatusCodesInfo.StatusCodesToDescription(),
												  8, // Field Length
												  FormatValue(packetX.UserFields.Status, 8),
												  StatusCodesInfo.StatusCodesToString(StatusCodesInfo.ValueToStatusCodes(packetX.UserFields.Status))));

			// The count is index 1 and is shown raw. The rule in its description text is not
			// checked anywhere in this class.
			fieldInfoList.Add(new PacketFieldInfo("Number of Parameters",
												  "The number of RF Communication Parameter ID fields to follow (n).Value SHALL be 0x00 and no Parameter IDs listed unless Status = STATUS_INVALID_PARAM.",
												  8, // Field Length
												  FormatValue(packetX.UserFields.NumberOfParameters, 8)));

			// One row per stored ID, driven by the list's Count rather than the NumberOfParameters
			// value.
			for (int i = 0; i < packetX.UserFields.RfCommunicationParameterIdList.Count ; i++)
			{
				fieldInfoList.Add(new PacketFieldInfo("RF Communication Parameter ID"+ "[" + i.ToString() + "]",
													  "The identifier of the invalid RF Communication Parameter.",
													  8, // Field Length
													  FormatValue(packetX.UserFields.RfCommunicationParameterIdList[i], 8)));
			}
		}

		/// <summary>
		/// Updates the packet byte data from the display strings list.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			RfParameterUpdateRsp packetX = (RfParameterUpdateRsp)packet;	// For convenience

			UInt32 fieldIndex = 0u;

			if (index == fieldIndex++)
			{
				packetX.UserFields.Status = Convert.ToUInt32(value, 16);
				return;
			}

			if (index == fieldIndex++)
			{
				packetX.UserFields.NumberOfParameters = Convert.ToUInt32(value, 16);
				return;
			}

			// ID i sits at position 2+i, so index 4 writes the third ID (i = 2). An index past the
			// list's end matches no test, and the packet is left unchanged.
			for (int i = 0; i < packetX.UserFields.RfCommunicationParameterIdList.Count ; i++)
			{
				if (index == fieldIndex++)
				{
					packetX.UserFields.RfCommunicationParameterIdList[i] = Convert.ToUInt32(value, 16);
					return;
				}
			}
		}

		#endregion
	}
}
