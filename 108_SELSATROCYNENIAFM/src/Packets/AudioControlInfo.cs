/*
 * Presents an audio-control packet's user fields as an ordered list of display entries and writes
 * edited values back into the packet. The constructor fills the list at once.
 * UpdateFieldInfoFromPacket rebuilds the list from the packet. UpdatePacketFromFieldInfo maps a
 * list position back to the matching packet field, so both methods must keep the same field order.
 */
namespace SELSATRO.CYNENIA.FM.Packets {
	using System;

	using SELSATRO.Framework;
	public class AudioControlInfo : PacketInfoBase {
		public override string Name			{get {return "Audio Control";} }
		public override string DisplayGroup {get { return "Control"; } }

		public AudioControlInfo(AudioControl packet)
			: base(packet) {
			// Fills fieldInfoList right away, so the object has entries before any caller asks for
			// them.
			UpdateFieldInfoFromPacket();
		}

		public override void UpdateFieldInfoFromPacket() {
			AudioControl aPacket = this.packet as AudioControl;

			// Clearing first lets this run again after edits without leaving duplicate entries.
			fieldInfoList.Clear();

			// After the 8-bit address, the widths add up to 8 bits (3 + 1 + 1 + 1 + 2). Entries
			// built with a decoded string show the named meaning next to the formatted value.
			fieldInfoList.Add(new PacketFieldInfo("Register Address", RegisterMapInfo.RegisterMapToDescription(), 8, this.FormatValue((UInt64)aPacket.UserFields.RegisterAddress,8), RegisterMapInfo.RegisterMapToString(RegisterMapInfo.ValueToRegisterMap((UInt64)aPacket.UserFields.RegisterAddress))));
			fieldInfoList.Add(new PacketFieldInfo("Unused", "", 3, this.FormatValue((UInt64)aPacket.UserFields.Unused,3)));
			fieldInfoList.Add(new PacketFieldInfo("RX To Bluetooth", AudioControl.UserFieldsWrapper.RxToBluetoothInfo.RxToBluetoothToDescription(), 1, this.FormatValue((UInt64)aPacket.UserFields.RxToBluetooth,1), AudioControl.UserFieldsWrapper.RxToBluetoothInfo.RxToBluetoothToString(AudioControl.UserFieldsWrapper.RxToBluetoothInfo.ValueToRxToBluetooth((UInt32)aPacket.UserFields.RxToBluetooth)),"","",true,false,false,DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("I2S Control", AudioControl.UserFieldsWrapper.I2sControlInfo.I2sControlToDescription(), 1, this.FormatValue((UInt64)aPacket.UserFields.I2sControl,1), AudioControl.UserFieldsWrapper.I2sControlInfo.I2sControlToString(AudioControl.UserFieldsWrapper.I2sControlInfo.ValueToI2sControl((UInt32)aPacket.UserFields.I2sControl)),"","",true,false,false,DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Audio TX", AudioControl.UserFieldsWrapper.AudioTxInfo.AudioTxToDescription(), 1, this.FormatValue((UInt64)aPacket.UserFields.AudioTx,1), AudioControl.UserFieldsWrapper.AudioTxInfo.AudioTxToString(AudioControl.UserFieldsWrapper.AudioTxInfo.ValueToAudioTx((UInt32)aPacket.UserFields.AudioTx)),"","",true,false,false,DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Audio RX", AudioControl.UserFieldsWrapper.AudioRxInfo.AudioRxToDescription(), 2, this.FormatValue((UInt64)aPacket.UserFields.AudioRx,2), AudioControl.UserFieldsWrapper.AudioRxInfo.AudioRxToString(AudioControl.UserFieldsWrapper.AudioRxInfo.ValueToAudioRx((UInt32)aPacket.UserFields.AudioRx)),"","",true,false,false,DataEntryMode.Default));

		}

		public override void UpdatePacketFromFieldInfo(int index, string value) {
			// Each ++n comparison moves n up by one, so index 0 is the address, 1 is Unused and 2
			// is RxToBluetooth, matching the Add order above. An index past 5 matches nothing and
			// changes nothing.
			int n=-1;

			AudioControl aPacket = this.packet as AudioControl;

			if (index == ++n) {
				throw new System.Exception("Tried to set non-settable field RegisterAddress");
			} else if (index == ++n) {
				throw new System.Exception("Tried to set non-settable field Unused");
			} else if (index == ++n) {
				// Input is read as hex, so "1" gives 1. This changes only the packet; the
				// displayed list keeps its old values until UpdateFieldInfoFromPacket runs again.
				aPacket.UserFields.RxToBluetooth = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				aPacket.UserFields.I2sControl = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				aPacket.UserFields.AudioTx = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				aPacket.UserFields.AudioRx = Convert.ToUInt32(value,16);
			}
		}
	}
}
