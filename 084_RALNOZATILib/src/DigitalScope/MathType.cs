namespace RALNOZA.TILib.DigitalScope
{
    /// <summary>
    /// Selects how a math waveform is computed.
    /// </summary>
    public enum MathType
    {
        DUAL,  // normal math type - full complement of supported functions
        FFT,   // Fast Fourier Transform
        ADVanced,  // Advanced Math
    }
}
