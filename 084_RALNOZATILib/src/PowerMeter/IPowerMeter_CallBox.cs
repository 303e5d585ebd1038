/*
 * Extends IPowerMeter with input-output correction, a radio system type choice and an input level.
 */
using System;

namespace RALNOZA.TILib.PowerMeter
{
    public interface IPowerMeter_CallBox : IPowerMeter
    {
        void DisableInOutCorrection();
        void SetSystemType(PMCallBoxSystemType sysType);
        void SetInputLevel(Double inputLvl);
    }

    public enum PMCallBoxSystemType { CDMA2K, GSM, WCDMA, LTE }
}
