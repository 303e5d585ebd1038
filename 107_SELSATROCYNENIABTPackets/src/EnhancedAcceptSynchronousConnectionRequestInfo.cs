/*
 * Maps an enhanced accept synchronous connection request packet onto twenty-four display fields
 * and maps edited hex text back onto the same user fields. UpdateFieldInfoFromPacket lists the
 * fields in a fixed order: transmit/receive values first, then input/output pairs, then latency,
 * packet type and retransmission effort. UpdatePacketFromFieldInfo assigns positions 0 to 23 in
 * that same order, so inserting or moving a field means changing both methods together. The
 * constructor builds the list once on creation.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
	public class EnhancedAcceptSynchronousConnectionRequestInfo : PacketInfoBase {

		public EnhancedAcceptSynchronousConnectionRequestInfo( EnhancedAcceptSynchronousConnectionRequest packet ) : base(packet) {

			UpdateFieldInfoFromPacket();
		}



		#region Packet Members
		public override string Name { get { return "Enhanced Accept Synchronous Connection Request"; } }
		public override string DisplayGroup { get { return "Link Control";} }
		#endregion

		#region PacketInfoBase Members


		public override void UpdateFieldInfoFromPacket() {

			EnhancedAcceptSynchronousConnectionRequest p = (EnhancedAcceptSynchronousConnectionRequest)packet;

			// Clearing before adding makes positions start at 0 each time the list is rebuilt.
			fieldInfoList.Clear();
			// BD_ADDR is 48 bits wide, so it is held and parsed as a 64-bit value.
			fieldInfoList.Add( new PacketFieldInfo( "BD_ADDR", "BD_ADDR of the device requesting the connection.", 48, FormatValue( p.UserFields.BdAddr, 48 ), "", "", "", true, true ) );
			// The bandwidth, codec frame size, data path and retransmission effort entries get
			// their description and decoded text from Info classes nested in
			// EnhancedAcceptSynchronousConnectionRequest.UserFieldsWrapper. Each Info class turns
			// the raw value into its own type before converting it to a string.
			fieldInfoList.Add( new PacketFieldInfo( "Transmit_Bandwidth", EnhancedAcceptSynchronousConnectionRequest.UserFieldsWrapper.TransmitBandwidthInfo.TransmitBandwidthToDescription(), 32, FormatValue( p.UserFields.TransmitBandwidth, 32 ), EnhancedAcceptSynchronousConnectionRequest.UserFieldsWrapper.TransmitBandwidthInfo.TransmitBandwidthToString(EnhancedAcceptSynchronousConnectionRequest.UserFieldsWrapper.TransmitBandwidthInfo.ValueToTransmitBandwidth(p.UserFields.TransmitBandwidth )), "", "", true, true ) );
			fieldInfoList.Add( new PacketFieldInfo( "Receive_Bandwidth", EnhancedAcceptSynchronousConnectionRequest.UserFieldsWrapper.ReceiveBandwidthInfo.ReceiveBandwidthToDescription(), 32, FormatValue( p.UserFields.ReceiveBandwidth, 32 ), EnhancedAcceptSynchronousConnectionRequest.UserFieldsWrapper.ReceiveBandwidthInfo.ReceiveBandwidthToString(EnhancedAcceptSynchronousConnectionRequest.UserFieldsWrapper.ReceiveBandwidthInfo.ValueToReceiveBandwidth(p.UserFields.ReceiveBandwidth )), "", "", true, true ) );
			// The coding formats are 40-bit values with no description and no decoded text, so
			// only FormatValue's output is shown for them.
			fieldInfoList.Add( new PacketFieldInfo( "Transmit_Coding_Format", "", 40, FormatValue( p.UserFields.TransmitCodingFormat, 40 ), "", "", "" ) );
			fieldInfoList.Add( new PacketFieldInfo( "Receive_Coding_Format", "", 40, FormatValue( p.UserFields.ReceiveCodingFormat, 40 ), "", "", "" ) );
			fieldInfoList.Add( new PacketFieldInfo( "Transmit_Codec_Frame_Size", EnhancedAcceptSynchronousConnectionRequest.UserFieldsWrapper.TransmitCodecFrameSizeInfo.TransmitCodecFrameSizeToDescription(), 16, FormatValue( p.UserFields.TransmitCodecFrameSize, 16 ), EnhancedAcceptSynchronousConnectionRequest.UserFieldsWrapper.TransmitCodecFrameSizeInfo.TransmitCodecFrameSizeToString(EnhancedAcceptSynchronousConnectionRequest.UserFieldsWrapper.TransmitCodecFrameSizeInfo.ValueToTransmitCodecFrameSize(p.UserFields.TransmitCodecFrameSize )), "", "", true, true ) );
			fieldInfoList.Add( new PacketFieldInfo( "Receive_Codec_Frame_Size", EnhancedAcceptSynchronousConnectionRequest.UserFieldsWrapper.ReceiveCodecFrameSizeInfo.ReceiveCodecFrameSizeToDescription(), 16, FormatValue( p.UserFields.ReceiveCodecFrameSize, 16 ), EnhancedAcceptSynchronousConnectionRequest.UserFieldsWrapper.ReceiveCodecFrameSizeInfo.ReceiveCodecFrameSizeToString(EnhancedAcceptSynchronousConnectionRequest.UserFieldsWrapper.ReceiveCodecFrameSizeInfo.ValueToReceiveCodecFrameSize(p.UserFields.ReceiveCodecFrameSize )), "", "", true, true ) );
			// Input and output bandwidth carry a fixed description and no decoder, so the value is
			// shown as it is stored.
			fieldInfoList.Add( new PacketFieldInfo( "Input_Bandwidth", "Host to Controller nominal data rate in octets per second.", 32, FormatValue( p.UserFields.InputBandwidth, 32 ), "", "", "", true, true ) );
			fieldInfoList.Add( new PacketFieldInfo( "Output_Bandwidth", "Controller to Host nominal data rate in octets per second.", 32, FormatValue( p.UserFields.OutputBandwidth, 32 ), "", "", "", true, true ) );
			fieldInfoList.Add( new PacketFieldInfo( "Input_Coding_Format", "", 40, FormatValue( p.UserFields.InputCodingFormat, 40 ), "", "", "" ) );
			fieldInfoList.Add( new PacketFieldInfo( "Output_Coding_Format", "", 40, FormatValue( p.UserFields.OutputCodingFormat, 40 ), "", "", "" ) );
			fieldInfoList.Add( new PacketFieldInfo( "Input_Code_Data_Size", "Size, in bits, of the sample or framed data.", 16, FormatValue( p.UserFields.InputCodeDataSize, 16 ), "", "", "", true, true ) );
			fieldInfoList.Add( new PacketFieldInfo( "Output_Code_Data_Size", "Size, in bits, of the sample or framed data.", 16, FormatValue( p.UserFields.OutputCodeDataSize, 16 ), "", "", "", true, true ) );
			// PCM format and MSB position are 8-bit entries with fixed descriptions, passed
			// without the trailing flags that most other entries carry.
			fieldInfoList.Add( new PacketFieldInfo( "Input_PCM_Data_Format", "See Assigned Numbers for PCM_Data_Format.", 8, FormatValue( p.UserFields.InputPcmDataFormat, 8 ), "", "", "" ) );
			fieldInfoList.Add( new PacketFieldInfo( "Output_PCM_Data_Format", "See Assigned Numbers for PCM_Data_Format.", 8, FormatValue( p.UserFields.OutputPcmDataFormat, 8 ), "", "", "" ) );
			fieldInfoList.Add( new PacketFieldInfo( "Input_PCM_Sample_Payload_MSB_Position", "The number of bit positions within an audio sample that the MSB of the sample is away from starting at the MSB of the data.", 8, FormatValue( p.UserFields.InputPcmSamplePayloadMsbPosition, 8 ), "", "", "" ) );
			fieldInfoList.Add( new PacketFieldInfo( "Output_PCM_Sample_Payload_MSB_Position", "The number of bit positions within an audio sample that the MSB of the sample is away from starting at the MSB of the data.", 8, FormatValue( p.UserFields.OutputPcmSamplePayloadMsbPosition, 8 ), "", "", "" ) );
			// The data path entries, like Retransmission_Effort at the end, pass true then false
			// as their flags, unlike the true, true pairs on the bandwidth and size entries.
			fieldInfoList.Add( new PacketFieldInfo( "Input_Data_Path", EnhancedAcceptSynchronousConnectionRequest.UserFieldsWrapper.InputDataPathInfo.InputDataPathToDescription(), 8, FormatValue( p.UserFields.InputDataPath, 8 ), EnhancedAcceptSynchronousConnectionRequest.UserFieldsWrapper.InputDataPathInfo.InputDataPathToString(EnhancedAcceptSynchronousConnectionRequest.UserFieldsWrapper.InputDataPathInfo.ValueToInputDataPath(p.UserFields.InputDataPath )), "", "", true, false ) );
			fieldInfoList.Add( new PacketFieldInfo( "Output_Data_Path", EnhancedAcceptSynchronousConnectionRequest.UserFieldsWrapper.OutputDataPathInfo.OutputDataPathToDescription(), 8, FormatValue( p.UserFields.OutputDataPath, 8 ), EnhancedAcceptSynchronousConnectionRequest.UserFieldsWrapper.OutputDataPathInfo.OutputDataPathToString(EnhancedAcceptSynchronousConnectionRequest.UserFieldsWrapper.OutputDataPathInfo.ValueToOutputDataPath(p.UserFields.OutputDataPath )), "", "", true, false ) );
			// Transport unit sizes have neither a description nor a decoder.
			fieldInfoList.Add( new PacketFieldInfo( "Input_Transport_Unit_Size", "", 8, FormatValue( p.UserFields.InputTransportUnitSize, 8 ), "", "", "" ) );
			fieldInfoList.Add( new PacketFieldInfo( "Output_Transport_Unit_Size", "", 8, FormatValue( p.UserFields.OutputTransportUnitSize, 8 ), "", "", "" ) );
			fieldInfoList.Add( new PacketFieldInfo( "Max_Latency", "", 16, FormatValue( p.UserFields.MaxLatency, 16 ), "", "", "", true, true ) );
			// Packet_Type is decoded by the shared EnhancedSynchronousPacketTypeInfo rather than
			// by a nested Info class.
			fieldInfoList.Add( new PacketFieldInfo( "Packet_Type", EnhancedSynchronousPacketTypeInfo.EnhancedSynchronousPacketTypeToDescription(), 16, FormatValue( p.UserFields.PacketType, 16 ), EnhancedSynchronousPacketTypeInfo.EnhancedSynchronousPacketTypeToString(EnhancedSynchronousPacketTypeInfo.ValueToEnhancedSynchronousPacketType(p.UserFields.PacketType )), "", "", true, true ) );
			// This is the last entry, at position 23; a field added after it needs its own branch
			// at the end of UpdatePacketFromFieldInfo.
			fieldInfoList.Add( new PacketFieldInfo( "Retransmission_Effort", EnhancedAcceptSynchronousConnectionRequest.UserFieldsWrapper.RetransmissionEffortInfo.RetransmissionEffortToDescription(), 8, FormatValue( p.UserFields.RetransmissionEffort, 8 ), EnhancedAcceptSynchronousConnectionRequest.UserFieldsWrapper.RetransmissionEffortInfo.RetransmissionEffortToString(EnhancedAcceptSynchronousConnectionRequest.UserFieldsWrapper.RetransmissionEffortInfo.ValueToRetransmissionEffort(p.UserFields.RetransmissionEffort )), "", "", true, false ) );
		}

		/// <summary>
		/// Writes one edited value, given as hex text, into the packet field at the given list
		/// position. fieldInfoList is not touched here, and an index below 0 or above 23 matches no
		/// branch and changes nothing.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value) {

			EnhancedAcceptSynchronousConnectionRequest p = (EnhancedAcceptSynchronousConnectionRequest)packet;

			// Local element count
			int n = -1;

			// Each ++n advances n before the comparison, so with n starting at -1 the branches
			// test 0, 1, 2 and so on in list order.
			if ( index == ++n ) {
				// The 48-bit address needs a 64-bit parse; a value too large for 64 bits makes
				// Convert throw.
				p.UserFields.BdAddr = (UInt64) Convert.ToUInt64( value, 16 );
			}
			else if ( index == ++n ) {
				p.UserFields.TransmitBandwidth = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				p.UserFields.ReceiveBandwidth = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				// The 40-bit coding formats are also parsed as 64-bit, since they do not fit in 32
				// bits.
				p.UserFields.TransmitCodingFormat = (UInt64) Convert.ToUInt64( value, 16 );
			}
			else if ( index == ++n ) {
				p.UserFields.ReceiveCodingFormat = (UInt64) Convert.ToUInt64( value, 16 );
			}
			else if ( index == ++n ) {
				p.UserFields.TransmitCodecFrameSize = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				p.UserFields.ReceiveCodecFrameSize = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				// For example, the value "1F40" stores 8000 here, since the text is always read as
				// base 16, never decimal.
				p.UserFields.InputBandwidth = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				p.UserFields.OutputBandwidth = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				p.UserFields.InputCodingFormat = (UInt64) Convert.ToUInt64( value, 16 );
			}
			else if ( index == ++n ) {
				p.UserFields.OutputCodingFormat = (UInt64) Convert.ToUInt64( value, 16 );
			}
			else if ( index == ++n ) {
				p.UserFields.InputCodeDataSize = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				p.UserFields.OutputCodeDataSize = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				p.UserFields.InputPcmDataFormat = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				p.UserFields.OutputPcmDataFormat = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				p.UserFields.InputPcmSamplePayloadMsbPosition = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				p.UserFields.OutputPcmSamplePayloadMsbPosition = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				// Data path values are stored as parsed, so any 32-bit number is accepted even
				// though the entry is listed as 8 bits wide.
				p.UserFields.InputDataPath = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				p.UserFields.OutputDataPath = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				p.UserFields.InputTransportUnitSize = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				p.UserFields.OutputTransportUnitSize = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				p.UserFields.MaxLatency = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				// Packet_Type at position 22 is listed as a 16-bit entry but is parsed into 32
				// bits.
				p.UserFields.PacketType = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				// Position 23, the final branch, matches the last Add call.
				p.UserFields.RetransmissionEffort = (UInt32) Convert.ToUInt32( value, 16 );
			}
		}

		#endregion
	}
}
