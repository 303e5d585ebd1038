/*
 * Builds the main window: five tool panes tabbed in one top dock area, a two-row menu and toolbar,
 * a six-panel status bar, and tabbed MDI children.
 */
using System;
using Infragistics.Win;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using Infragistics.Win.UltraWinEditors;
using System.Management;
using System.Linq;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabbedMdi;

namespace RALNOZA.QTMApplication
{
    public partial class QTM : System.Windows.Forms.Form, Infragistics.Win.IUIElementCreationFilter
    {
        /// <summary>
        /// All settings are applied between the BeginInit/SuspendLayout calls and their matching
        /// EndInit/ResumeLayout calls, so layout runs after every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QTM));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("39816c7d-d8d1-49bd-b288-21ef124b746e"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("a246e5cd-c550-4b0b-99e5-96e7cf006384"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane3 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, new System.Guid("19864d2d-20b7-4b0b-a862-a2e402aebe5a"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("14fabe5e-ec63-4d28-a43c-7ae34bf720b4"), new System.Guid("a246e5cd-c550-4b0b-99e5-96e7cf006384"), -1, new System.Guid("19864d2d-20b7-4b0b-a862-a2e402aebe5a"), 3);
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("5c67bdd4-dc2c-4236-8a49-d868ef08e8f4"), new System.Guid("99470aef-1b4e-4662-a311-ee2be21c0887"), 0, new System.Guid("19864d2d-20b7-4b0b-a862-a2e402aebe5a"), 2);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("82e9f54a-ed2c-4371-a087-939dd950e5bd"), new System.Guid("b4dbb862-d24a-4e22-a625-a64d7ab09aad"), 0, new System.Guid("19864d2d-20b7-4b0b-a862-a2e402aebe5a"), 1);
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane4 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("5766f76f-216c-435b-b79f-31c7f5337f3f"), new System.Guid("39816c7d-d8d1-49bd-b288-21ef124b746e"), -1, new System.Guid("19864d2d-20b7-4b0b-a862-a2e402aebe5a"), -1);
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane5 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("9cbc3e07-e807-4789-956d-d034d73d87e9"), new System.Guid("5ac6265b-82dd-45b7-9b11-53c098e0f2f1"), 0, new System.Guid("19864d2d-20b7-4b0b-a862-a2e402aebe5a"), 0);
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane4 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("5ac6265b-82dd-45b7-9b11-53c098e0f2f1"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane5 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("b4dbb862-d24a-4e22-a625-a64d7ab09aad"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane6 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("99470aef-1b4e-4662-a311-ee2be21c0887"));
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance progressFillAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel5 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel6 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet("WindowLayout");
            Infragistics.Win.UltraWinToolbars.UltraToolbar mainMenuToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MainMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mainFileMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mainEditMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mainDebugEditMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("DebugEdit");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mainTestResultsEditMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("TestResultsEdit");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mainViewMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mainTestsMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tests");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mainDebugMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Debug");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mainTargetsMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Targets");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mainOptionsMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Options");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mainWindowsMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Windows");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mainToolsMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool mainHelpMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
            Infragistics.Win.UltraWinToolbars.UltraToolbar toolbarToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Toolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbNew = new Infragistics.Win.UltraWinToolbars.ButtonTool("New");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbOpen = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbSave = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbCut = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbPaste = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbDebugCut = new Infragistics.Win.UltraWinToolbars.ButtonTool("DebugCut");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbDebugCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("DebugCopy");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbDebugPaste = new Infragistics.Win.UltraWinToolbars.ButtonTool("DebugPaste");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbTestResultsCut = new Infragistics.Win.UltraWinToolbars.ButtonTool("TestResultsCut");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbTestResultsCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("TestResultsCopy");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbTestResultsPaste = new Infragistics.Win.UltraWinToolbars.ButtonTool("TestResultsPaste");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbRunTree = new Infragistics.Win.UltraWinToolbars.ButtonTool("Run Tree");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbPause = new Infragistics.Win.UltraWinToolbars.ButtonTool("Pause");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbStopTree = new Infragistics.Win.UltraWinToolbars.ButtonTool("Stop Tree");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbDVTTest = new Infragistics.Win.UltraWinToolbars.ButtonTool("DVTTest");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbAbort = new Infragistics.Win.UltraWinToolbars.ButtonTool("Abort");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbShowStaticView = new Infragistics.Win.UltraWinToolbars.ButtonTool("Show Static View of Parameters");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbSynchronize = new Infragistics.Win.UltraWinToolbars.ButtonTool("Synchronize");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbLogin = new Infragistics.Win.UltraWinToolbars.ButtonTool("Login");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbQsprHelp = new Infragistics.Win.UltraWinToolbars.ButtonTool("QSPR Help");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbElberiaHelp = new Infragistics.Win.UltraWinToolbars.ButtonTool("ELBERIA Help");
            Infragistics.Win.UltraWinToolbars.ButtonTool tbCustomLink = new Infragistics.Win.UltraWinToolbars.ButtonTool("CustomLink");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool fileMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool fileNew = new Infragistics.Win.UltraWinToolbars.ButtonTool("New");
            Infragistics.Win.UltraWinToolbars.ButtonTool fileOpen = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open");
            Infragistics.Win.UltraWinToolbars.ButtonTool fileSave = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.UltraWinToolbars.ButtonTool fileSaveAsTestPlan = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save as Test Plan");
            Infragistics.Win.UltraWinToolbars.ButtonTool fileSaveAs = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveAs");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool fileRecentFiles = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Recent Files");
            Infragistics.Win.UltraWinToolbars.ButtonTool fileExit = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool editMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit");
            Infragistics.Win.UltraWinToolbars.ButtonTool editCut = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
            Infragistics.Win.UltraWinToolbars.ButtonTool editCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
            Infragistics.Win.UltraWinToolbars.ButtonTool editPaste = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
            Infragistics.Win.UltraWinToolbars.ButtonTool editDelete = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool editNewFolder = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Folder");
            Infragistics.Win.UltraWinToolbars.ButtonTool editLoopSetup = new Infragistics.Win.UltraWinToolbars.ButtonTool("Loop Setup");
            Infragistics.Win.UltraWinToolbars.ButtonTool editSearchSetting = new Infragistics.Win.UltraWinToolbars.ButtonTool("SearchSetting");
            Infragistics.Win.UltraWinToolbars.ButtonTool editSearch = new Infragistics.Win.UltraWinToolbars.ButtonTool("Search");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool testMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tests");
            Infragistics.Win.UltraWinToolbars.ButtonTool testsRunTree = new Infragistics.Win.UltraWinToolbars.ButtonTool("Run Tree");
            Infragistics.Win.UltraWinToolbars.ButtonTool testsStopTree = new Infragistics.Win.UltraWinToolbars.ButtonTool("Stop Tree");
            Infragistics.Win.UltraWinToolbars.ButtonTool testsSynchronize = new Infragistics.Win.UltraWinToolbars.ButtonTool("Synchronize");
            Infragistics.Win.UltraWinToolbars.StateButtonTool testsSimulationMode = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Simulation Mode", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool viewMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
            Infragistics.Win.UltraWinToolbars.ButtonTool viewResetTreeIcons = new Infragistics.Win.UltraWinToolbars.ButtonTool("Reset Tree Icons");
            Infragistics.Win.UltraWinToolbars.ButtonTool viewResetTestFolderIcons = new Infragistics.Win.UltraWinToolbars.ButtonTool("Reset Test/Folder Icons");
            Infragistics.Win.UltraWinToolbars.ButtonTool viewClearDebugWindows = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear Debug Windows");
            Infragistics.Win.UltraWinToolbars.ButtonTool viewClearTestResults = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear Test Results");
            Infragistics.Win.UltraWinToolbars.ButtonTool viewClearStatusBar = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear Status Bar");
            Infragistics.Win.UltraWinToolbars.StateButtonTool viewShowStatusBar = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowStatusBar", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool viewShowStaticView = new Infragistics.Win.UltraWinToolbars.ButtonTool("Show Static View of Parameters");
            Infragistics.Win.UltraWinToolbars.ButtonTool viewShowParameters = new Infragistics.Win.UltraWinToolbars.ButtonTool("Show Parameters");
            Infragistics.Win.UltraWinToolbars.ButtonTool viewResetAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("Reset All");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool targetMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Targets");
            Infragistics.Win.UltraWinToolbars.ButtonTool targetsAddDll = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add DLL");
            Infragistics.Win.UltraWinToolbars.ButtonTool targetsDeleteDll = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete DLL");
            Infragistics.Win.UltraWinToolbars.ButtonTool targetsLoadDll = new Infragistics.Win.UltraWinToolbars.ButtonTool("Load DLL");
            Infragistics.Win.UltraWinToolbars.ButtonTool targetsUnloadDll = new Infragistics.Win.UltraWinToolbars.ButtonTool("UnLoad DLL");
            Infragistics.Win.UltraWinToolbars.ButtonTool targetsRegisterTree = new Infragistics.Win.UltraWinToolbars.ButtonTool("RegisterTree");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool optionsMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Options");
            Infragistics.Win.UltraWinToolbars.ButtonTool optionsEditConfig = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit Work Space Configuration");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool helpMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
            Infragistics.Win.UltraWinToolbars.ButtonTool helpAbout = new Infragistics.Win.UltraWinToolbars.ButtonTool("About QSPR");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool helpTutorials = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tutorials");
            Infragistics.Win.UltraWinToolbars.ButtonTool helpQsprHelp = new Infragistics.Win.UltraWinToolbars.ButtonTool("QSPR Help");
            Infragistics.Win.UltraWinToolbars.ButtonTool helpElberiaHelp = new Infragistics.Win.UltraWinToolbars.ButtonTool("ELBERIA Help");
            Infragistics.Win.UltraWinToolbars.ButtonTool helpMessageUI = new Infragistics.Win.UltraWinToolbars.ButtonTool("MessageUI");
            Infragistics.Win.UltraWinToolbars.ButtonTool newButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("New");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool open_file = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool save_toolbar = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool saveAsToolbar = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveAs");
            Infragistics.Win.UltraWinToolbars.ButtonTool exitButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
            Infragistics.Win.UltraWinToolbars.ButtonTool cut = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool copy = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool paste = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool showStatusBar = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowStatusBar", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool runTest = new Infragistics.Win.UltraWinToolbars.ButtonTool("Run Test");
            Infragistics.Win.UltraWinToolbars.ButtonTool deleteTest = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool loopSetupTest = new Infragistics.Win.UltraWinToolbars.ButtonTool("Loop Setup");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool addTarget = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add DLL");
            Infragistics.Win.UltraWinToolbars.ButtonTool loadTarget = new Infragistics.Win.UltraWinToolbars.ButtonTool("Load DLL");
            Infragistics.Win.UltraWinToolbars.ButtonTool newFolderTest = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Folder");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool registerTree = new Infragistics.Win.UltraWinToolbars.ButtonTool("RegisterTree");
            Infragistics.Win.UltraWinToolbars.ButtonTool stop = new Infragistics.Win.UltraWinToolbars.ButtonTool("Stop Tree");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool showStaticViewParamsToolbarButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("Show Static View of Parameters");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool showParamsButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Show Parameters");
            Infragistics.Win.UltraWinToolbars.ButtonTool qsprHelp = new Infragistics.Win.UltraWinToolbars.ButtonTool("QSPR Help");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool elberiaHelp = new Infragistics.Win.UltraWinToolbars.ButtonTool("ELBERIA Help");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool synchr = new Infragistics.Win.UltraWinToolbars.ButtonTool("Synchronize");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool cyneniaCreateEditConfig = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit Work Space Configuration");
            Infragistics.Win.UltraWinToolbars.ButtonTool run = new Infragistics.Win.UltraWinToolbars.ButtonTool("Run Tree");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool recentFilesMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Recent Files");
            Infragistics.Win.UltraWinToolbars.ButtonTool stopTest = new Infragistics.Win.UltraWinToolbars.ButtonTool("Stop Test");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool debugEditMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("DebugEdit");
            Infragistics.Win.UltraWinToolbars.ButtonTool debugEditCut = new Infragistics.Win.UltraWinToolbars.ButtonTool("DebugCut");
            Infragistics.Win.UltraWinToolbars.ButtonTool debugEditCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("DebugCopy");
            Infragistics.Win.UltraWinToolbars.ButtonTool debugEditPaste = new Infragistics.Win.UltraWinToolbars.ButtonTool("DebugPaste");
            Infragistics.Win.UltraWinToolbars.ButtonTool debugcut = new Infragistics.Win.UltraWinToolbars.ButtonTool("DebugCut");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool debugcopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("DebugCopy");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool debugpaste = new Infragistics.Win.UltraWinToolbars.ButtonTool("DebugPaste");
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool testResultsEditMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("TestResultsEdit");
            Infragistics.Win.UltraWinToolbars.ButtonTool testResultsEditCut = new Infragistics.Win.UltraWinToolbars.ButtonTool("TestResultsCut");
            Infragistics.Win.UltraWinToolbars.ButtonTool testResultsEditCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("TestResultsCopy");
            Infragistics.Win.UltraWinToolbars.ButtonTool testResultsEditPaste = new Infragistics.Win.UltraWinToolbars.ButtonTool("TestResultsPaste");
            Infragistics.Win.UltraWinToolbars.ButtonTool testResultsCut = new Infragistics.Win.UltraWinToolbars.ButtonTool("TestResultsCut");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool testResultsCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("TestResultsCopy");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool testResultsPaste = new Infragistics.Win.UltraWinToolbars.ButtonTool("TestResultsPaste");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool unloadTarget = new Infragistics.Win.UltraWinToolbars.ButtonTool("UnLoad DLL");
            Infragistics.Win.UltraWinToolbars.ButtonTool deleteTarget = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete DLL");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool WindowsMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Windows");
            Infragistics.Win.UltraWinToolbars.StateButtonTool windowsRestoreLayout = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Restore Window Layout", "WindowLayout");
            Infragistics.Win.UltraWinToolbars.StateButtonTool windowsTreeEditLayout = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Tree Edit Mode Layout", "WindowLayout");
            Infragistics.Win.UltraWinToolbars.StateButtonTool windowsTestResultsLayout = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Test Results Layout", "WindowLayout");
            Infragistics.Win.UltraWinToolbars.StateButtonTool windowsDebugLayout = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Debug Layout", "WindowLayout");
            Infragistics.Win.UltraWinToolbars.StateButtonTool windowsQspr2Layout = new Infragistics.Win.UltraWinToolbars.StateButtonTool("QSPR2.0 Window Layout", "WindowLayout");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool windowsCustomizeLayout = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Customize Window Layout");
            Infragistics.Win.UltraWinToolbars.ButtonTool clearDebugWindows = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear Debug Windows");
            Infragistics.Win.UltraWinToolbars.ButtonTool clearTestResults = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear Test Results");
            Infragistics.Win.UltraWinToolbars.ButtonTool resetTestTreeIcons = new Infragistics.Win.UltraWinToolbars.ButtonTool("Reset Tree Icons");
            Infragistics.Win.UltraWinToolbars.ButtonTool resetAllButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Reset All");
            Infragistics.Win.UltraWinToolbars.ButtonTool clearStatusBar = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear Status Bar");
            Infragistics.Win.UltraWinToolbars.ButtonTool abort = new Infragistics.Win.UltraWinToolbars.ButtonTool("Abort");
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool messageUI = new Infragistics.Win.UltraWinToolbars.ButtonTool("MessageUI");
            Infragistics.Win.UltraWinToolbars.StateButtonTool simulation = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Simulation Mode", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiAbout = new Infragistics.Win.UltraWinToolbars.ButtonTool("About QSPR");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolsMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolsCompareTrees = new Infragistics.Win.UltraWinToolbars.ButtonTool("Compare Test Trees");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolsSubmitBug = new Infragistics.Win.UltraWinToolbars.ButtonTool("Submit Bug");
            Infragistics.Win.UltraWinToolbars.ButtonTool comparecftrees = new Infragistics.Win.UltraWinToolbars.ButtonTool("Compare Test Trees");
            Infragistics.Win.UltraWinToolbars.ButtonTool submitBug = new Infragistics.Win.UltraWinToolbars.ButtonTool("Submit Bug");
            Infragistics.Win.UltraWinToolbars.ButtonTool pause = new Infragistics.Win.UltraWinToolbars.ButtonTool("Pause");
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool resume = new Infragistics.Win.UltraWinToolbars.ButtonTool("Resume");
            Infragistics.Win.UltraWinToolbars.ButtonTool chartingToolStripMenuItem = new Infragistics.Win.UltraWinToolbars.ButtonTool(CHARTING_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool cTS_DVTTreeToQSPRTreeConverterToolStripMenuItem = new Infragistics.Win.UltraWinToolbars.ButtonTool(CTS_DVT_TREE_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool loopingToolStripMenuItem = new Infragistics.Win.UltraWinToolbars.ButtonTool(LOOPING_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool parameterSettingToolStripMenuItem = new Infragistics.Win.UltraWinToolbars.ButtonTool(PARAMETER_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool testerConfigurationToolStripMenuItem = new Infragistics.Win.UltraWinToolbars.ButtonTool(TESTER_CONFIGURATION_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool testResultsToolStripMenuItem = new Infragistics.Win.UltraWinToolbars.ButtonTool(TEST_RESULTS_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool importingLinkingToolStripMenuItem = new Infragistics.Win.UltraWinToolbars.ButtonTool(IMPORTING_LINKING_KEY);
            Infragistics.Win.UltraWinToolbars.PopupMenuTool tutorialsToolStripMenuItem = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tutorials");
            Infragistics.Win.UltraWinToolbars.ButtonTool tutorialsParameter = new Infragistics.Win.UltraWinToolbars.ButtonTool(PARAMETER_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool tutorialsProperties = new Infragistics.Win.UltraWinToolbars.ButtonTool(PROPERTIES_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool tutorialsLooping = new Infragistics.Win.UltraWinToolbars.ButtonTool(LOOPING_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool tutorialsImportingLinking = new Infragistics.Win.UltraWinToolbars.ButtonTool(IMPORTING_LINKING_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool tutorialsTesterConfiguration = new Infragistics.Win.UltraWinToolbars.ButtonTool(TESTER_CONFIGURATION_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool tutorialsTestResults = new Infragistics.Win.UltraWinToolbars.ButtonTool(TEST_RESULTS_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool tutorialsCharting = new Infragistics.Win.UltraWinToolbars.ButtonTool(CHARTING_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool tutorialsAddingRemoteTarget = new Infragistics.Win.UltraWinToolbars.ButtonTool(ADDING_REMOTE_TARGET_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool tutorialsAddingScripts = new Infragistics.Win.UltraWinToolbars.ButtonTool(ADDING_SCRIPTS_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool tutorialsCtsDvtTree = new Infragistics.Win.UltraWinToolbars.ButtonTool(CTS_DVT_TREE_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool properties2ToolStripMenuItem = new Infragistics.Win.UltraWinToolbars.ButtonTool(PROPERTIES_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool addScripts = new Infragistics.Win.UltraWinToolbars.ButtonTool(ADDING_SCRIPTS_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool addRemoteTarget = new Infragistics.Win.UltraWinToolbars.ButtonTool(ADDING_REMOTE_TARGET_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool login = new Infragistics.Win.UltraWinToolbars.ButtonTool("Login");
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool customlink = new Infragistics.Win.UltraWinToolbars.ButtonTool("CustomLink");
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool dVTTest = new Infragistics.Win.UltraWinToolbars.ButtonTool("DVTTest");
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool resetTestFolderIconsSubMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("Reset Test/Folder Icons");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool debugMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Debug");
            Infragistics.Win.UltraWinToolbars.ButtonTool debugDeleteAllBreakpoints = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteAllBreakpoints");
            Infragistics.Win.UltraWinToolbars.ButtonTool debugEnableAllBreakpoints = new Infragistics.Win.UltraWinToolbars.ButtonTool("Enable All Breakpoints");
            Infragistics.Win.UltraWinToolbars.ButtonTool debugDisableAllBreakpoints = new Infragistics.Win.UltraWinToolbars.ButtonTool("Disable All Breakpoints");
            Infragistics.Win.UltraWinToolbars.ButtonTool deleteAllBreakpoints = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteAllBreakpoints");
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool enableAllBreakpoints = new Infragistics.Win.UltraWinToolbars.ButtonTool("Enable All Breakpoints");
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool disableAllbreakpoints = new Infragistics.Win.UltraWinToolbars.ButtonTool("Disable All Breakpoints");
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool findTestSetting = new Infragistics.Win.UltraWinToolbars.ButtonTool("Search");
            Infragistics.Win.UltraWinToolbars.ButtonTool findRequest = new Infragistics.Win.UltraWinToolbars.ButtonTool("SearchSetting");
            Infragistics.Win.UltraWinToolbars.StateButtonTool treeEditModeLayout = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Tree Edit Mode Layout", "WindowLayout");
            Infragistics.Win.UltraWinToolbars.StateButtonTool testResultsLayout = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Test Results Layout", "WindowLayout");
            Infragistics.Win.UltraWinToolbars.StateButtonTool QSPR2LayoutButton = new Infragistics.Win.UltraWinToolbars.StateButtonTool("QSPR2.0 Window Layout", "WindowLayout");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool customizeLayout = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Customize Window Layout");
            Infragistics.Win.UltraWinToolbars.StateButtonTool customizeRestoreLayout = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Restore Customized Layout", "WindowLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool customizeSaveLayout = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save As Customized Layout");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tslrestorecustomizedlayout = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Restore Customized Layout", "WindowLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool tslsaveascustomizedlayout = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save As Customized Layout");
            Infragistics.Win.UltraWinToolbars.StateButtonTool restoreFactoryDefaultLayout = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Restore Window Layout", "WindowLayout");
            Infragistics.Win.UltraWinToolbars.StateButtonTool debugLayout = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Debug Layout", "WindowLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool saveTestAsButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save as Test Plan");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonTool1");
            this.PropertiesWindowCollection = new RALNOZA.QTMApplication.PropertiesWindow();
            this.DebugWindowCollection = new RALNOZA.QTMApplication.DebugWinColl();
            this.UserWindowCollection = new RALNOZA.QTMApplication.UserWindowColl();
            this.TestTreeWindowCollection = new RALNOZA.QTMApplication.TestTreeWindow();
            this.TestResultsCollection = new RALNOZA.QTMApplication.TestResultsColl();
            this.ultraDockManager1 = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._QTMUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._QTMUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._QTMUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._QTMUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._QTMAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.dockableWindow5 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.ultraStatusBar1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.ultraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.imageListMenu = new System.Windows.Forms.ImageList(this.components);
            this._QTM_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._QTM_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._QTM_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._QTM_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraTabbedMdiManager1 = new Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager(this.components);
            this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea4 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea5 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea6 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea7 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).BeginInit();
            this.dockableWindow5.SuspendLayout();
            this.dockableWindow3.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            this.dockableWindow4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraStatusBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabbedMdiManager1)).BeginInit();
            this.dockableWindow1.SuspendLayout();
            this.windowDockingArea4.SuspendLayout();
            this.SuspendLayout();
            // 
            // PropertiesWindowCollection
            // 
            this.PropertiesWindowCollection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider.SetHelpKeyword(this.PropertiesWindowCollection, PROPERTIES_KEY);
            this.helpProvider.SetHelpNavigator(this.PropertiesWindowCollection, System.Windows.Forms.HelpNavigator.Index);
            this.helpProvider.SetHelpString(this.PropertiesWindowCollection, "");
            this.PropertiesWindowCollection.Location = new System.Drawing.Point(0, 26);
            this.PropertiesWindowCollection.Name = "PropertiesWindowCollection";
            this.PropertiesWindowCollection.Padding = new System.Windows.Forms.Padding(2);
            this.helpProvider.SetShowHelp(this.PropertiesWindowCollection, true);
            this.PropertiesWindowCollection.Size = new System.Drawing.Size(915, 254);
            this.PropertiesWindowCollection.TabIndex = 24;
            // 
            // DebugWindowCollection
            // 
            this.DebugWindowCollection.AutoScroll = true;
            this.helpProvider.SetHelpNavigator(this.DebugWindowCollection, System.Windows.Forms.HelpNavigator.TableOfContents);
            this.DebugWindowCollection.Location = new System.Drawing.Point(0, 26);
            this.DebugWindowCollection.Name = "DebugWindowCollection";
            this.helpProvider.SetShowHelp(this.DebugWindowCollection, true);
            this.DebugWindowCollection.Size = new System.Drawing.Size(1011, 254);
            this.DebugWindowCollection.TabIndex = 17;
            // 
            // UserWindowCollection
            // 
            this.UserWindowCollection.Location = new System.Drawing.Point(0, 26);
            this.UserWindowCollection.Name = "UserWindowCollection";
            this.UserWindowCollection.Size = new System.Drawing.Size(924, 254);
            this.UserWindowCollection.TabIndex = 34;
            // 
            // TestTreeWindowCollection
            // 
            this.TestTreeWindowCollection.AllowDrop = true;
            this.TestTreeWindowCollection.AllPluginConfigInfo = ((System.Collections.ArrayList)(resources.GetObject("TestTreeWindowCollection.AllPluginConfigInfo")));
            this.helpProvider.SetHelpKeyword(this.TestTreeWindowCollection, "Tree Creation");
            this.helpProvider.SetHelpNavigator(this.TestTreeWindowCollection, System.Windows.Forms.HelpNavigator.Index);
            this.helpProvider.SetHelpString(this.TestTreeWindowCollection, "");
            this.TestTreeWindowCollection.Location = new System.Drawing.Point(0, 26);
            this.TestTreeWindowCollection.Name = "TestTreeWindowCollection";
            this.helpProvider.SetShowHelp(this.TestTreeWindowCollection, true);
            this.TestTreeWindowCollection.Size = new System.Drawing.Size(1011, 254);
            this.TestTreeWindowCollection.TabIndex = 19;
            this.TestTreeWindowCollection.TreeChanged = false;
            this.TestTreeWindowCollection.OnTTDPluginMenu += new RALNOZA.QTMApplication.TestTreeWindow.TTDPluginMenuDelegate(this.TestTreeWindowCollection_OnTTDPluginMenu);
            this.TestTreeWindowCollection.NodeSelectedDel = this.OnNodeSelect;
            // 
            // TestResultsCollection
            // 
            this.TestResultsCollection.AllPluginConfigInfo = ((System.Collections.ArrayList)(resources.GetObject("TestResultsCollection.AllPluginConfigInfo")));
            this.helpProvider.SetHelpKeyword(this.TestResultsCollection, TEST_RESULTS_KEY);
            this.helpProvider.SetHelpNavigator(this.TestResultsCollection, System.Windows.Forms.HelpNavigator.Index);
            this.TestResultsCollection.Location = new System.Drawing.Point(0, 26);
            this.TestResultsCollection.Name = "TestResultsCollection";
            this.helpProvider.SetShowHelp(this.TestResultsCollection, true);
            this.TestResultsCollection.Size = new System.Drawing.Size(914, 254);
            this.TestResultsCollection.TabIndex = 9;
            // 
            // ultraDockManager1
            // 
            this.ultraDockManager1.DefaultPaneSettings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane1.DockedBefore = new System.Guid("a246e5cd-c550-4b0b-99e5-96e7cf006384");
            dockAreaPane1.FloatingLocation = new System.Drawing.Point(458, 337);
            dockAreaPane1.Size = new System.Drawing.Size(538, 367);
            dockAreaPane2.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockAreaPane2.DockedBefore = new System.Guid("19864d2d-20b7-4b0b-a862-a2e402aebe5a");
            dockAreaPane2.FloatingLocation = new System.Drawing.Point(454, 381);
            dockAreaPane2.Size = new System.Drawing.Size(369, 302);
            dockAreaPane3.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockAreaPane3.DockedBefore = new System.Guid("5ac6265b-82dd-45b7-9b11-53c098e0f2f1");
            dockAreaPane3.FloatingLocation = new System.Drawing.Point(458, 337);
            dockableControlPane1.Control = this.PropertiesWindowCollection;
            dockableControlPane1.FlyoutSize = new System.Drawing.Size(241, 211);
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(560, 80, 176, 184);
            dockableControlPane1.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            appearance1.Image = resources.GetObject("appearance1.Image");
            dockableControlPane1.Settings.Appearance = appearance1;
            dockableControlPane1.Size = new System.Drawing.Size(1011, 282);
            dockableControlPane1.Text = PROPERTIES_KEY;
            dockableControlPane2.Control = this.DebugWindowCollection;
            dockableControlPane2.FlyoutSize = new System.Drawing.Size(312, 211);
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(384, 104, 344, 334);
            dockableControlPane2.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.True;
            appearance2.Image = resources.GetObject("appearance2.Image");
            dockableControlPane2.Settings.Appearance = appearance2;
            dockableControlPane2.Size = new System.Drawing.Size(1011, 282);
            dockableControlPane2.Text = "Debug Windows";
            dockableControlPane3.Control = this.UserWindowCollection;
            dockableControlPane3.FlyoutSize = new System.Drawing.Size(-1, 277);
            dockableControlPane3.OriginalControlBounds = new System.Drawing.Rectangle(576, 200, 144, 152);
            appearance3.Image = resources.GetObject("appearance3.Image");
            dockableControlPane3.Settings.Appearance = appearance3;
            dockableControlPane3.Size = new System.Drawing.Size(1011, 282);
            dockableControlPane3.Text = "User Collection";
            dockableControlPane4.Control = this.TestTreeWindowCollection;
            dockableControlPane4.OriginalControlBounds = new System.Drawing.Rectangle(16, 128, 541, 235);
            appearance4.Image = resources.GetObject("appearance4.Image");
            dockableControlPane4.Settings.Appearance = appearance4;
            dockableControlPane4.Size = new System.Drawing.Size(1011, 282);
            dockableControlPane4.Text = "Test Tree";
            dockableControlPane5.Control = this.TestResultsCollection;
            dockableControlPane5.FlyoutSize = new System.Drawing.Size(-1, 289);
            dockableControlPane5.OriginalControlBounds = new System.Drawing.Rectangle(184, 120, 624, 266);
            dockableControlPane5.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane5.Settings.AllowResize = Infragistics.Win.DefaultableBoolean.True;
            appearance5.Image = resources.GetObject("appearance5.Image");
            dockableControlPane5.Settings.Appearance = appearance5;
            appearance6.Image = resources.GetObject("appearance6.Image");
            dockableControlPane5.Settings.TabAppearance = appearance6;
            dockableControlPane5.Size = new System.Drawing.Size(1011, 282);
            dockableControlPane5.Text = TEST_RESULTS_KEY;
            dockAreaPane3.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1,
            dockableControlPane2,
            dockableControlPane3,
            dockableControlPane4,
            dockableControlPane5});
            dockAreaPane3.SelectedTabIndex = 1;
            dockAreaPane3.Size = new System.Drawing.Size(1011, 302);
            dockAreaPane4.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockAreaPane4.DockedBefore = new System.Guid("b4dbb862-d24a-4e22-a625-a64d7ab09aad");
            dockAreaPane4.FloatingLocation = new System.Drawing.Point(378, 327);
            dockAreaPane4.Size = new System.Drawing.Size(384, 302);
            dockAreaPane5.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockAreaPane5.DockedBefore = new System.Guid("99470aef-1b4e-4662-a311-ee2be21c0887");
            dockAreaPane5.FloatingLocation = new System.Drawing.Point(742, 218);
            dockAreaPane5.Size = new System.Drawing.Size(384, 302);
            dockAreaPane6.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockAreaPane6.FloatingLocation = new System.Drawing.Point(581, 280);
            dockAreaPane6.Size = new System.Drawing.Size(384, 302);
            this.ultraDockManager1.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1,
            dockAreaPane2,
            dockAreaPane3,
            dockAreaPane4,
            dockAreaPane5,
            dockAreaPane6});
            this.ultraDockManager1.DragWindowColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.ultraDockManager1.HostControl = this;
            this.ultraDockManager1.ShowCloseButton = false;
            this.ultraDockManager1.ShowDisabledButtons = false;
            this.ultraDockManager1.SplitterBarWidth = 4;
            this.ultraDockManager1.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio2005;
            // 
            // _QTMUnpinnedTabAreaLeft
            // 
            this._QTMUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._QTMUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._QTMUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 50);
            this._QTMUnpinnedTabAreaLeft.Name = "_QTMUnpinnedTabAreaLeft";
            this._QTMUnpinnedTabAreaLeft.Owner = this.ultraDockManager1;
            this._QTMUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 494);
            this._QTMUnpinnedTabAreaLeft.TabIndex = 10;
            // 
            // _QTMUnpinnedTabAreaRight
            // 
            this._QTMUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._QTMUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._QTMUnpinnedTabAreaRight.Location = new System.Drawing.Point(1011, 50);
            this._QTMUnpinnedTabAreaRight.Name = "_QTMUnpinnedTabAreaRight";
            this._QTMUnpinnedTabAreaRight.Owner = this.ultraDockManager1;
            this._QTMUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 494);
            this._QTMUnpinnedTabAreaRight.TabIndex = 11;
            // 
            // _QTMUnpinnedTabAreaTop
            // 
            this._QTMUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._QTMUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._QTMUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 50);
            this._QTMUnpinnedTabAreaTop.Name = "_QTMUnpinnedTabAreaTop";
            this._QTMUnpinnedTabAreaTop.Owner = this.ultraDockManager1;
            this._QTMUnpinnedTabAreaTop.Size = new System.Drawing.Size(1011, 0);
            this._QTMUnpinnedTabAreaTop.TabIndex = 12;
            // 
            // _QTMUnpinnedTabAreaBottom
            // 
            this._QTMUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._QTMUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._QTMUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 544);
            this._QTMUnpinnedTabAreaBottom.Name = "_QTMUnpinnedTabAreaBottom";
            this._QTMUnpinnedTabAreaBottom.Owner = this.ultraDockManager1;
            this._QTMUnpinnedTabAreaBottom.Size = new System.Drawing.Size(1011, 0);
            this._QTMUnpinnedTabAreaBottom.TabIndex = 13;
            // 
            // _QTMAutoHideControl
            // 
            this._QTMAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._QTMAutoHideControl.Location = new System.Drawing.Point(0, 341);
            this._QTMAutoHideControl.Name = "_QTMAutoHideControl";
            this._QTMAutoHideControl.Owner = this.ultraDockManager1;
            this._QTMAutoHideControl.Size = new System.Drawing.Size(880, 293);
            this._QTMAutoHideControl.TabIndex = 14;
            // 
            // dockableWindow5
            // 
            this.dockableWindow5.Controls.Add(this.PropertiesWindowCollection);
            this.dockableWindow5.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow5.Name = "dockableWindow5";
            this.dockableWindow5.Owner = this.ultraDockManager1;
            this.dockableWindow5.Size = new System.Drawing.Size(915, 282);
            this.dockableWindow5.TabIndex = 81;
            // 
            // dockableWindow3
            // 
            this.dockableWindow3.Controls.Add(this.DebugWindowCollection);
            this.dockableWindow3.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow3.Name = "dockableWindow3";
            this.dockableWindow3.Owner = this.ultraDockManager1;
            this.dockableWindow3.Size = new System.Drawing.Size(1011, 282);
            this.dockableWindow3.TabIndex = 82;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.UserWindowCollection);
            this.dockableWindow2.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.ultraDockManager1;
            this.dockableWindow2.Size = new System.Drawing.Size(924, 282);
            this.dockableWindow2.TabIndex = 83;
            // 
            // dockableWindow4
            // 
            this.dockableWindow4.Controls.Add(this.TestTreeWindowCollection);
            this.dockableWindow4.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow4.Name = "dockableWindow4";
            this.dockableWindow4.Owner = this.ultraDockManager1;
            this.dockableWindow4.Size = new System.Drawing.Size(1011, 282);
            this.dockableWindow4.TabIndex = 84;
            // 
            // ultraStatusBar1
            // 
            this.helpProvider.SetHelpKeyword(this.ultraStatusBar1, "Status Bar");
            this.helpProvider.SetHelpNavigator(this.ultraStatusBar1, System.Windows.Forms.HelpNavigator.Index);
            this.ultraStatusBar1.Location = new System.Drawing.Point(0, 544);
            this.ultraStatusBar1.Name = "ultraStatusBar1";
            ultraStatusPanel1.AccessibleName = "Progress";
            ultraStatusPanel1.Key = "Progress";
            progressFillAppearance.AlphaLevel = ((short)(255));
            ultraStatusPanel1.ProgressBarInfo.FillAppearance = progressFillAppearance;
            ultraStatusPanel1.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Progress;
            ultraStatusPanel1.Visible = false;
            ultraStatusPanel1.Width = 200;
            ultraStatusPanel2.AccessibleName = "Test Name";
            ultraStatusPanel2.Key = "testName";
            ultraStatusPanel2.MarqueeInfo.Delay = 30;
            ultraStatusPanel2.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            ultraStatusPanel2.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Marquee;
            ultraStatusPanel2.Text = "No Test Running...";
            ultraStatusPanel2.Width = 166;
            ultraStatusPanel3.AccessibleName = "Debug";
            ultraStatusPanel3.Key = "debug";
            ultraStatusPanel3.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            ultraStatusPanel3.Text = "Messages";
            ultraStatusPanel3.Width = 138;
            ultraStatusPanel4.AccessibleName = "Loop";
            ultraStatusPanel4.Key = "loop";
            ultraStatusPanel4.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            ultraStatusPanel4.Text = "Loop Conditions";
            ultraStatusPanel4.Width = 179;
            ultraStatusPanel5.AccessibleName = "Unit Name";
            ultraStatusPanel5.Key = "unitName";
            ultraStatusPanel5.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            ultraStatusPanel5.Text = "Unit Name";
            ultraStatusPanel5.Width = 179;
            ultraStatusPanel6.AccessibleName = "PluginStatus";
            ultraStatusPanel6.Key = "PluginStatus";
            ultraStatusPanel6.MarqueeInfo.Delay = 30;
            ultraStatusPanel6.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            ultraStatusPanel6.ToolTipText = "Shows Plugin\'s Status Information";
            this.ultraStatusBar1.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3,
            ultraStatusPanel4,
            ultraStatusPanel5,
            ultraStatusPanel6});
            this.helpProvider.SetShowHelp(this.ultraStatusBar1, true);
            this.ultraStatusBar1.Size = new System.Drawing.Size(1011, 23);
            this.ultraStatusBar1.TabIndex = 24;
            this.ultraStatusBar1.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Standard;
            this.ultraStatusBar1.WrapText = false;
            this.ultraStatusBar1.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.ultraStatusBar1_MouseEnterElement);
            this.ultraStatusBar1.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.ultraStatusBar1_MouseLeaveElement);
            // 
            // ultraToolbarsManager
            // 
            this.ultraToolbarsManager.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.True;
            this.ultraToolbarsManager.DesignerFlags = 1;
            this.ultraToolbarsManager.DockWithinContainer = this;
            this.ultraToolbarsManager.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager.ImageListSmall = this.imageListMenu;
            this.ultraToolbarsManager.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ultraToolbarsManager.OptionSets.Add(optionSet1);
            this.ultraToolbarsManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager.ShowShortcutsInToolTips = true;
            this.ultraToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            mainMenuToolbar.DockedColumn = 0;
            mainMenuToolbar.DockedRow = 0;
            mainMenuToolbar.IsMainMenuBar = true;
            mainMenuToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            mainFileMenu,
            mainEditMenu,
            mainDebugEditMenu,
            mainTestResultsEditMenu,
            mainViewMenu,
            mainTestsMenu,
            mainDebugMenu,
            mainTargetsMenu,
            mainOptionsMenu,
            mainWindowsMenu,
            mainToolsMenu,
            mainHelpMenu});
            mainMenuToolbar.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            mainMenuToolbar.Text = "MainMenu";
            toolbarToolbar.DockedColumn = 0;
            toolbarToolbar.DockedRow = 1;
            tbCut.InstanceProps.IsFirstInGroup = true;
            tbDebugCut.InstanceProps.IsFirstInGroup = true;
            tbTestResultsCut.InstanceProps.IsFirstInGroup = true;
            tbRunTree.InstanceProps.IsFirstInGroup = true;
            tbShowStaticView.InstanceProps.IsFirstInGroup = true;
            tbLogin.InstanceProps.IsFirstInGroup = true;
            tbElberiaHelp.InstanceProps.IsFirstInGroup = true;
            toolbarToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            tbNew,
            tbOpen,
            tbSave,
            tbCut,
            tbCopy,
            tbPaste,
            tbDebugCut,
            tbDebugCopy,
            tbDebugPaste,
            tbTestResultsCut,
            tbTestResultsCopy,
            tbTestResultsPaste,
            tbRunTree,
            tbPause,
            tbStopTree,
            tbDVTTest,
            tbAbort,
            tbShowStaticView,
            tbSynchronize,
            tbLogin,
            tbQsprHelp,
            tbElberiaHelp,
            tbCustomLink});
            toolbarToolbar.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            toolbarToolbar.Text = "Toolbar";
            this.ultraToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            mainMenuToolbar,
            toolbarToolbar});
            this.ultraToolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            appearance7.Image = resources.GetObject("appearance7.Image");
            fileMenu.SharedPropsInternal.AppearancesLarge.Appearance = appearance7;
            fileMenu.SharedPropsInternal.Caption = "&File";
            fileMenu.SharedPropsInternal.Category = "MainMenu";
            fileRecentFiles.InstanceProps.IsFirstInGroup = true;
            fileExit.InstanceProps.IsFirstInGroup = true;
            fileMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            fileNew,
            fileOpen,
            fileSave,
            fileSaveAsTestPlan,
            fileSaveAs,
            fileRecentFiles,
            fileExit});
            editMenu.SharedPropsInternal.Caption = "&Edit";
            editMenu.SharedPropsInternal.Category = "MainMenu";
            editCut.InstanceProps.IsFirstInGroup = true;
            editDelete.InstanceProps.IsFirstInGroup = true;
            editNewFolder.InstanceProps.IsFirstInGroup = true;
            editLoopSetup.InstanceProps.IsFirstInGroup = true;
            editMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            editCut,
            editCopy,
            editPaste,
            editDelete,
            editNewFolder,
            editLoopSetup,
            editSearchSetting,
            editSearch});
            testMenu.SharedPropsInternal.Caption = "&Tests";
            testMenu.SharedPropsInternal.Category = "MainMenu";
            testsSynchronize.InstanceProps.IsFirstInGroup = true;
            testsSimulationMode.InstanceProps.IsFirstInGroup = true;
            testsSimulationMode.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            testMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            testsRunTree,
            testsStopTree,
            testsSynchronize,
            testsSimulationMode});
            viewMenu.SharedPropsInternal.Caption = "&View";
            viewMenu.SharedPropsInternal.Category = "MainMenu";
            viewClearStatusBar.InstanceProps.IsFirstInGroup = true;
            viewShowStatusBar.Checked = true;
            viewShowStatusBar.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            viewShowStaticView.InstanceProps.IsFirstInGroup = true;
            viewResetAll.InstanceProps.IsFirstInGroup = true;
            viewMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            viewResetTreeIcons,
            viewResetTestFolderIcons,
            viewClearDebugWindows,
            viewClearTestResults,
            viewClearStatusBar,
            viewShowStatusBar,
            viewShowStaticView,
            viewShowParameters,
            viewResetAll});
            targetMenu.SharedPropsInternal.Caption = "Tar&gets";
            targetMenu.SharedPropsInternal.Category = "MainMenu";
            targetMenu.SharedPropsInternal.Visible = false;
            targetsAddDll.InstanceProps.IsFirstInGroup = true;
            targetsLoadDll.InstanceProps.IsFirstInGroup = true;
            targetsRegisterTree.InstanceProps.IsFirstInGroup = true;
            targetMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            targetsAddDll,
            targetsDeleteDll,
            targetsLoadDll,
            targetsUnloadDll,
            targetsRegisterTree});
            optionsMenu.SharedPropsInternal.Caption = "&Options";
            optionsMenu.SharedPropsInternal.Category = "MainMenu";
            optionsMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            optionsEditConfig});
            helpMenu.SharedPropsInternal.Caption = "&Help";
            helpMenu.SharedPropsInternal.Category = "MainMenu";
            helpTutorials.InstanceProps.IsFirstInGroup = true;
            helpMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            helpAbout,
            helpTutorials,
            helpQsprHelp,
            helpElberiaHelp,
            helpMessageUI});
            appearance8.Image = resources.GetObject("appearance8.Image");
            newButton.SharedPropsInternal.AppearancesSmall.Appearance = appearance8;
            newButton.SharedPropsInternal.Caption = "&New";
            newButton.SharedPropsInternal.Category = "File";
            newButton.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            appearance9.Image = resources.GetObject("appearance9.Image");
            open_file.SharedPropsInternal.AppearancesSmall.Appearance = appearance9;
            open_file.SharedPropsInternal.Caption = "&Open";
            open_file.SharedPropsInternal.Category = "File";
            open_file.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            appearance10.Image = resources.GetObject("appearance10.Image");
            save_toolbar.SharedPropsInternal.AppearancesSmall.Appearance = appearance10;
            save_toolbar.SharedPropsInternal.Caption = "&Save";
            save_toolbar.SharedPropsInternal.Category = "File";
            save_toolbar.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            saveAsToolbar.SharedPropsInternal.Caption = "Save&As";
            saveAsToolbar.SharedPropsInternal.Category = "File";
            exitButton.SharedPropsInternal.Caption = "E&xit";
            exitButton.SharedPropsInternal.Category = "File";
            exitButton.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftX;
            appearance11.Image = resources.GetObject("appearance11.Image");
            cut.SharedPropsInternal.AppearancesSmall.Appearance = appearance11;
            cut.SharedPropsInternal.Caption = "Cu&t";
            cut.SharedPropsInternal.Category = "Edit";
            cut.SharedPropsInternal.Enabled = false;
            cut.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            appearance12.Image = resources.GetObject("appearance12.Image");
            copy.SharedPropsInternal.AppearancesSmall.Appearance = appearance12;
            copy.SharedPropsInternal.Caption = "&Copy";
            copy.SharedPropsInternal.Category = "Edit";
            copy.SharedPropsInternal.Enabled = false;
            copy.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            appearance13.Image = resources.GetObject("appearance13.Image");
            paste.SharedPropsInternal.AppearancesSmall.Appearance = appearance13;
            paste.SharedPropsInternal.Caption = "&Paste";
            paste.SharedPropsInternal.Category = "Edit";
            paste.SharedPropsInternal.Enabled = false;
            paste.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            showStatusBar.Checked = true;
            showStatusBar.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            showStatusBar.SharedPropsInternal.Caption = "Show Status Bar";
            showStatusBar.SharedPropsInternal.Category = "View";
            showStatusBar.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
            runTest.SharedPropsInternal.Caption = "&Run Test";
            runTest.SharedPropsInternal.Category = "Tests";
            runTest.SharedPropsInternal.Enabled = false;
            deleteTest.SharedPropsInternal.Caption = "&Delete";
            deleteTest.SharedPropsInternal.Category = "Edit";
            deleteTest.SharedPropsInternal.Enabled = false;
            deleteTest.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlDel;
            appearance14.Image = resources.GetObject("appearance14.Image");
            loopSetupTest.SharedPropsInternal.AppearancesSmall.Appearance = appearance14;
            loopSetupTest.SharedPropsInternal.Caption = "&Loop Setup";
            loopSetupTest.SharedPropsInternal.Category = "Edit";
            loopSetupTest.SharedPropsInternal.Enabled = false;
            loopSetupTest.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
            addTarget.SharedPropsInternal.Caption = "Add &DLL";
            addTarget.SharedPropsInternal.Category = "Target";
            addTarget.SharedPropsInternal.Enabled = false;
            loadTarget.SharedPropsInternal.Caption = "&Load DLL";
            loadTarget.SharedPropsInternal.Category = "Target";
            loadTarget.SharedPropsInternal.Enabled = false;
            appearance15.Image = resources.GetObject("appearance15.Image");
            newFolderTest.SharedPropsInternal.AppearancesSmall.Appearance = appearance15;
            newFolderTest.SharedPropsInternal.Caption = "New &Folder";
            newFolderTest.SharedPropsInternal.Category = "Edit";
            newFolderTest.SharedPropsInternal.Enabled = false;
            registerTree.SharedPropsInternal.Caption = "&Register Tree";
            registerTree.SharedPropsInternal.Category = "Target";
            registerTree.SharedPropsInternal.Enabled = false;
            appearance16.Image = resources.GetObject("appearance16.Image");
            stop.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
            stop.SharedPropsInternal.Caption = "&Stop Tree";
            stop.SharedPropsInternal.Category = "Tests";
            stop.SharedPropsInternal.Enabled = false;
            stop.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.ShiftF5;
            appearance17.Image = resources.GetObject("appearance17.Image");
            showStaticViewParamsToolbarButton.SharedPropsInternal.AppearancesSmall.Appearance = appearance17;
            showStaticViewParamsToolbarButton.SharedPropsInternal.Caption = "Show Static View of Parameters";
            showStaticViewParamsToolbarButton.SharedPropsInternal.Category = "View";
            showStaticViewParamsToolbarButton.SharedPropsInternal.Enabled = false;
            showStaticViewParamsToolbarButton.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            showParamsButtonTool.SharedPropsInternal.Caption = "Show Parameters";
            showParamsButtonTool.SharedPropsInternal.Category = "View";
            showParamsButtonTool.SharedPropsInternal.Enabled = false;
            appearance18.Image = resources.GetObject("appearance18.Image");
            qsprHelp.SharedPropsInternal.AppearancesSmall.Appearance = appearance18;
            qsprHelp.SharedPropsInternal.Caption = "QSPR &Help";
            qsprHelp.SharedPropsInternal.Category = "Help";
            qsprHelp.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F1;
            appearance19.Image = resources.GetObject("appearance19.Image");
            elberiaHelp.SharedPropsInternal.AppearancesSmall.Appearance = appearance19;
            elberiaHelp.SharedPropsInternal.Caption = "ELBERIA Help";
            elberiaHelp.SharedPropsInternal.Category = "Help";
            appearance20.Image = resources.GetObject("appearance20.Image");
            synchr.SharedPropsInternal.AppearancesSmall.Appearance = appearance20;
            synchr.SharedPropsInternal.Caption = "&Synchronize";
            synchr.SharedPropsInternal.Category = "Options";
            synchr.SharedPropsInternal.Enabled = false;
            synchr.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F11;
            cyneniaCreateEditConfig.SharedPropsInternal.Caption = "Edit Configurations";
            cyneniaCreateEditConfig.SharedPropsInternal.Category = "Options";
            appearance21.Image = resources.GetObject("appearance21.Image");
            run.SharedPropsInternal.AppearancesSmall.Appearance = appearance21;
            run.SharedPropsInternal.Caption = "Run Tree";
            run.SharedPropsInternal.Category = "Tests";
            run.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F5;
            recentFilesMenu.SharedPropsInternal.Caption = "Recent Files";
            recentFilesMenu.SharedPropsInternal.Category = "File";
            stopTest.SharedPropsInternal.Caption = "Stop Test";
            stopTest.SharedPropsInternal.Category = "Tests";
            debugEditMenu.SharedPropsInternal.Caption = "&Edit";
            debugEditMenu.SharedPropsInternal.Category = "Debug";
            debugEditMenu.SharedPropsInternal.Visible = false;
            debugEditMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            debugEditCut,
            debugEditCopy,
            debugEditPaste});
            appearance22.Image = resources.GetObject("appearance22.Image");
            debugcut.SharedPropsInternal.AppearancesSmall.Appearance = appearance22;
            debugcut.SharedPropsInternal.Caption = "Cut";
            debugcut.SharedPropsInternal.Category = "Debug";
            debugcut.SharedPropsInternal.Visible = false;
            appearance23.Image = resources.GetObject("appearance23.Image");
            debugcopy.SharedPropsInternal.AppearancesSmall.Appearance = appearance23;
            debugcopy.SharedPropsInternal.Caption = "Copy";
            debugcopy.SharedPropsInternal.Category = "Debug";
            debugcopy.SharedPropsInternal.Visible = false;
            appearance24.Image = resources.GetObject("appearance24.Image");
            debugpaste.SharedPropsInternal.AppearancesSmall.Appearance = appearance24;
            debugpaste.SharedPropsInternal.Caption = "Paste";
            debugpaste.SharedPropsInternal.Category = "Debug";
            debugpaste.SharedPropsInternal.Enabled = false;
            debugpaste.SharedPropsInternal.Visible = false;
            testResultsEditMenu.SharedPropsInternal.Caption = "&Edit";
            testResultsEditMenu.SharedPropsInternal.Category = "TestResults";
            testResultsEditMenu.SharedPropsInternal.Visible = false;
            testResultsEditMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            testResultsEditCut,
            testResultsEditCopy,
            testResultsEditPaste});
            appearance25.Image = resources.GetObject("appearance25.Image");
            testResultsCut.SharedPropsInternal.AppearancesSmall.Appearance = appearance25;
            testResultsCut.SharedPropsInternal.Caption = "Cut";
            testResultsCut.SharedPropsInternal.Category = "TestResults";
            testResultsCut.SharedPropsInternal.Visible = false;
            appearance26.Image = resources.GetObject("appearance26.Image");
            testResultsCopy.SharedPropsInternal.AppearancesSmall.Appearance = appearance26;
            testResultsCopy.SharedPropsInternal.Caption = "Copy";
            testResultsCopy.SharedPropsInternal.Category = "TestResults";
            testResultsCopy.SharedPropsInternal.Visible = false;
            appearance27.Image = resources.GetObject("appearance27.Image");
            testResultsPaste.SharedPropsInternal.AppearancesSmall.Appearance = appearance27;
            testResultsPaste.SharedPropsInternal.Caption = "Paste";
            testResultsPaste.SharedPropsInternal.Category = "TestResults";
            testResultsPaste.SharedPropsInternal.Enabled = false;
            testResultsPaste.SharedPropsInternal.Visible = false;
            unloadTarget.SharedPropsInternal.Caption = "UnLoad DLL";
            unloadTarget.SharedPropsInternal.Category = "Target";
            unloadTarget.SharedPropsInternal.Enabled = false;
            deleteTarget.SharedPropsInternal.Caption = "Delete DLL";
            deleteTarget.SharedPropsInternal.Category = "Target";
            deleteTarget.SharedPropsInternal.Enabled = false;
            WindowsMenu.SharedPropsInternal.Caption = "&Windows";
            WindowsMenu.SharedPropsInternal.Category = "Windows";
            windowsRestoreLayout.InstanceProps.IsFirstInGroup = true;
            windowsTreeEditLayout.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            windowsTestResultsLayout.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            windowsDebugLayout.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            windowsQspr2Layout.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            windowsCustomizeLayout.InstanceProps.IsFirstInGroup = true;
            WindowsMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            windowsRestoreLayout,
            windowsTreeEditLayout,
            windowsTestResultsLayout,
            windowsDebugLayout,
            windowsQspr2Layout,
            windowsCustomizeLayout});
            clearDebugWindows.SharedPropsInternal.Caption = "Clear Debug Windows";
            clearDebugWindows.SharedPropsInternal.Category = "Windows";
            clearTestResults.SharedPropsInternal.Caption = "Clear Test Results";
            clearTestResults.SharedPropsInternal.Category = "Windows";
            resetTestTreeIcons.SharedPropsInternal.Caption = "Reset Tree Icons";
            resetTestTreeIcons.SharedPropsInternal.Category = "Windows";
            resetAllButtonTool.SharedPropsInternal.Caption = "Reset All";
            resetAllButtonTool.SharedPropsInternal.Category = "Windows";
            resetAllButtonTool.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlF3;
            clearStatusBar.SharedPropsInternal.Caption = "Clear Status Bar";
            clearStatusBar.SharedPropsInternal.Category = "View";
            appearance28.Image = resources.GetObject("appearance28.Image");
            abort.SharedPropsInternal.AppearancesSmall.Appearance = appearance28;
            abort.SharedPropsInternal.Caption = "Abort";
            abort.SharedPropsInternal.Category = "Tests";
            abort.SharedPropsInternal.Enabled = false;
            abort.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftA;
            messageUI.SharedPropsInternal.Caption = "MessageUI";
            messageUI.SharedPropsInternal.Category = "Help";
            messageUI.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftM;
            messageUI.SharedPropsInternal.Visible = false;
            simulation.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            simulation.SharedPropsInternal.Caption = "Simulation Mode";
            simulation.SharedPropsInternal.Category = "Tests";
            tsmiAbout.SharedPropsInternal.Caption = "About QSPR";
            tsmiAbout.SharedPropsInternal.Category = "Help";
            toolsMenu.SharedPropsInternal.Caption = "Tool&s";
            toolsMenu.SharedPropsInternal.Category = "Tools";
            toolsSubmitBug.InstanceProps.IsFirstInGroup = true;
            toolsMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            toolsCompareTrees,
            toolsSubmitBug});
            comparecftrees.SharedPropsInternal.Caption = "Compare Test Trees";
            comparecftrees.SharedPropsInternal.Category = "Tools";
            submitBug.SharedPropsInternal.Caption = "Submit Bug";
            submitBug.SharedPropsInternal.Category = "Tools";
            appearance29.Image = resources.GetObject("appearance29.Image");
            pause.SharedPropsInternal.AppearancesLarge.Appearance = appearance29;
            appearance30.Image = resources.GetObject("appearance30.Image");
            pause.SharedPropsInternal.AppearancesSmall.Appearance = appearance30;
            pause.SharedPropsInternal.Caption = "Pause";
            pause.SharedPropsInternal.Category = "Tests";
            pause.SharedPropsInternal.CustomizerCaption = "Pause";
            pause.SharedPropsInternal.Enabled = false;
            resume.SharedPropsInternal.Caption = "Resume";
            resume.SharedPropsInternal.Category = "Tests";
            resume.SharedPropsInternal.CustomizerCaption = "Resume";
            chartingToolStripMenuItem.SharedPropsInternal.Caption = CHARTING_KEY;
            chartingToolStripMenuItem.SharedPropsInternal.Category = "Tutorial";
            cTS_DVTTreeToQSPRTreeConverterToolStripMenuItem.SharedPropsInternal.Caption = "CTS-DVT Tree to QSPR Tree Converter";
            cTS_DVTTreeToQSPRTreeConverterToolStripMenuItem.SharedPropsInternal.Category = "Tutorial";
            loopingToolStripMenuItem.SharedPropsInternal.Caption = LOOPING_KEY;
            loopingToolStripMenuItem.SharedPropsInternal.Category = "Tutorial";
            parameterSettingToolStripMenuItem.SharedPropsInternal.Caption = "Parameter Setting";
            parameterSettingToolStripMenuItem.SharedPropsInternal.Category = "Tutorial";
            testerConfigurationToolStripMenuItem.SharedPropsInternal.Caption = TESTER_CONFIGURATION_KEY;
            testerConfigurationToolStripMenuItem.SharedPropsInternal.Category = "Tutorial";
            testResultsToolStripMenuItem.SharedPropsInternal.Caption = TEST_RESULTS_KEY;
            testResultsToolStripMenuItem.SharedPropsInternal.Category = "Tutorial";
            importingLinkingToolStripMenuItem.SharedPropsInternal.Caption = IMPORTING_LINKING_KEY;
            importingLinkingToolStripMenuItem.SharedPropsInternal.Category = "Tutorial";
            tutorialsToolStripMenuItem.SharedPropsInternal.Caption = "Tutorials";
            tutorialsToolStripMenuItem.SharedPropsInternal.Category = "Tutorial";
            tutorialsTesterConfiguration.InstanceProps.IsFirstInGroup = true;
            tutorialsAddingRemoteTarget.InstanceProps.IsFirstInGroup = true;
            tutorialsCtsDvtTree.InstanceProps.IsFirstInGroup = true;
            tutorialsToolStripMenuItem.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            tutorialsParameter,
            tutorialsProperties,
            tutorialsLooping,
            tutorialsImportingLinking,
            tutorialsTesterConfiguration,
            tutorialsTestResults,
            tutorialsCharting,
            tutorialsAddingRemoteTarget,
            tutorialsAddingScripts,
            tutorialsCtsDvtTree});
            properties2ToolStripMenuItem.SharedPropsInternal.Caption = PROPERTIES_KEY;
            properties2ToolStripMenuItem.SharedPropsInternal.Category = "Tutorial";
            addScripts.SharedPropsInternal.Caption = ADDING_SCRIPTS_KEY;
            addScripts.SharedPropsInternal.Category = "Tutorial";
            addRemoteTarget.SharedPropsInternal.Caption = ADDING_REMOTE_TARGET_KEY;
            addRemoteTarget.SharedPropsInternal.Category = "Tutorial";
            appearance31.Image = 16;
            login.SharedPropsInternal.AppearancesSmall.Appearance = appearance31;
            login.SharedPropsInternal.Caption = "Login";
            appearance32.Image = 17;
            customlink.SharedPropsInternal.AppearancesSmall.Appearance = appearance32;
            customlink.SharedPropsInternal.Caption = "CustomLink";
            customlink.SharedPropsInternal.Category = "Tools";
            customlink.SharedPropsInternal.ToolTipText = "User Defined App link";
            appearance33.Image = 18;
            dVTTest.SharedPropsInternal.AppearancesSmall.Appearance = appearance33;
            dVTTest.SharedPropsInternal.Caption = "DVTTest";
            dVTTest.SharedPropsInternal.Category = "Tests";
            dVTTest.SharedPropsInternal.CustomizerCaption = "DVT Test";
            resetTestFolderIconsSubMenu.SharedPropsInternal.Caption = "Reset Test/Folder Icons";
            resetTestFolderIconsSubMenu.SharedPropsInternal.Category = "View";
            debugMenu.SharedPropsInternal.Caption = "&Debug";
            debugMenu.SharedPropsInternal.Category = "MainMenu";
            debugMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            debugDeleteAllBreakpoints,
            debugEnableAllBreakpoints,
            debugDisableAllBreakpoints});
            appearance34.Image = resources.GetObject("appearance34.Image");
            deleteAllBreakpoints.SharedPropsInternal.AppearancesSmall.Appearance = appearance34;
            deleteAllBreakpoints.SharedPropsInternal.Caption = "Delete All Breakpoints";
            deleteAllBreakpoints.SharedPropsInternal.Category = "Debug";
            deleteAllBreakpoints.SharedPropsInternal.CustomizerCaption = "Delete All Breakpoints";
            deleteAllBreakpoints.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftF9;
            appearance35.Image = resources.GetObject("appearance35.Image");
            enableAllBreakpoints.SharedPropsInternal.AppearancesSmall.Appearance = appearance35;
            enableAllBreakpoints.SharedPropsInternal.Caption = "Enable All Breakpoints";
            enableAllBreakpoints.SharedPropsInternal.Category = "Debug";
            enableAllBreakpoints.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftF10;
            appearance36.Image = resources.GetObject("appearance36.Image");
            disableAllbreakpoints.SharedPropsInternal.AppearancesSmall.Appearance = appearance36;
            disableAllbreakpoints.SharedPropsInternal.Caption = "Disable All Breakpoints";
            disableAllbreakpoints.SharedPropsInternal.Category = "Debug";
            disableAllbreakpoints.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftF11;
            findTestSetting.SharedPropsInternal.Caption = "Search";
            findTestSetting.SharedPropsInternal.Category = "Edit";
            findTestSetting.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F3;
            findRequest.SharedPropsInternal.Caption = "Search Setting";
            findRequest.SharedPropsInternal.Category = "Edit";
            findRequest.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
            treeEditModeLayout.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            treeEditModeLayout.OptionSetKey = "WindowLayout";
            treeEditModeLayout.SharedPropsInternal.Caption = "Tree Edit Mode Layout";
            treeEditModeLayout.SharedPropsInternal.Category = "Windows";
            treeEditModeLayout.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
            testResultsLayout.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            testResultsLayout.OptionSetKey = "WindowLayout";
            testResultsLayout.SharedPropsInternal.Caption = "Test Results Layout";
            testResultsLayout.SharedPropsInternal.Category = "Windows";
            testResultsLayout.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
            QSPR2LayoutButton.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            QSPR2LayoutButton.OptionSetKey = "WindowLayout";
            QSPR2LayoutButton.SharedPropsInternal.Caption = "QSPR2.0 Window Layout";
            QSPR2LayoutButton.SharedPropsInternal.Category = "Windows";
            QSPR2LayoutButton.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.Ctrl2;
            customizeLayout.InstanceProps.IsFirstInGroup = true;
            customizeLayout.SharedPropsInternal.Caption = "Customize Window Layout";
            customizeLayout.SharedPropsInternal.Category = "Windows";
            customizeRestoreLayout.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            customizeLayout.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            customizeRestoreLayout,
            customizeSaveLayout});
            tslrestorecustomizedlayout.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            tslrestorecustomizedlayout.OptionSetKey = "WindowLayout";
            tslrestorecustomizedlayout.SharedPropsInternal.Caption = "Restore Customized Layout";
            tslrestorecustomizedlayout.SharedPropsInternal.Category = "Windows";
            tslsaveascustomizedlayout.SharedPropsInternal.Caption = "Save As Customized Layout";
            tslsaveascustomizedlayout.SharedPropsInternal.Category = "Windows";
            restoreFactoryDefaultLayout.OptionSetKey = "WindowLayout";
            restoreFactoryDefaultLayout.SharedPropsInternal.Caption = "Restore Window Layout";
            restoreFactoryDefaultLayout.SharedPropsInternal.Category = "Windows";
            restoreFactoryDefaultLayout.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
            debugLayout.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            debugLayout.OptionSetKey = "WindowLayout";
            debugLayout.SharedPropsInternal.Caption = "Debug Layout";
            debugLayout.SharedPropsInternal.Category = "Windows";
            debugLayout.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
            saveTestAsButtonTool.SharedPropsInternal.Caption = "Save as Test &Plan";
            saveTestAsButtonTool.SharedPropsInternal.Category = "File";
            buttonTool1.SharedPropsInternal.Caption = "ButtonTool1";
            buttonTool1.SharedPropsInternal.Category = "File";
            this.ultraToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            fileMenu,
            editMenu,
            testMenu,
            viewMenu,
            targetMenu,
            optionsMenu,
            helpMenu,
            newButton,
            open_file,
            save_toolbar,
            saveAsToolbar,
            exitButton,
            cut,
            copy,
            paste,
            showStatusBar,
            runTest,
            deleteTest,
            loopSetupTest,
            addTarget,
            loadTarget,
            newFolderTest,
            registerTree,
            stop,
            showStaticViewParamsToolbarButton,
            showParamsButtonTool,
            qsprHelp,
            elberiaHelp,
            synchr,
            cyneniaCreateEditConfig,
            run,
            recentFilesMenu,
            stopTest,
            debugEditMenu,
            debugcut,
            debugcopy,
            debugpaste,
            testResultsEditMenu,
            testResultsCut,
            testResultsCopy,
            testResultsPaste,
            unloadTarget,
            deleteTarget,
            WindowsMenu,
            clearDebugWindows,
            clearTestResults,
            resetTestTreeIcons,
            resetAllButtonTool,
            clearStatusBar,
            abort,
            messageUI,
            simulation,
            tsmiAbout,
            toolsMenu,
            comparecftrees,
            submitBug,
            pause,
            resume,
            chartingToolStripMenuItem,
            cTS_DVTTreeToQSPRTreeConverterToolStripMenuItem,
            loopingToolStripMenuItem,
            parameterSettingToolStripMenuItem,
            testerConfigurationToolStripMenuItem,
            testResultsToolStripMenuItem,
            importingLinkingToolStripMenuItem,
            tutorialsToolStripMenuItem,
            properties2ToolStripMenuItem,
            addScripts,
            addRemoteTarget,
            login,
            customlink,
            dVTTest,
            resetTestFolderIconsSubMenu,
            debugMenu,
            deleteAllBreakpoints,
            enableAllBreakpoints,
            disableAllbreakpoints,
            findTestSetting,
            findRequest,
            treeEditModeLayout,
            testResultsLayout,
            QSPR2LayoutButton,
            customizeLayout,
            tslrestorecustomizedlayout,
            tslsaveascustomizedlayout,
            restoreFactoryDefaultLayout,
            debugLayout,
            saveTestAsButtonTool,
            buttonTool1});
            this.ultraToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager_ToolClick);
            // 
            // imageListMenu
            // 
            this.imageListMenu.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMenu.ImageStream")));
            this.imageListMenu.TransparentColor = System.Drawing.Color.Magenta;
            this.imageListMenu.Images.SetKeyName(0, "");
            this.imageListMenu.Images.SetKeyName(1, "");
            this.imageListMenu.Images.SetKeyName(2, "");
            this.imageListMenu.Images.SetKeyName(3, "");
            this.imageListMenu.Images.SetKeyName(4, "");
            this.imageListMenu.Images.SetKeyName(5, "");
            this.imageListMenu.Images.SetKeyName(6, "");
            this.imageListMenu.Images.SetKeyName(7, "");
            this.imageListMenu.Images.SetKeyName(8, "");
            this.imageListMenu.Images.SetKeyName(9, "");
            this.imageListMenu.Images.SetKeyName(10, "");
            this.imageListMenu.Images.SetKeyName(11, "");
            this.imageListMenu.Images.SetKeyName(12, "");
            this.imageListMenu.Images.SetKeyName(13, "");
            this.imageListMenu.Images.SetKeyName(14, "");
            this.imageListMenu.Images.SetKeyName(15, "Copy of LoginPerson.bmp");
            this.imageListMenu.Images.SetKeyName(16, "Key.bmp");
            this.imageListMenu.Images.SetKeyName(17, "customlink.ico");
            this.imageListMenu.Images.SetKeyName(18, "DVTRun.ico");
            this.imageListMenu.Images.SetKeyName(19, "Pause.bmp");
            this.imageListMenu.Images.SetKeyName(20, "Resume.bmp");
            // 
            // _QTM_Toolbars_Dock_Area_Left
            // 
            this._QTM_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._QTM_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._QTM_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._QTM_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._QTM_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 50);
            this._QTM_Toolbars_Dock_Area_Left.Name = "_QTM_Toolbars_Dock_Area_Left";
            this._QTM_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 494);
            this._QTM_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // _QTM_Toolbars_Dock_Area_Right
            // 
            this._QTM_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._QTM_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._QTM_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._QTM_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._QTM_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1011, 50);
            this._QTM_Toolbars_Dock_Area_Right.Name = "_QTM_Toolbars_Dock_Area_Right";
            this._QTM_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 494);
            this._QTM_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // _QTM_Toolbars_Dock_Area_Top
            // 
            this._QTM_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._QTM_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._QTM_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._QTM_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._QTM_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._QTM_Toolbars_Dock_Area_Top.Name = "_QTM_Toolbars_Dock_Area_Top";
            this._QTM_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1011, 50);
            this._QTM_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // _QTM_Toolbars_Dock_Area_Bottom
            // 
            this._QTM_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._QTM_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._QTM_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._QTM_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._QTM_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 544);
            this._QTM_Toolbars_Dock_Area_Bottom.Name = "_QTM_Toolbars_Dock_Area_Bottom";
            this._QTM_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1011, 0);
            this._QTM_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // ultraTabbedMdiManager1
            // 
            this.ultraTabbedMdiManager1.MdiParent = this;
            this.ultraTabbedMdiManager1.TabSettings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            this.ultraTabbedMdiManager1.TabSettings.HotTrack = Infragistics.Win.DefaultableBoolean.True;
            this.ultraTabbedMdiManager1.TabSettings.TabCloseAction = Infragistics.Win.UltraWinTabbedMdi.MdiTabCloseAction.None;
            this.ultraTabbedMdiManager1.ViewStyle = Infragistics.Win.UltraWinTabbedMdi.ViewStyle.Office2003;
            this.ultraTabbedMdiManager1.InitializeContextMenu += new Infragistics.Win.UltraWinTabbedMdi.MdiTabContextMenuEventHandler(this.ultraTabbedMdiManager1_InitializeContextMenu);
            this.ultraTabbedMdiManager1.TabClosing += new Infragistics.Win.UltraWinTabbedMdi.CancelableMdiTabEventHandler(this.ultraTabbedMdiManager1_TabClosing);
            // 
            // windowDockingArea2
            // 
            this.windowDockingArea2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea2.Location = new System.Drawing.Point(4, 4);
            this.windowDockingArea2.Name = "windowDockingArea2";
            this.windowDockingArea2.Owner = this.ultraDockManager1;
            this.windowDockingArea2.Size = new System.Drawing.Size(538, 367);
            this.windowDockingArea2.TabIndex = 0;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.TestResultsCollection);
            this.dockableWindow1.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.ultraDockManager1;
            this.dockableWindow1.Size = new System.Drawing.Size(914, 282);
            this.dockableWindow1.TabIndex = 85;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea1.Location = new System.Drawing.Point(4, 4);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.ultraDockManager1;
            this.windowDockingArea1.Size = new System.Drawing.Size(369, 302);
            this.windowDockingArea1.TabIndex = 0;
            // 
            // windowDockingArea4
            // 
            this.windowDockingArea4.Controls.Add(this.dockableWindow1);
            this.windowDockingArea4.Controls.Add(this.dockableWindow3);
            this.windowDockingArea4.Controls.Add(this.dockableWindow2);
            this.windowDockingArea4.Controls.Add(this.dockableWindow4);
            this.windowDockingArea4.Controls.Add(this.dockableWindow5);
            this.windowDockingArea4.Dock = System.Windows.Forms.DockStyle.Top;
            this.windowDockingArea4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea4.Location = new System.Drawing.Point(0, 50);
            this.windowDockingArea4.Name = "windowDockingArea4";
            this.windowDockingArea4.Owner = this.ultraDockManager1;
            this.windowDockingArea4.Size = new System.Drawing.Size(1011, 306);
            this.windowDockingArea4.TabIndex = 75;
            // 
            // windowDockingArea5
            // 
            this.windowDockingArea5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea5.Location = new System.Drawing.Point(4, 4);
            this.windowDockingArea5.Name = "windowDockingArea5";
            this.windowDockingArea5.Owner = this.ultraDockManager1;
            this.windowDockingArea5.Size = new System.Drawing.Size(384, 302);
            this.windowDockingArea5.TabIndex = 0;
            // 
            // windowDockingArea6
            // 
            this.windowDockingArea6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea6.Location = new System.Drawing.Point(4, 4);
            this.windowDockingArea6.Name = "windowDockingArea6";
            this.windowDockingArea6.Owner = this.ultraDockManager1;
            this.windowDockingArea6.Size = new System.Drawing.Size(384, 302);
            this.windowDockingArea6.TabIndex = 0;
            // 
            // windowDockingArea7
            // 
            this.windowDockingArea7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea7.Location = new System.Drawing.Point(4, 4);
            this.windowDockingArea7.Name = "windowDockingArea7";
            this.windowDockingArea7.Owner = this.ultraDockManager1;
            this.windowDockingArea7.Size = new System.Drawing.Size(384, 302);
            this.windowDockingArea7.TabIndex = 0;
            // 
            // helpProvider
            // 
            this.helpProvider.HelpNamespace = "C:\\Program Files (x86)\\Microsoft Visual Studio 10.0\\Common7\\IDE\\..\\help\\QSPR User" +
                "\'s Manual.pdf";
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 10000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // QTM
            // 
            this.ClientSize = new System.Drawing.Size(1011, 567);
            this.Controls.Add(this._QTMAutoHideControl);
            this.Controls.Add(this.windowDockingArea4);
            this.Controls.Add(this._QTMUnpinnedTabAreaTop);
            this.Controls.Add(this._QTMUnpinnedTabAreaBottom);
            this.Controls.Add(this._QTMUnpinnedTabAreaLeft);
            this.Controls.Add(this._QTMUnpinnedTabAreaRight);
            this.Controls.Add(this._QTM_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._QTM_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._QTM_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.ultraStatusBar1);
            this.Controls.Add(this._QTM_Toolbars_Dock_Area_Top);
            this.HelpButton = true;
            this.helpProvider.SetHelpKeyword(this, "");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TableOfContents);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "QTM";
            this.helpProvider.SetShowHelp(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QSPR";
            this.TopMost = true;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.QTM_Closing);
            this.Load += new System.EventHandler(this.QTM_Load);
            this.HandleCreated += new System.EventHandler(this.QTM_HandleCreated);
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).EndInit();
            this.dockableWindow5.ResumeLayout(false);
            this.dockableWindow3.ResumeLayout(false);
            this.dockableWindow2.ResumeLayout(false);
            this.dockableWindow4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraStatusBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabbedMdiManager1)).EndInit();
            this.dockableWindow1.ResumeLayout(false);
            this.windowDockingArea4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
