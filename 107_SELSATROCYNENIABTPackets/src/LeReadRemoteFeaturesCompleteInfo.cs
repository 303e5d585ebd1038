using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	///<Summary>
	/// Packet information for LeReadRemoteFeaturesCompleteInfo
	///</Summary>
	public class LeReadRemoteFeaturesCompleteInfo : PacketInfoBase
	{
		public LeReadRemoteFeaturesCompleteInfo(LeReadRemoteFeaturesComplete packet) :
			base((PacketBase) packet)
		{
			UpdateFieldInfoFromPacket();
		}

	#region IPacketInfo Members
		/// <summary>
		/// Gets the name of the packet
		/// </summary>
		public override string Name
		{
			get
			{
				return "Le Read Remote Features Complete";
			}
		}

		/// <summary>
		/// Gets the subsystem or group that the packet is included in for display purposes.
		/// </summary>
		public override string DisplayGroup
		{
			get { return "LE Controller"; }
		}

		/// <summary>
		/// Updates the packet information that is shown in the packet packetContents (fieldInfoList) from the 
		/// values defined in the underlying packet object
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
		{
			LeReadRemoteFeaturesComplete myPacket = (LeReadRemoteFeaturesComplete) packet;

            fieldInfoList.Clear();
				 
				 // The subevent code is row 0 and cannot be edited. The write path throws for
				 // index 0.
				 fieldInfoList.Add(new PacketFieldInfo("Subevent_Code", 
					 "Subevent code for LE Read Remote Features Complete event",
                    8,
                    FormatValue(myPacket.UserFields.SubeventCode, 8, false),
                    string.Empty,
					 string.Empty, 
					 string.Empty, 
					 false, 
					 false, 
					 false, 
					 DataEntryMode.Text)
				 );
				 fieldInfoList.Add(new PacketFieldInfo("Status", 
					ErrorCodeInfo.ErrorCodeToDescription(), 
					8,
					FormatValue(myPacket.UserFields.Status, 8, false),
					ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(myPacket.UserFields.Status)),
					string.Empty, 
					string.Empty, 
					true, 
					false, 
					false, 
					DataEntryMode.Text)
				 );
				 fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", 
					 "Connection_Handle. Range: 0x0000-0x0EFF.  Reserved for future use (0x0F00 - 0x0FFF) ",
                    16,
                    FormatValue(myPacket.UserFields.ConnectionHandle, 16, false),
                    string.Empty,
					 "0000", 
					 "0EFF", 
					 true, 
					 true, 
					 false, 
					 DataEntryMode.Text)
				 );
				 // The 64-bit feature mask is shown with its decoded feature names and help text
				 // from the LE features table.
				 fieldInfoList.Add(new PacketFieldInfo("LE_Features", 
					 "Bit Mask List of LE features. See [Vol 6] Part B, Section 4.6.\r\n\r\n" + 
					 LeFeaturesInfo.LeFeaturesToDescription(), 
					 64,
					FormatValue(myPacket.UserFields.LeFeatures, 64, false),
					LeFeaturesInfo.LeFeaturesToString(LeFeaturesInfo.ValueToLeFeatures(myPacket.UserFields.LeFeatures)),
					string.Empty, 
					string.Empty, 
					true, 
					true, 
					false, 
					DataEntryMode.Text)
				 );
		}

		/// <summary>
		/// Updates the packet information from the display to the underlying packet information.
		/// </summary>
		/// <param name="index">Index of the changed packet information</param>
		/// <param name="value">Updated value</param>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			LeReadRemoteFeaturesComplete myPacket = (LeReadRemoteFeaturesComplete) packet;

			int fieldIndex = -1;

			// The feature mask at index 3 is parsed with ToUInt64 because it is 64 bits wide.
			if (index == ++fieldIndex)
				throw new System.Exception("Tried to set non-settable field SubeventCode");
			else if (index == ++fieldIndex)
				myPacket.UserFields.Status = System.Convert.ToUInt32(value, 16);
			else if (index == ++fieldIndex)
				myPacket.UserFields.ConnectionHandle = System.Convert.ToUInt32(value, 16);
			else if (index == ++fieldIndex)
				myPacket.UserFields.LeFeatures = System.Convert.ToUInt64(value, 16);
		}
		#endregion
	}
}
