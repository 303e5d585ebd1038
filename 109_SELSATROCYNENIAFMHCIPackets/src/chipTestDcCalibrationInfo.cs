/*
 * Names the Chip Test Dc Calibration packet and puts it in the Production Test Mode group, but
 * exposes no fields. The constructor leaves the field list empty, and edits for any index are
 * ignored.
 */
namespace SELSATRO.CYNENIA.FMHCI.Packets {
    using SELSATRO.Framework;
    
    /// <summary>
    /// Chip Test Dc Calibration Packet Info
    /// </summary>
    public class ChipTestDcCalibrationInfo : PacketInfoBase {
        
        public ChipTestDcCalibrationInfo(ChipTestDcCalibration packet) : base(packet) {
            UpdateFieldInfoFromPacket();
        }
        
        public override string Name {
            get {
                return "Chip Test Dc Calibration";
            }
        }
        
        public override string DisplayGroup {
            get {
                return "Production Test Mode";
            }
        }
        
        public override void UpdateFieldInfoFromPacket() {
            ChipTestDcCalibration packet = ((ChipTestDcCalibration)(this.packet));
            this.fieldInfoList.Clear();
        }
        
        /// <summary>
        /// Empty body: no index changes the packet or raises an error, because no field is listed.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value) {
        }
    }
}
