/*
 * File formats for waveforms, with Internal as the zero default.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum WaveformFileFormat
    {
        Internal,
        MATHCad,
        MATLab,
        SpreadSheetCsv,
        SpreadSheetTxt,
    }
}
