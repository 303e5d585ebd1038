using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// The panel's designer code (not in the first commit), in its plainest form: the test tree
    /// fills the panel; a docked pane on the right holds the tabs Registry, Properties,
    /// Parameters (tab 2, as the code selects it), Notes and Loops; the toolbars manager holds
    /// every tool and context menu the code names by key.
    /// </summary>
    public partial class TTDUltraTreeView
    {
        private static readonly string[] TestTreeTools =
        {
            "Run Test", "Run Test Now", "Stop Test", "New Folder", "Loop Setup", "Cut", "Copy", "Paste",
            "Delete Test", "Rename Test", "Toggle BreakPoint", "Toggle Logging", "Text View...",
            "Show Parameters", "Show Static View of Parameters", "Collapse All Tests", "Expand All Tests",
            "Clear All Comments", "Synchronize", "Import Test Tree", "Linked Tree", "Refresh", "Create Test Case",
            "Update Test Cases", "Revert Test Case", "Refresh Test Case", "Switch To Draft",
            "Manual Test Results", "DEBUG - Generate TestCase Data", "Save", "SaveAs"
        };

        private static readonly string[] TargetTools =
        {
            "Add CTS DLL", "Add SUITE DLL", "Add Script", "Add LabView VI", "Add Dot Net DLL",
            "Add Dot Net DLL(Exclusive)", "Add Target", "Sort", "Collapse All", "Expand All", "DLL Path(s)"
        };

        private static readonly string[] ContainerTools =
        {
            "Load", "UnLoad", "Rename", "Delete", "Open", "Open File Path", "Container Options"
        };

        private static readonly string[] RemoteTargetTools =
        {
            "Add CTS DLL", "Add Script", "Connect", "Disconnect", "Re Connect", "Delete Target", "Options..."
        };

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new ToolTip(this.components);
            this.imageListRegistryOffice2003Big = new ImageList(this.components);
            this.imageListRegistryOffice2003Small = new ImageList(this.components);
            this.imageListOffice2003Big = new ImageList(this.components);
            this.imageListOffice2003Small = new ImageList(this.components);
            // The tree's node images (BranchTreeDialog's list, its tree of the same tests): the pass and fail icons are 7 and 8.
            this.imageListOffice2003Small.ImageStream = (ImageListStreamer)new System.ComponentModel.ComponentResourceManager(typeof(TTDUltraTreeView)).GetObject("imageListOffice2003Small.ImageStream");
            this.imageListAttribute = new ImageList(this.components);
            // The attribute marks drawn left of a node (stop on error, must run, branch, ...): the
            // first commit has no .resx with their images, so each of the 19 is a blank image.
            for (int i = 0; i < 19; i++)
                this.imageListAttribute.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.ultraTreeTTDView = new UltraTree();
            this.ultraTreeRegistry = new UltraTree();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.propView = new TTDPropView();
            this.ttdParamView1 = new TTDParamView();
            this.ttdNotes = new TTDNotes();
            this.ttdLoopView1 = new TTDLoopView();
            this.ultraTabControl1 = new UltraTabControl();
            this.ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
            this.ultraTabPageControl1 = new UltraTabPageControl();
            this.ultraTabPageControl2 = new UltraTabPageControl();
            this.ultraTabPageControl3 = new UltraTabPageControl();
            this.ultraTabPageControl4 = new UltraTabPageControl();
            this.ultraTabPageControl5 = new UltraTabPageControl();
            this.ultraTabControl2 = new UltraTabControl();
            this.ultraTabSharedControlsPage2 = new UltraTabSharedControlsPage();
            this.ultraTabPageControl6 = new UltraTabPageControl();
            this.ultraDockManager1 = new UltraDockManager(this.components);
            this._TTDUltraTreeViewUnpinnedTabAreaLeft = new UnpinnedTabArea();
            this._TTDUltraTreeViewUnpinnedTabAreaRight = new UnpinnedTabArea();
            this._TTDUltraTreeViewUnpinnedTabAreaTop = new UnpinnedTabArea();
            this._TTDUltraTreeViewUnpinnedTabAreaBottom = new UnpinnedTabArea();
            this._TTDUltraTreeViewAutoHideControl = new AutoHideControl();
            this.windowDockingArea2 = new WindowDockingArea();
            this.windowDockingArea3 = new WindowDockingArea();
            this.dockableWindow1 = new DockableWindow();
            this.ultraToolbarsManager1 = new UltraToolbarsManager(this.components);
            this._TTDUltraTreeView_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
            this._TTDUltraTreeView_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
            this._TTDUltraTreeView_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
            this._TTDUltraTreeView_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)this.ultraDockManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ultraToolbarsManager1).BeginInit();
            this.SuspendLayout();
            //
            // test tree
            //
            this.ultraTreeTTDView.Name = "ultraTreeTTDView";
            this.ultraTreeTTDView.Dock = DockStyle.Fill;
            this.ultraTreeTTDView.AllowDrop = true;
            this.ultraTreeTTDView.HideSelection = false;
            this.ultraTreeTTDView.ImageList = this.imageListOffice2003Small;
            this.ultraTreeTTDView.AfterCheck += new AfterNodeChangedEventHandler(this.ultraTreeTTDView_AfterCheck);
            this.ultraTreeTTDView.AfterCollapse += new AfterNodeChangedEventHandler(this.ultraTreeTTDView_AfterCollapse);
            this.ultraTreeTTDView.AfterExpand += new AfterNodeChangedEventHandler(this.ultraTreeTTDView_AfterExpand);
            this.ultraTreeTTDView.AfterLabelEdit += new AfterNodeChangedEventHandler(this.ultraTreeTTDView_AfterLabelEdit);
            this.ultraTreeTTDView.AfterSelect += new AfterNodeSelectEventHandler(this.ultraTreeTTDView_AfterSelect);
            this.ultraTreeTTDView.BeforeCheck += new BeforeCheckEventHandler(this.ultraTreeTTDView_BeforeCheck);
            this.ultraTreeTTDView.BeforeLabelEdit += new BeforeNodeChangedEventHandler(this.ultraTreeTTDView_BeforeLabelEdit);
            this.ultraTreeTTDView.BeforeSelect += new BeforeNodeSelectEventHandler(this.ultraTreeTTDView_BeforeSelect);
            this.ultraTreeTTDView.DragDrop += new DragEventHandler(this.ultraTreeTTDView_DragDrop);
            this.ultraTreeTTDView.DragEnter += new DragEventHandler(this.ultraTreeTTDView_DragEnter);
            this.ultraTreeTTDView.DragOver += new DragEventHandler(this.ultraTreeTTDView_DragOver);
            this.ultraTreeTTDView.PreviewKeyDown += new PreviewKeyDownEventHandler(this.ultraTreeTTDView_PreviewKeyDown);
            this.panel1.Name = "panel1";
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Controls.Add(this.ultraTreeTTDView);
            //
            // registry tree and the tab pages
            //
            this.ultraTreeRegistry.Name = "ultraTreeRegistry";
            this.ultraTreeRegistry.Dock = DockStyle.Fill;
            this.ultraTreeRegistry.HideSelection = false;
            this.ultraTreeRegistry.Override.Sort = SortType.None;
            this.ultraTreeRegistry.AfterSelect += new AfterNodeSelectEventHandler(this.ultraTreeRegistry_AfterSelect);
            this.ultraTreeRegistry.AfterLabelEdit += new AfterNodeChangedEventHandler(this.ultraTreeRegistry_AfterLabelEdit);
            this.ultraTreeRegistry.SelectionDragStart += new System.EventHandler(this.ultraTreeRegistry_SelectionDragStart);
            this.ultraTabPageControl1.Controls.Add(this.ultraTreeRegistry);
            this.propView.Dock = DockStyle.Fill;
            this.ultraTabPageControl2.Controls.Add(this.propView);
            this.ttdParamView1.Dock = DockStyle.Fill;
            this.ultraTabPageControl4.Controls.Add(this.ttdParamView1);
            this.ttdNotes.Dock = DockStyle.Fill;
            this.ultraTabPageControl3.Controls.Add(this.ttdNotes);
            this.ttdLoopView1.Dock = DockStyle.Fill;
            this.ultraTabPageControl5.Controls.Add(this.ttdLoopView1);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.Dock = DockStyle.Fill;
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            AddTab(this.ultraTabControl1, "Registry", this.ultraTabPageControl1);
            AddTab(this.ultraTabControl1, "Properties", this.ultraTabPageControl2);
            AddTab(this.ultraTabControl1, PARAMETER_VIEW_NAME, this.ultraTabPageControl4);
            AddTab(this.ultraTabControl1, "Notes", this.ultraTabPageControl3);
            AddTab(this.ultraTabControl1, "Loops", this.ultraTabPageControl5);
            this.ultraTabControl1.SelectedTabChanged += new SelectedTabChangedEventHandler(this.ultraTabControl1_SelectedTabChanged);
            this.ultraTabControl2.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.panel2.Name = "panel2";
            this.panel2.Text = "Registry";
            this.panel2.Controls.Add(this.ultraTabControl1);
            //
            // docking: one pane docked right, holding the tabs
            //
            DockAreaPane rightArea = new DockAreaPane(DockedLocation.DockedRight);
            rightArea.Size = new System.Drawing.Size(420, 400);
            DockableControlPane tabsPane = new DockableControlPane(this.panel2);
            tabsPane.Text = "Registry";
            this.ultraDockManager1.DockAreas.Add(rightArea);
            rightArea.Panes.Add(tabsPane);
            this.ultraDockManager1.HostControl = this;
            //
            // tools, menus and the toolbar
            //
            this.ultraToolbarsManager1.DockWithinContainer = this;
            // "Linked Tree" is the group of the link commands.
            AddMenu("Linked Tree", new string[] { "Link Tree", "Unlink Tree", "Re-link Tree", "Update Link(s)" });
            AddMenu("Test Tree Menu", TestTreeTools);
            ShowTestCaseMenuCommands(false);
            AddMenu("Target Menu", TargetTools);
            AddMenu("Container Menu", ContainerTools);
            AddMenu("Dll Menu", ContainerTools);
            AddMenu("Remote Target", RemoteTargetTools);
            AddMenu("Registry Menu", new string[] { "Add Target", "Collapse All", "Expand All" });
            UltraToolbar toolbar = new UltraToolbar("Test Tree");
            foreach (string key in new string[] { "Run Test", "Run Test Now", "Stop Test", "New Folder", "Loop Setup", "Cut", "Copy", "Paste", "Delete Test" })
            {
                toolbar.NonInheritedTools.Add(new ButtonTool(key));
            }
            this.ultraToolbarsManager1.Toolbars.Add(toolbar);
            this.ultraToolbarsManager1.ToolClick += new ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            this._TTDUltraTreeView_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
            this._TTDUltraTreeView_Toolbars_Dock_Area_Top.Dock = DockStyle.Top;
            this._TTDUltraTreeView_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            //
            // TTDUltraTreeView
            //
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._TTDUltraTreeView_Toolbars_Dock_Area_Top);
            this.Name = "TTDUltraTreeView";
            this.Size = new System.Drawing.Size(900, 500);
            ((System.ComponentModel.ISupportInitialize)this.ultraDockManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ultraToolbarsManager1).EndInit();
            this.ultraToolbarsManager1.SetContextMenuUltra(this.ultraTreeTTDView, "Test Tree Menu");
            this.ResumeLayout(false);
        }

        private static void AddTab(UltraTabControl tabs, string key, UltraTabPageControl page)
        {
            UltraTab tab = new UltraTab(key, key);
            tabs.Tabs.Add(tab);
            tab.TabPage = page;
        }

        /// <summary>Adds the popup menu of that key, creating each tool it shows once in the manager.</summary>
        private void AddMenu(string key, string[] toolKeys)
        {
            PopupMenuTool menu = new PopupMenuTool(key);
            this.ultraToolbarsManager1.Tools.Add(menu);
            foreach (string toolKey in toolKeys)
            {
                if (!this.ultraToolbarsManager1.Tools.Exists(toolKey))
                {
                    this.ultraToolbarsManager1.Tools.Add(new ButtonTool(toolKey));
                }
                menu.Tools.Add(this.ultraToolbarsManager1.Tools[toolKey] is PopupMenuTool ? (ToolBase)new PopupMenuTool(toolKey) : new ButtonTool(toolKey));
            }
        }
    }
}
