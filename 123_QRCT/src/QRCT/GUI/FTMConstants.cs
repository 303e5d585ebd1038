namespace QRCT.GUI
{
    /// <summary>
    /// Each name carries its decimal value, so CMD_CODE_59 is 0x3B and CMD_CODE_75 is 0x4B.
    /// </summary>
    public enum COMMAND_CODE_ENUM
    {
        CMD_CODE_59 = 0x3B,
        CMD_CODE_75 = 0x4B
    }

    public enum CONTROL_MODE_ENUM
    {
        MODE_OFFLINE_A_F = 0,    // Offline analog
        MODE_OFFLINE_D_F = 1,    // HDR 1xEV-DO
        MODE_RESET_F = 2,  // Reset DMSS.
        MODE_FTM_F = 3,          // DM FTS mode
        MODE_ONLINE_F = 4     // DMSS online state
    }
}
