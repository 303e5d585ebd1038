/*
 * Declares a network analyzer contract built around numbered channels, windows, traces and
 * markers, plus the enums that fix its argument choices. A measurement is given a string name when
 * it is configured, and that name is used again when a trace is placed or impedance is read.
 * WriteCommandString and ReadReturnString pass raw text to and from the instrument for anything
 * the typed methods do not cover.
 */
using System;
using System.Collections.Generic;

namespace RALNOZA.TILib.NetworkAnalyzer
{
    public interface INetworkAnalyzer
    {
        void Preset();
        void ConfigureSParamMeasurement(int channel, string measureName, Sparams sparam);
        /// <summary>
        /// traceMeasurements maps integer keys to measurement names, setting several traces at
        /// once, where SetDisplayWindowTrace sets only one.
        /// </summary>
        void ConfigureWindow(int window, bool on, Dictionary<int, string> traceMeasurements);
        void ConfigureFrequency(int channel, double start, double stop, SweepType type);
        void ConfigureSweep(int channel, int points, SweepMode mode, double dwellTime, double sweepTime, 
            SweepGenerationMode generationMode, int groupsCount, double triggerDelay, 
            SweepTriggerMode triggerMode, 
            UInt32 averaging, double bandwidth);
        /// <summary>
        /// Results come back as a two-dimensional double array through out.
        /// </summary>
        void MeasureImpedance(int channel, string measurement, out double[,] data);
        void SelectCalParameter(Sparams sParams, int channel, int port);
        void SetMarkerFormat(MarkerFormat format, int channel, int marker);
        void SetDisplayWindowTrace(int window, int trace, string measurmentName);
        void SetCalMarkerOn(Boolean onOff, int calculateNum);
        void SetDisplayFormat(DisplayFormat format);
        void SetCalMarker(int channel, MarkerXY XY);
        void SetSweepType(SType sType);
        void setNumAvg(int numOfAvg);

        void setPowerLevel(Double level);

        string ReadReturnString();
        void WriteCommandString(string cmd);

        Dictionary<string, string> getMarkerMeasurments();
    }

    /// <summary>
    /// Names follow SCPI mixed case, with the uppercase part as the short keyword.
    /// </summary>
    public enum MarkerFormat
    {
        DEFault, MLINear, MLOGarithmic, IMPedance, ADMittance, PHASe, IMAGinary, REAL, POLar, GDELay, 
        LINPhase, LOGPhase, KELVin, FAHRenheit, CELSius 
    }

    public enum MarkerXY
    {
        X, Y
    }

    public enum SType
    {
        CONT, HOLD
    }

    /// <summary>
    /// Twelve parameters from S11 to S34, listed in row order.
    /// </summary>
    public enum Sparams 
    { 
        S11, S12, S13, S14,
        S21, S22, S23, S24,
        S31, S32, S33, S34
    }   

    public enum SweepGenerationMode 
    { 
        STEPPED, ANALOG 
    }  

    public enum SweepMode 
    { 
        HOLD, CONTINUOUS, GROUPS, SINGLE 
    }  
    
    public enum SweepTriggerMode 
    { 
        CHANNEL, SWEEP, POINT 
    }  

    public enum SweepType 
    { 
        LINEAR, LOGARITHMIC, POWER, CW, SEGMENT
    }

    public enum DisplayFormat 
    {
        MLINEAR,
        MLOGARITHMIC,
        PHASE,
        UPHASE,
        IMAGINARY,
        REAL,
        POLAR,
        SMITH,
        SADMITTANCE,
        SWR,
        GDELAY
    };
}
