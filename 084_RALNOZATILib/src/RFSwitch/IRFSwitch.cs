/*
 * Declares an RF switch contract addressed by integer switch index and position, with SwitchType
 * giving each switch's throw count.
 */
using System;

namespace RALNOZA.TILib.RFSwitch
{
    /// <summary>
    /// Each value equals the throw count in its name, so SPST and SP1T are both 1 and SPDT and SP2T
    /// are both 2.
    /// </summary>
    public enum SwitchType
    {
        SPST = 1,
        SP1T = SPST,
        SPDT = 2,
        SP2T = SPDT,
        SP3T = 3,
        SP4T = 4,
        SP5T = 5,
        SP6T = 6,
        SP7T = 7,
        SP8T = 8,
        SP9T = 9,
        SP10T = 10
    }

    public interface IRFSwitch
    {
        /// <summary>Switch indices and positions as SetSwitchPosition takes them (1-based).</summary>
        enum SwitchN { Switch_1 = 1, Switch_2, Switch_3, Switch_4, Switch_5, Switch_6, Switch_7, Switch_8 }
        enum SwitchPos { Position_1 = 1, Position_2 }

        void ConnectToSwitch();
        void DisconnectFromSwitch();
        Int32 GetSwitchPosition(Int32 switchIndex);
        void SetSwitchPosition(Int32 switchIndex, Int32 switchPosition);
        SwitchType GetSwitchType(Int32 switchIndex);
        void SetSwitchConfiguration(String configName);
        /// <summary>
        /// Takes a single byte for the whole port setting.
        /// </summary>
        void SetSwitchsPort(byte switchVal);
    }
}
