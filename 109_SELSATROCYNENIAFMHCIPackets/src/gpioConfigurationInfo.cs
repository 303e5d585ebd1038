/*
 * Lists the two fields of a Gpio Configuration packet, which pin and which setting, and writes
 * edited hex back by list position. Both fields are settable, and the setter's order matches the
 * list.
 */
namespace SELSATRO.CYNENIA.FMHCI.Packets {
    using System;
    using SELSATRO.Framework;
    
    /// <summary>
    /// Gpio Configuration Packet Info
    /// </summary>
    public class GpioConfigurationInfo : PacketInfoBase {
        
        public GpioConfigurationInfo(GpioConfiguration packet) : base(packet) {
            UpdateFieldInfoFromPacket();
        }
        
        public override string Name {
            get {
                return "Gpio Configuration";
            }
        }
        
        public override string DisplayGroup {
            get {
                return "Production Test Mode";
            }
        }
        
        public override void UpdateFieldInfoFromPacket() {
            GpioConfiguration packet = ((GpioConfiguration)(this.packet));
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new PacketFieldInfo("GPIO Number", "GPIO To Configure", 8, this.FormatValue(packet.UserFields.GpioNumber, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            // Description and decoded name come from the packet's nested GpioConfigInfo helpers,
            // so the raw byte shows with its readable setting. It passes "3" as a text argument.
            this.fieldInfoList.Add(new PacketFieldInfo("GPIO Config", GpioConfiguration.UserFieldsWrapper.GpioConfigInfo.GpioConfigToDescription(), 8, this.FormatValue(packet.UserFields.GpioConfig, 8, false), GpioConfiguration.UserFieldsWrapper.GpioConfigInfo.GpioConfigToString(GpioConfiguration.UserFieldsWrapper.GpioConfigInfo.ValueToGpioConfig(packet.UserFields.GpioConfig)), "", "3", true, false, false, DataEntryMode.Normal));
        }
        
        /// <summary>
        /// Index 0 sets GpioNumber and index 1 sets GpioConfig, each parsed as hex. Any other index
        /// does nothing, and no index throws except on bad text.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value) {
            GpioConfiguration packet = ((GpioConfiguration)(this.packet));
            int fieldIndex = -1;
            if ((index == ++fieldIndex)) {
                packet.UserFields.GpioNumber = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.GpioConfig = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
