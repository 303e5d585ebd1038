/*
 * Enumerations that label usage records. UsageDataSource names the tool area that produced a
 * record, and UsageDataSourceAction names what was done, such as open, save, diff or a command.
 * Neither enumeration sets explicit values, so numbers follow declaration order from zero, and
 * reordering or inserting members changes them.
 */
namespace RALNOZA.QRCT.ModuleLib.UsageLogger
{
    public enum UsageDataSource
    {
        ANONYMOUS,
        QRCT4_FRAMEWORK,
        PLATFORM_CONFIG,
        RFC,
        RFC_GPIO,
        RFC_LTE_TIMING,
        CAL_PARAM,
        PA_PARAM,
        TX_APT_PARAM,
        NV_ENGINE,        
        FTM_RF_VERIFY,        
        FTM_RF_DEBUG,
        QLINK,
        WLAN,
        BT,
        TEST_SERVER,
        FTM_NS,
        FTM_LEGACY,
        IQ_PLOT
    }
    
    
    public enum UsageDataSourceAction
    {
        APP_CUSTOM_ACTION,
        UNKONOWN,
        OPEN,
        SAVE,        
        COPY_PASTE,
        TAB_CHANGE,
        DIFF,        
        DRAG_DROP,
        FTM_COMMAND,
        NON_FTM_COMMAND,
        PANEL_UI,
        PANEL_UI_LOAD,
        PANEL_UI_SAVE,
        WORKFLOW
    }
}
