/*
 * Declares the contract a channel emulator driver implements, along with the AWGNType choice that
 * SetAWGN takes. Port arguments are optional strings that default to null, and the delay setters
 * also have overloads that take a uint port number.
 */
using System;




namespace RALNOZA.TILib.ChannelEmulator
{
    # region Enum

    /// <summary>
    /// NONE is 0, so it is also the default AWGNType.
    /// </summary>
    public enum AWGNType { NONE, CTON, EBNO, NOISE };
                           
    # endregion



    public interface IChannelEmulator
    {
        string GetInstrumentInfo();
        void SetConnectionType();
        void SetInputFrequency(double frequencyMHz, string port = null);
        void SetOutputSignalPower(double powerDbm, string port = null);
        void SetExpectedInputSignalPower(double powerDbm, string port = null);
        double GetMinInputSignalLevel();
        void SetPropagationCondition(string propagationCondition, int channelNumber = 1);
        void SetAWGN(RALNOZA.TILib.ChannelEmulator.AWGNType awgnType, double awgnBitRate, double awgnPower, double noiseBWMHz, double rxBWMHz,string port = null);
        void DisconnectChannelEmulator();
        void SetOutputPortDelay(double delay, uint portNumber);
        void SetOutputPortDelay(double delay, string port = null);
        void SetInputPortDelay(double delay, uint portNumber);
        void SetInputPortDelay(double delay, string port = null);
    }

}
