namespace RALNOZA.TILib.Kratos
{
    // for platform NM639_H1_HIGHVOLTAGE_WITH_HV_RCM_CHANNELS:
    //      values are "PXI_Trig0" and "PXI_Trig4"
    // for platform NM639_H2_HIGHVOLTAGE:
    //      values are "PXI_Trig1" and and "PXI_Trig3"
    // for platform NG548_STANDARDINTERFACE:
    //      values are "PXI_Trig0", "PXI_Trig1", "PXI_Trig3", "PXI_Trig4", "PXI_Trig5", "PXI_Trig6", and "PXI_Trig7"
    public enum PxiTrigger
    {
        PXI_Trig0,
        PXI_Trig1,
        PXI_Trig3,
        PXI_Trig4,
        PXI_Trig5,
        PXI_Trig6,
        PXI_Trig7,
    }
}
