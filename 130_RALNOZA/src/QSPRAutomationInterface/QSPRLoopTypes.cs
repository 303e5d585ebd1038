namespace RALNOZA.QSPRAutomationInterface
{
    /// <summary>
    /// Loop type codes a client passes to SetLoopType (0 to 4).
    /// </summary>
    public enum QSPRLoopTypes
    {
        lType_CountDown = 0,
        lType_Parameter = 3,
        lType_ParamAbort = 4
    }
}
