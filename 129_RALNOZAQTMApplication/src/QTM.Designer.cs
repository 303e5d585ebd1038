namespace RALNOZA.QTMApplication
{
    // The controls InitializeComponent (QTM.InitializeComponent.cs) creates; the first commit holds no declaration of them.
    public partial class QTM
    {
        private System.ComponentModel.IContainer components;
        private RALNOZA.QTMApplication.PropertiesWindow PropertiesWindowCollection;
        private RALNOZA.QTMApplication.DebugWinColl DebugWindowCollection;
        private RALNOZA.QTMApplication.UserWindowColl UserWindowCollection;
        private RALNOZA.QTMApplication.TestTreeWindow TestTreeWindowCollection;
        private RALNOZA.QTMApplication.TestResultsColl TestResultsCollection;
        private Infragistics.Win.UltraWinDock.UltraDockManager ultraDockManager1;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _QTMUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _QTMUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _QTMUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _QTMUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.AutoHideControl _QTMAutoHideControl;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow5;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow4;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar ultraStatusBar1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager;
        private System.Windows.Forms.ImageList imageListMenu;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _QTM_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _QTM_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _QTM_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _QTM_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager ultraTabbedMdiManager1;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea4;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea5;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea6;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea7;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
