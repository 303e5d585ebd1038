// The comparer reads the tree files through the QTM application's (129's) classes, and names three
// of their sections by the names of its own version.
global using RALNOZA.QTMApplication;
global using RALNOZA.QTMApplication.Registry;
global using QsprMiscShared.Utilities;
global using ThePlugInConfig = RALNOZA.QTMApplication.PluginConfig;
global using WConfig = RALNOZA.QsprShared.Config.WorkspaceConfig;
global using TheRegistry = RALNOZA.QTMApplication.Registry.QTMRegistry;
