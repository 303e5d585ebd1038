/*
 * Declares a satellite signal simulator contract with its state and reference frequency enums.
 * GetState reports HALTED, ARMED, RUNNING or UNKNOWN, and GetRefFreq reports the reference lock
 * state through out.
 */
using System;

namespace RALNOZA.TILib.SatelliteSimulator
{
    public enum GSSCurrentState
    {
        HALTED,
        ARMED,
        RUNNING,
        UNKNOWN
    }

    public interface ISatelliteSimulator
    {
        void BeginSimulation();
        void EnableNavigationMessage(Boolean enable);
        void EnablePRN(Boolean enable);
        void EnableVelocityProfile(Boolean enable);
        void GetRefFreq(out GSSRefFreqStates RefFreq); 
        GSSCurrentState GetState();
        void Reset();
        void SetDopplerVelocityCodeAndCarrier(double CarrDoppler, double CodeDoppler); 
        /// <summary>
        /// The external and internal reference setters both take the same GSSReferenceFrequency
        /// choices.
        /// </summary>
        void SetExtRefFreq(GSSReferenceFrequency RefFreq);
        void SetIntRefFreq(GSSReferenceFrequency RefFreq);
        /// <summary>
        /// The cable loss is passed alongside the output level.
        /// </summary>
        void SetRFOutputLevel(double level, double cableLoss);
        void SetSatelliteGPS();
        void SetSVID(Int32 prn);
        void SetTriggerAutomatic();
        void StopSimulation();
    }

    public enum GSSReferenceFrequency
    {
        REF_1_MHz,
        REF_1_023MHz,
        REF_5MHz,
        REF_5_115MHz,
        REF_10MHz,
        REF_10_23MHz
    }

    public enum GSSRefFreqStates
    {
        EREF_10MHz_EXT_LOCKED,
        EREF_10MHz_EXT_UNLOCKED,
        EREF_10MHz_INT,
        INVALID
    }

}
