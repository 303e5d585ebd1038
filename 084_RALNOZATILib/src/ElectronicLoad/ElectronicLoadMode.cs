namespace RALNOZA.TILib.ElectronicLoad
{
    /// <summary>
    /// Picks the regulation mode used while in voltage mode.
    /// </summary>
    public enum ExecutionTypeinVoltageMode
    {
        CURR, //This sets operation mode to constant current
        VOLT, //This sets operation mode to constant voltage
    }
    /// <summary>
    /// Hold keeps the state, Toggle switches it on each action.
    /// </summary>
    public enum HoldToggle
    {
        HOLD,
        TOGGLE,
    }


    /// <summary>
    /// Channel side on a two-channel load.
    /// </summary>
    public enum LeftRight
    {
        L, //left channel (channel 1)
        R, //right channel (channel 2)
    }




    /// <summary>
    /// Says whether a value or action concerns the load itself or the unit under test.
    /// </summary>
    public enum LoadUUT
    {
        LOAD,  //This is for electronic load
        UUT,   //This is for unit under test
    }


    /// <summary>
    /// Master and slave load modules must agree on their roles before timing measurements are
    /// taken.
    /// </summary>
    public enum MasterSlaveMode
    {
        NONE,   //Default setting- load module can work individually
        MASTER, //Master Load Module can perform all modes(same as NONE but defines Logic on Back panel J1)
        SLAVE,  //Slave mode is slaved to other master - select mode for timing measure.
    }

    public enum MaxMin
    {
        MAX,
        MIN
    }

    /// <summary>
    /// Each Mode combines a regulation type with a range, so one value covers both. A load may
    /// support only some of them, which GetSupportedModes reports.
    /// </summary>
    public enum Mode
    {
        CONSTANT_RESISTANCE,
        CONSTANT_CURRENT,
        CONSTANT_VOLTAGE,
        CONSTANT_POWER,
        CONSTANT_CURRENT_LOW,
        CONSTANT_CURRENT_MEDIUM,
        CONSTANT_CURRENT_HIGH,
        CONSTANT_RESISTANCE_LOW,
        CONSTANT_RESISTANCE_MEDIUM,
        CONSTANT_RESISTANCE_HIGH,
        CONSTANT_VOLTAGE_LOW,
        CONSTANT_VOLTAGE_MEDIUM,
        CONSTANT_VOLTAGE_HIGH,
        CONSTANT_POWER_LOW,
        CONSTANT_POWER_MEDIUM,
        CONSTANT_POWER_HIGH,
        CONSTANT_IMPEDANCE_LOW,
        CONSTANT_IMPEDANCE_MEDIUM,
        CONSTANT_IMPEDANCE_HIGH,
        CONSTANT_CURRENT_DYNAMIC_LOW,
        CONSTANT_CURRENT_DYNAMIC_MEDIUM,
        CONSTANT_CURRENT_DYNAMIC_HIGH,
        CONSTANT_CURRENT_FREQUENCY_SWEEP_LOW,
        CONSTANT_CURRENT_FREQUENCY_SWEEP_MEDIUM,
        CONSTANT_CURRENT_FREQUENCY_SWEEP_HIGH,
        /// <summary>
        /// The LOW entry is spelled MEASURMENT while the others use MEASUREMENT, so match it
        /// exactly.
        /// </summary>
        TIMING_MEASURMENT_LOW,
        TIMING_MEASUREMENT_MEDIUM,
        TIMING_MEASUREMENT_HIGH,
        SINEWAVE_DYNAMIC_LOW,
        SINEWAVE_DYNAMIC_MEDIUM,
        SINEWAVE_DYNAMIC_HIGH,
        OVER_CURRENT_PROTECTION_LOW,
        OVER_CURRENT_PROTECTION_MEDIUM,
        OVER_CURRENT_PROTECTION_HIGH,
        /// <summary>
        /// Runs a stored program sequence instead of a fixed regulation mode.
        /// </summary>
        PROGRAM_SEQUENCE,
        /// <summary>
        /// These two fixed-resistance modes carry their value in the name and take no range.
        /// </summary>
        CONSTANT_RESISTANCE_5_OHMS,
        CONSTANT_RESISTANCE_100_OHMS,
    }

    /// <summary>
    /// OFF is 0, so a default value means off.
    /// </summary>
    public enum OnOFFState
    {
        OFF,
        ON,
    }
    /// <summary>
    /// Range choice for settings given separately from Mode.
    /// </summary>
    public enum Range
    {
        LOW,
        MIDDLE,
        HIGH,
    }


    /// <summary>
    /// How fast the load responds to changes.
    /// </summary>
    public enum ResponseSpeed
    {
        FAST,
        NORMAL,
        SLOW,
    }


    /// <summary>
    /// Sign applied to an offset or step value.
    /// </summary>
    public enum SignPlusMinus
    {
        PLUS,
        MINUS,
    }


    /// <summary>
    /// HOLDUP applies only to master loads.
    /// </summary>
    public enum TriggerMode
    {
        FALL,   //Select trigger mode from falling edge
        RISE,   //Select trigger mode from rising edge
        HOLDUP, //PLACE LOAD IN THIS MODE UPON POWER-UP AND SHORT DUT TO START (For Masters only)
    }


    /// <summary>
    /// LOADON is the default trigger source.
    /// </summary>
    public enum TriggerSource
    {
        LOADON,  //Trigger source from LOADON signal. (Default)
        LOADOFF, //Trigger source from LOADoff signal.
        TTL,     //Use external TTL as source.
        BUS,     //Use communication bus(DCU BUS) as source.
        MANUAL,  //Use trigger button on Front Panel as source.
    }
}
