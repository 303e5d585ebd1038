namespace RALNOZA.WPF.Controls.CustomControls
{
    /// <summary>
    /// Public counterpart of RALNOZA.WPF.Controls.QDialogType, with the same member names in the
    /// same order.
    /// </summary>
    public enum QDialogType
    {
        Normal,
        Warning
    }
}
