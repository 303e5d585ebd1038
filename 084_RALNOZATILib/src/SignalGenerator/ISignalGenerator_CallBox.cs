/*
 * Adds connector routing, typed by the spectrum-analyzer ConnectionConfiguration enum, and
 * input/output loss correction to the base generator contract.
 */
using RALNOZA.TILib.SpectrumAnalyzer;

namespace RALNOZA.TILib.SignalGenerator
{
    public interface ISignalGenerator_CallBox : ISignalGenerator
    {
        void SetConnectorConfiguration(ConnectionConfiguration conf);
        void DisableInOutCorrection();
        void SetOutputCorrection(double loss);
    }
}
