/*
 * Names the Chip Test Rsb Calibration packet under Production Test Mode, with no editable fields.
 * The constructor fills the field list with nothing, so display shows only the name and group.
 */
namespace SELSATRO.CYNENIA.FMHCI.Packets {
    using SELSATRO.Framework;
    
    /// <summary>
    /// Chip Test Rsb Calibration Packet Info
    /// </summary>
    public class ChipTestRsbCalibrationInfo : PacketInfoBase {
        
        public ChipTestRsbCalibrationInfo(ChipTestRsbCalibration packet) : base(packet) {
            UpdateFieldInfoFromPacket();
        }
        
        public override string Name {
            get {
                return "Chip Test Rsb Calibration";
            }
        }
        
        public override string DisplayGroup {
            get {
                return "Production Test Mode";
            }
        }
        
        public override void UpdateFieldInfoFromPacket() {
            ChipTestRsbCalibration packet = ((ChipTestRsbCalibration)(this.packet));
            // Clearing without adding anything leaves fieldInfoList empty.
            // UpdatePacketFromFieldInfo below matches that by doing nothing for any index.
            this.fieldInfoList.Clear();
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value) {
        }
    }
}
