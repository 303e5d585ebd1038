/*
 * States a pass/fail loader can report, numbered zero to three.
 */
namespace RALNOZA.WPF.Controls.CustomControls
{
    public enum QPassFailLoaderState
    {
        Running = 0,
        Passed = 1,
        Failed = 2,
        Stopped = 3
    }
}
