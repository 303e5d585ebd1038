/*
 * Waveform data encodings: ASCII, or binary signed or unsigned in either byte order.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum WaveformEncoding
    {
        ASCII,
        BinarySignedMSBFirst,
        BinaryUnsignedMSBFirst,
        BinarySignedLSBFirst,
        BinaryUnsignedLSBFirst,
    }
}
