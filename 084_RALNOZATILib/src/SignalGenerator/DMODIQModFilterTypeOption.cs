/*
 * Three IQ modulation filter settings, with THRough last as value two.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum DMODIQModFilterTypeOption
    {
        Filter2e6,
        Filter40e6,
        THRough
    }
}
