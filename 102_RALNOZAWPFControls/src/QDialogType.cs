/*
 * Dialog kinds with explicit values: Normal is zero, Warning is one.
 */
namespace RALNOZA.WPF.Controls
{
    public enum QDialogType
    {
        Normal = 0,
        Warning = 1
    }
}
