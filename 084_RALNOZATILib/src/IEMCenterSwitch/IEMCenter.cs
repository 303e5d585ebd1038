/*
 * Relay switch control. Reset, set every relay of slots 2, 3 and 5 in one InitializeComponents
 * call, or set one chosen relay of a single slot.
 */
namespace RALNOZA.TILib.IEMCenterSwitch
{
    public interface IEMCenter
    {
        void Reset();
        void InitializeComponents(Slot2RelayA S2RA, Slot2RelayB S2RB, Slot2RelayC S2RC, Slot2RelayD S2RD, Slot3RelayA S3RA, Slot3RelayB S3RB, Slot5RelayA S5RA, Slot5RelayB S5RB);
        void InitializeSlot2(Slot2RelayNum RelayString, Slot2RelayA S2RA);
        void InitializeSlot3(Slot3RelayNum RelayString, Slot3RelayA S3RA);
        void InitializeSlot5(Slot3RelayNum RelayString, Slot5RelayA S5RA);
    }
}
