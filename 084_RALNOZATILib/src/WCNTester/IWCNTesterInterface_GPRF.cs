/*
 * Declares a general-purpose RF analyzer setup, with statistics defaulting to 10, and an output
 * power reading.
 */
namespace RALNOZA.TILib.WCNTester
{
    public interface IWCNTesterInterface_GPRF
    {
        void SetGPRFVSA(double frequency, double refLevel, double externalAttenuation, int statistics=10);
        double Measure_OutputPower_GPRF();
    }
}
