// Written for the build: the first commit uses MultiLanguageManger.CommonResource (the QMSCT strings)
// but holds neither the class nor its .resx. A strongly typed resource class over CommonResource.resx.
namespace MultiLanguageManger
{
    public class CommonResource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("MultiLanguageManger.CommonResource", typeof(CommonResource).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string AppConfiguration { get { return ResourceManager.GetString("AppConfiguration", Culture); } }
        public static string BoxMsgAbortPortSetup { get { return ResourceManager.GetString("BoxMsgAbortPortSetup", Culture); } }
        public static string BoxMsgAddRegistryKeyFailed { get { return ResourceManager.GetString("BoxMsgAddRegistryKeyFailed", Culture); } }
        public static string BoxMsgColOverrange { get { return ResourceManager.GetString("BoxMsgColOverrange", Culture); } }
        public static string BoxMsgConfigDiagPortFailed { get { return ResourceManager.GetString("BoxMsgConfigDiagPortFailed", Culture); } }
        public static string BoxMsgConfigNameInvalid { get { return ResourceManager.GetString("BoxMsgConfigNameInvalid", Culture); } }
        public static string BoxMsgConfigNameIsNull { get { return ResourceManager.GetString("BoxMsgConfigNameIsNull", Culture); } }
        public static string BoxMsgConfirmClose { get { return ResourceManager.GetString("BoxMsgConfirmClose", Culture); } }
        public static string BoxMsgConfirmToSave { get { return ResourceManager.GetString("BoxMsgConfirmToSave", Culture); } }
        public static string BoxMsgConnectDevice { get { return ResourceManager.GetString("BoxMsgConnectDevice", Culture); } }
        public static string BoxMsgConvertConfigFile { get { return ResourceManager.GetString("BoxMsgConvertConfigFile", Culture); } }
        public static string BoxMsgConvertConfigFileFailed { get { return ResourceManager.GetString("BoxMsgConvertConfigFileFailed", Culture); } }
        public static string BoxMsgConvertedFilePath { get { return ResourceManager.GetString("BoxMsgConvertedFilePath", Culture); } }
        public static string BoxMsgDiagPortNotFound { get { return ResourceManager.GetString("BoxMsgDiagPortNotFound", Culture); } }
        public static string BoxMsgDisconnectDevices { get { return ResourceManager.GetString("BoxMsgDisconnectDevices", Culture); } }
        public static string BoxMsgDisplayedPanelWarning { get { return ResourceManager.GetString("BoxMsgDisplayedPanelWarning", Culture); } }
        public static string BoxMsgDuplicateDataFound { get { return ResourceManager.GetString("BoxMsgDuplicateDataFound", Culture); } }
        public static string BoxMsgDuplicateGV { get { return ResourceManager.GetString("BoxMsgDuplicateGV", Culture); } }
        public static string BoxMsgEDLPortNotFound { get { return ResourceManager.GetString("BoxMsgEDLPortNotFound", Culture); } }
        public static string BoxMsgEngModeUsage { get { return ResourceManager.GetString("BoxMsgEngModeUsage", Culture); } }
        public static string BoxMsgFailToFindExec { get { return ResourceManager.GetString("BoxMsgFailToFindExec", Culture); } }
        public static string BoxMsgFailToFindPCFGArg { get { return ResourceManager.GetString("BoxMsgFailToFindPCFGArg", Culture); } }
        public static string BoxMsgFailToSaveNewProduct { get { return ResourceManager.GetString("BoxMsgFailToSaveNewProduct", Culture); } }
        public static string BoxMsgFailToSaveNewStation { get { return ResourceManager.GetString("BoxMsgFailToSaveNewStation", Culture); } }
        public static string BoxMsgFailToSaveProduct { get { return ResourceManager.GetString("BoxMsgFailToSaveProduct", Culture); } }
        public static string BoxMsgFailToSaveStation { get { return ResourceManager.GetString("BoxMsgFailToSaveStation", Culture); } }
        public static string BoxMsgFailedToGetDualPorts { get { return ResourceManager.GetString("BoxMsgFailedToGetDualPorts", Culture); } }
        public static string BoxMsgFailedToGetPortNum { get { return ResourceManager.GetString("BoxMsgFailedToGetPortNum", Culture); } }
        public static string BoxMsgFileNameUsage { get { return ResourceManager.GetString("BoxMsgFileNameUsage", Culture); } }
        public static string BoxMsgGVNameInvalid { get { return ResourceManager.GetString("BoxMsgGVNameInvalid", Culture); } }
        public static string BoxMsgInvalidTimeout { get { return ResourceManager.GetString("BoxMsgInvalidTimeout", Culture); } }
        public static string BoxMsgKillProcessFailed { get { return ResourceManager.GetString("BoxMsgKillProcessFailed", Culture); } }
        public static string BoxMsgManualUrl { get { return ResourceManager.GetString("BoxMsgManualUrl", Culture); } }
        public static string BoxMsgMaxPortValue { get { return ResourceManager.GetString("BoxMsgMaxPortValue", Culture); } }
        public static string BoxMsgNotEnoughPort { get { return ResourceManager.GetString("BoxMsgNotEnoughPort", Culture); } }
        public static string BoxMsgPanelNumOverrange { get { return ResourceManager.GetString("BoxMsgPanelNumOverrange", Culture); } }
        public static string BoxMsgPanelOverrange { get { return ResourceManager.GetString("BoxMsgPanelOverrange", Culture); } }
        public static string BoxMsgPdfNotFound { get { return ResourceManager.GetString("BoxMsgPdfNotFound", Culture); } }
        public static string BoxMsgProductConfigExist { get { return ResourceManager.GetString("BoxMsgProductConfigExist", Culture); } }
        public static string BoxMsgQsprNotFound { get { return ResourceManager.GetString("BoxMsgQsprNotFound", Culture); } }
        public static string BoxMsgRequireRootFolder { get { return ResourceManager.GetString("BoxMsgRequireRootFolder", Culture); } }
        public static string BoxMsgResetStationYield { get { return ResourceManager.GetString("BoxMsgResetStationYield", Culture); } }
        public static string BoxMsgSaveSuccessfully { get { return ResourceManager.GetString("BoxMsgSaveSuccessfully", Culture); } }
        public static string BoxMsgSecondPortLost { get { return ResourceManager.GetString("BoxMsgSecondPortLost", Culture); } }
        public static string BoxMsgSettingNotApplied { get { return ResourceManager.GetString("BoxMsgSettingNotApplied", Culture); } }
        public static string BoxMsgSettingNotSaved { get { return ResourceManager.GetString("BoxMsgSettingNotSaved", Culture); } }
        public static string BoxMsgSetupUsbFlags { get { return ResourceManager.GetString("BoxMsgSetupUsbFlags", Culture); } }
        public static string BoxMsgStationConfigExist { get { return ResourceManager.GetString("BoxMsgStationConfigExist", Culture); } }
        public static string BoxMsgTestIsRunning { get { return ResourceManager.GetString("BoxMsgTestIsRunning", Culture); } }
        public static string BoxMsgTimeExpired { get { return ResourceManager.GetString("BoxMsgTimeExpired", Culture); } }
        public static string BoxMsgTreeChanged { get { return ResourceManager.GetString("BoxMsgTreeChanged", Culture); } }
        public static string BoxMsgTreeNotFound { get { return ResourceManager.GetString("BoxMsgTreeNotFound", Culture); } }
        public static string BoxMsgUseDefultConfig { get { return ResourceManager.GetString("BoxMsgUseDefultConfig", Culture); } }
        public static string BoxTitleQmsctUsage { get { return ResourceManager.GetString("BoxTitleQmsctUsage", Culture); } }
        public static string BoxTitleRogueProcesses { get { return ResourceManager.GetString("BoxTitleRogueProcesses", Culture); } }
        public static string BoxTitleSetupUsbFlags { get { return ResourceManager.GetString("BoxTitleSetupUsbFlags", Culture); } }
        public static string BoxTitleTestIsRunning { get { return ResourceManager.GetString("BoxTitleTestIsRunning", Culture); } }
        public static string BoxTitleWarning { get { return ResourceManager.GetString("BoxTitleWarning", Culture); } }
        public static string BoxTittleAbortPortSetup { get { return ResourceManager.GetString("BoxTittleAbortPortSetup", Culture); } }
        public static string BoxTittleDisplayedPanelWarning { get { return ResourceManager.GetString("BoxTittleDisplayedPanelWarning", Culture); } }
        public static string BoxTittleDuplicateDataFound { get { return ResourceManager.GetString("BoxTittleDuplicateDataFound", Culture); } }
        public static string BoxTittlePanelPortMismatch { get { return ResourceManager.GetString("BoxTittlePanelPortMismatch", Culture); } }
        public static string BoxTittleQmsctUsage { get { return ResourceManager.GetString("BoxTittleQmsctUsage", Culture); } }
        public static string BoxTittleRogueProcesses { get { return ResourceManager.GetString("BoxTittleRogueProcesses", Culture); } }
        public static string BoxTittleSecondPortLost { get { return ResourceManager.GetString("BoxTittleSecondPortLost", Culture); } }
        public static string BoxTittleSettingNotSaved { get { return ResourceManager.GetString("BoxTittleSettingNotSaved", Culture); } }
        public static string BoxTittleTestIsRunning { get { return ResourceManager.GetString("BoxTittleTestIsRunning", Culture); } }
        public static string BoxTittleTimeExpired { get { return ResourceManager.GetString("BoxTittleTimeExpired", Culture); } }
        public static string BoxTittleWarning { get { return ResourceManager.GetString("BoxTittleWarning", Culture); } }
        public static string BtnStatusAborted { get { return ResourceManager.GetString("BtnStatusAborted", Culture); } }
        public static string BtnStatusConnectAUnit { get { return ResourceManager.GetString("BtnStatusConnectAUnit", Culture); } }
        public static string BtnStatusEnterSn { get { return ResourceManager.GetString("BtnStatusEnterSn", Culture); } }
        public static string BtnStatusFail { get { return ResourceManager.GetString("BtnStatusFail", Culture); } }
        public static string BtnStatusPass { get { return ResourceManager.GetString("BtnStatusPass", Culture); } }
        public static string BtnStatusQueued { get { return ResourceManager.GetString("BtnStatusQueued", Culture); } }
        public static string BtnStatusRunning { get { return ResourceManager.GetString("BtnStatusRunning", Culture); } }
        public static string BtnStop { get { return ResourceManager.GetString("BtnStop", Culture); } }
        public static string ButtonCancel { get { return ResourceManager.GetString("ButtonCancel", Culture); } }
        public static string ButtonEngineeringMode { get { return ResourceManager.GetString("ButtonEngineeringMode", Culture); } }
        public static string ButtonOK { get { return ResourceManager.GetString("ButtonOK", Culture); } }
        public static string Button_AbortSetupProcess { get { return ResourceManager.GetString("Button_AbortSetupProcess", Culture); } }
        public static string Button_Browse { get { return ResourceManager.GetString("Button_Browse", Culture); } }
        public static string Button_Exit { get { return ResourceManager.GetString("Button_Exit", Culture); } }
        public static string Button_ResetStationYield { get { return ResourceManager.GetString("Button_ResetStationYield", Culture); } }
        public static string Button_Save { get { return ResourceManager.GetString("Button_Save", Culture); } }
        public static string Button_SaveAsFile { get { return ResourceManager.GetString("Button_SaveAsFile", Culture); } }
        public static string Button_SkipToNext { get { return ResourceManager.GetString("Button_SkipToNext", Culture); } }
        public static string Button_SkipToPrev { get { return ResourceManager.GetString("Button_SkipToPrev", Culture); } }
        public static string Button_Start { get { return ResourceManager.GetString("Button_Start", Culture); } }
        public static string CheckBox_DisplayDebugMessages { get { return ResourceManager.GetString("CheckBox_DisplayDebugMessages", Culture); } }
        public static string CheckBox_GetSNFromEngine { get { return ResourceManager.GetString("CheckBox_GetSNFromEngine", Culture); } }
        public static string CheckBox_ManualPortSetup { get { return ResourceManager.GetString("CheckBox_ManualPortSetup", Culture); } }
        public static string CheckBox_PhyAddrMode { get { return ResourceManager.GetString("CheckBox_PhyAddrMode", Culture); } }
        public static string CheckBox_QmsctStartsServerUponStartup { get { return ResourceManager.GetString("CheckBox_QmsctStartsServerUponStartup", Culture); } }
        public static string CheckBox_SameColor { get { return ResourceManager.GetString("CheckBox_SameColor", Culture); } }
        public static string DropBox_LangCH { get { return ResourceManager.GetString("DropBox_LangCH", Culture); } }
        public static string DropBox_LangEN { get { return ResourceManager.GetString("DropBox_LangEN", Culture); } }
        public static string ErrMsgDuplicatedPortFound { get { return ResourceManager.GetString("ErrMsgDuplicatedPortFound", Culture); } }
        public static string ErrMsgLoadConfigFileFailed { get { return ResourceManager.GetString("ErrMsgLoadConfigFileFailed", Culture); } }
        public static string FormShortcutOptions { get { return ResourceManager.GetString("FormShortcutOptions", Culture); } }
        public static string GroupBox_ConfigControls { get { return ResourceManager.GetString("GroupBox_ConfigControls", Culture); } }
        public static string GroupBox_ImageLocation { get { return ResourceManager.GetString("GroupBox_ImageLocation", Culture); } }
        public static string GroupBox_Option { get { return ResourceManager.GetString("GroupBox_Option", Culture); } }
        public static string GroupBox_PortSetupOptions { get { return ResourceManager.GetString("GroupBox_PortSetupOptions", Culture); } }
        public static string GroupBox_Ports { get { return ResourceManager.GetString("GroupBox_Ports", Culture); } }
        public static string GroupBox_Process { get { return ResourceManager.GetString("GroupBox_Process", Culture); } }
        public static string GroupBox_Scheduling { get { return ResourceManager.GetString("GroupBox_Scheduling", Culture); } }
        public static string GroupBox_SkipToPanel { get { return ResourceManager.GetString("GroupBox_SkipToPanel", Culture); } }
        public static string GroupBox_StartProcess { get { return ResourceManager.GetString("GroupBox_StartProcess", Culture); } }
        public static string GroupBox_Status { get { return ResourceManager.GetString("GroupBox_Status", Culture); } }
        public static string LabelMode { get { return ResourceManager.GetString("LabelMode", Culture); } }
        public static string LabelPortDetectionKeyWord { get { return ResourceManager.GetString("LabelPortDetectionKeyWord", Culture); } }
        public static string LabelShortcut { get { return ResourceManager.GetString("LabelShortcut", Culture); } }
        public static string Label_Language { get { return ResourceManager.GetString("Label_Language", Culture); } }
        public static string Label_NumOfUnits { get { return ResourceManager.GetString("Label_NumOfUnits", Culture); } }
        public static string Label_XttTimeout { get { return ResourceManager.GetString("Label_XttTimeout", Culture); } }
        public static string LblImageFolder { get { return ResourceManager.GetString("LblImageFolder", Culture); } }
        public static string LblInstructions { get { return ResourceManager.GetString("LblInstructions", Culture); } }
        public static string LblVersion { get { return ResourceManager.GetString("LblVersion", Culture); } }
        public static string LingoutFailMsg { get { return ResourceManager.GetString("LingoutFailMsg", Culture); } }
        public static string LogoutMsg { get { return ResourceManager.GetString("LogoutMsg", Culture); } }
        public static string LogoutTitle { get { return ResourceManager.GetString("LogoutTitle", Culture); } }
        public static string MenuFile { get { return ResourceManager.GetString("MenuFile", Culture); } }
        public static string MenuFileExit { get { return ResourceManager.GetString("MenuFileExit", Culture); } }
        public static string MenuFileLogin { get { return ResourceManager.GetString("MenuFileLogin", Culture); } }
        public static string MenuFileLogout { get { return ResourceManager.GetString("MenuFileLogout", Culture); } }
        public static string MenuFileSecurityConfiguration { get { return ResourceManager.GetString("MenuFileSecurityConfiguration", Culture); } }
        public static string MenuHelp { get { return ResourceManager.GetString("MenuHelp", Culture); } }
        public static string MenuHelpAboutQMSCT { get { return ResourceManager.GetString("MenuHelpAboutQMSCT", Culture); } }
        public static string MenuHelpQMSCTHelp { get { return ResourceManager.GetString("MenuHelpQMSCTHelp", Culture); } }
        public static string MenuOptions { get { return ResourceManager.GetString("MenuOptions", Culture); } }
        public static string MenuOptionsHideAllQspr { get { return ResourceManager.GetString("MenuOptionsHideAllQspr", Culture); } }
        public static string MenuOptionsShowAllQspr { get { return ResourceManager.GetString("MenuOptionsShowAllQspr", Culture); } }
        public static string MenuSetup { get { return ResourceManager.GetString("MenuSetup", Culture); } }
        public static string MenuSetupConfiguration { get { return ResourceManager.GetString("MenuSetupConfiguration", Culture); } }
        public static string PanelStatAvgTestTime { get { return ResourceManager.GetString("PanelStatAvgTestTime", Culture); } }
        public static string PanelStatFailed { get { return ResourceManager.GetString("PanelStatFailed", Culture); } }
        public static string PanelStatPassed { get { return ResourceManager.GetString("PanelStatPassed", Culture); } }
        public static string PanelStatTestTime { get { return ResourceManager.GetString("PanelStatTestTime", Culture); } }
        public static string PanelStatTotalUpTime { get { return ResourceManager.GetString("PanelStatTotalUpTime", Culture); } }
        public static string PanelStatYield { get { return ResourceManager.GetString("PanelStatYield", Culture); } }
        public static string RadioButton_SinglePortSetup { get { return ResourceManager.GetString("RadioButton_SinglePortSetup", Culture); } }
        public static string RadioButton_TwoPortSetup { get { return ResourceManager.GetString("RadioButton_TwoPortSetup", Culture); } }
        public static string SetupAborted { get { return ResourceManager.GetString("SetupAborted", Culture); } }
        public static string SetupCompleted { get { return ResourceManager.GetString("SetupCompleted", Culture); } }
        public static string lblGlobalVariable { get { return ResourceManager.GetString("lblGlobalVariable", Culture); } }
        public static string lblInputGVName { get { return ResourceManager.GetString("lblInputGVName", Culture); } }
        public static string lblInputGVValue { get { return ResourceManager.GetString("lblInputGVValue", Culture); } }
        public static string lblInputProductFile { get { return ResourceManager.GetString("lblInputProductFile", Culture); } }
        public static string lblInputStationFile { get { return ResourceManager.GetString("lblInputStationFile", Culture); } }
        public static string lblInstructions { get { return ResourceManager.GetString("lblInstructions", Culture); } }
        public static string lblProduct { get { return ResourceManager.GetString("lblProduct", Culture); } }
        public static string lblRootFolder { get { return ResourceManager.GetString("lblRootFolder", Culture); } }
        public static string lblTestPlanPath { get { return ResourceManager.GetString("lblTestPlanPath", Culture); } }
        public static string lblVersion { get { return ResourceManager.GetString("lblVersion", Culture); } }
        public static string tabProduct { get { return ResourceManager.GetString("tabProduct", Culture); } }
        public static string tabStation { get { return ResourceManager.GetString("tabStation", Culture); } }
    }
}
