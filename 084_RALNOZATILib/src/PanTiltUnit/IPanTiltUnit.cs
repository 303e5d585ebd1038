/*
 * Declares a pan-tilt unit contract where most setters and getters take a PanTilt axis and report
 * problems through an out errorString. Getters return integers for position, limits, acceleration
 * and speed, but plain strings for limit enforcement, power mode and resolution. PtuWriteString
 * and PtuReadString exchange raw text and are the only two calls without an error string.
 */
using System;

namespace RALNOZA.TILib.PanTiltUnit
{
    public interface IPanTiltUnit
    {
        void SetPosition(PanTilt panTilt, int position, out string errorString);
        int GetPosition(PanTilt panTilt, out string errorString);
        void SetPositionLimit(PanTilt panTilt, LimitBounds limitBounds, int limit, out string errorString);
        /// <summary>
        /// Reading a limit needs a LimitType, while SetPositionLimit takes only the bound.
        /// </summary>
        int GetPositionLimit(PanTilt panTilt, LimitType limitType, LimitBounds limitBounds, out string errorString);
        void SetAcceleration(PanTilt panTilt, int acceleration, out string errorString);
        int GetAcceleration(PanTilt panTilt, out string errorString);
        void SetSpeed(PanTilt panTilt, int speed, out string errorString);
        int GetSpeed(PanTilt panTilt, out string errorString);
        void SetLimitEnforcement(LimitType limitType, out string errorString);
        string GetLimitEnforcement(out string errorString);
        /// <summary>
        /// PowerType picks whether the mode applies while moving or while holding.
        /// </summary>
        void SetPowerMode(PanTilt panTilt, PowerType powerType, PowerMode powerMode, out string errorString);
        string GetPowerMode(PanTilt panTilt, PowerType powerType, out string errorString);
        void SetResolution(PanTilt panTilt, ResolutionStepMode resolution, out string errorString);
        string GetResolution(PanTilt panTilt, out string errorString);
        void ResetSelfCalibration(out string errorString);
        void PtuWriteString(string str);
        string PtuReadString();
    }

    public enum PanTilt { Pan, Tilt }
    public enum LimitType { Factory, User, Disabled }
    public enum LimitBounds { Min, Max }
    public enum PowerMode { Low, Regular, High, Off }
    public enum PowerType { Motion, Hold }
    public enum ResolutionStepMode { Full, Half, Quarter, Eighth, Auto }
}
