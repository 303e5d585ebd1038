namespace RALNOZA.TILib.SpectrumAnalyzer
{
    // This interface is used for modelling IQ capture functions - Stingray Specific N9080A / N9081A
    public interface ISpectrumAnalyzer_IqCapture : ISpectrumAnalyzer
    {
        void ActivateIqAnalyzer();
        void SetIqCaptureTriggerMode(SA_IQ_CAPTURE_TRIGGER_MODE mode);
        void GetIqCaptureData(double sampleRate, int numSamples, bool attenAutoFlag, double atten, double refLevel, 
            out double[] Idata, out double[] Qdata);
    }
    #if false // SA_IQ_CAPTURE_TRIGGER_MODE is also defined in ISpectrumAnalyzerTypes.cs; that copy is built
    public enum SA_IQ_CAPTURE_TRIGGER_MODE
    {
        SA_IQ_AUTO = 0,
        SA_IQ_INT = 1,
        SA_IQ_EXT1 = 2,
        SA_IQ_SARM = 3
    }
    #endif
}
