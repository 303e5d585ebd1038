/*
 * Defines the control contract for a DC power analyzer and the small enums its methods take. The
 * methods fall into blocks: output setup, data-log trace setup and triggering, measurement setup
 * and triggering, and readings. Nearly every call takes an int chanMask. Readings come back as
 * strings, and several setters and triggers return bool.
 */
namespace RALNOZA.TILib.DCPowerAnalyzer
{
    public enum IntOrExt
    {
        INT,
        EXT
    }

    public enum Resolution
    {
        RES20,
        RES40
    }

    /// <summary>
    /// The trigger slope setters in both the data-log and the measurement blocks take this polarity
    /// enum.
    /// </summary>
    public enum polarity
    {
        POS,
        NEG
    }

    public enum type
    {
        VOLT,
        CURR
    }

    public interface IDCPowerAnalyzer
    {	
        void setVoltage(double level, int chanMask, double range);
		void setCurrent(double level, int chanMask);
        bool outputEnable(bool state, int chanMask);
        bool outputSensing(RALNOZA.TILib.DCPowerAnalyzer.IntOrExt mode, int chanMask);
        
        /// <summary>
        /// Data-log configuration: setDuration and setSamplePeriod in this block take no chanMask,
        /// unlike the overloads of the same name in the measurement block.
        /// </summary>
        void enableVoltageTrace(bool state, int chanMask);
        void enableCurrentTrace(bool state, int chanMask);
        void enableMinMax(bool state);
        void setDuration(double timeDuration);
        void setSamplePeriod(double samplePeriod);
        void setVoltRangeDLOG(double range, int chanMask);
        void autoVoltRangeDLOG(bool state, int chanMask);
        void setCurrRangeDLOG(double range, int chanMask);
        void setAutoCurrRangeDLOG(bool state, int chanMask);
        bool dlogImmediateTrigger();
        void setVoltageTrigLevel(double triggerLevel, int chanMask);
        void setVoltageTrigSlope(RALNOZA.TILib.DCPowerAnalyzer.polarity triggerSlope, int chanMask);
        void setCurrTrigLevel(double triggerLevel, int chanMask);
        void setCurrTrigSlope(RALNOZA.TILib.DCPowerAnalyzer.polarity triggerSlope, int chanMask);
        bool dlogExternalTrigger();

        
        void enableVoltMeasure(bool state, int chanMask);
        void enableCurrMeasure(bool state, int chanMask);
        /// <summary>
        /// This overload is picked by its parameter types: it takes an int point count and a
        /// chanMask, while the data-log form takes a single double time.
        /// </summary>
        void setDuration(int numberOfPoints, int chanMask);
        void setSamplePeriod(double samplePeriod, int chanMask);
        void setResolution(RALNOZA.TILib.DCPowerAnalyzer.Resolution res, int chanMask);
        void setVoltageRange(double range, int chanMask);
        void autoVoltageRange(bool state, int chanMask);
        void setCurrentRange(double range, int chanMask);
        void autoCurrentRange(bool state, int chanMask);
        bool measureImmediateTrigger(int chanMask);
        void setVoltTriggerlevel(double level, int chanMask);
        void setVoltTriggerSlope(RALNOZA.TILib.DCPowerAnalyzer.polarity slope, int chanMask);
        void setCurrTriggerlevel(double level, int chanMask);
        void setCurrTriggerSlope(RALNOZA.TILib.DCPowerAnalyzer.polarity slope, int chanMask);
        void setTriggerPin(int pin, int chanMask);
        void setTriggerBNC(int chanMask);

        /// <summary>
        /// Each reading returns a string rather than a double, so the caller must convert it and
        /// deal with replies that are not numbers.
        /// </summary>
        string getAvgCurrent(int chanMask);
        string getRMSCurrent(int chanMask);
        string getHighCurrPulse(int chanMask);
        string getLowCurrPulse(int chanMask);
        string getMaxCurrent(int chanMask);
        string getMinCurrent(int chanMask);

        string getAvgVoltage(int chanMask);
        string getRMSVoltage(int chanMask);
        string getHighVoltPulse(int chanMask);
        string getLowVoltPulse(int chanMask);
        string getMaxVoltage(int chanMask);
        string getMinVoltage(int chanMask);
        string getAvgOutPower(int chanMask);
    }
}
