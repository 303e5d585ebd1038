namespace RALNOZA.TILib.RFSwitch
{
    /// <summary>
    /// The two throws of an SPDT switch: the common port connected to port 1 or to port 2.
    /// </summary>
    public enum SwitchPosition
    {
        pos1 = 1,
        pos2 = 2
    }
}
