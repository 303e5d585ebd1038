/*
 * Hosts several genericTestApi controls as panes of an Xtreme docking-pane ActiveX control. Each
 * pane's numeric id encodes which side list holds its control and at what index. CreatePanes
 * builds the starting layout, and when a pane is attached, DockingManager_AttachPaneEvent decodes
 * that id to hand back the control's window handle and title. Layouts can be saved and restored as
 * strings, the basicView pane can be shown on its own, and CheckAPIsPane recreates panes that are
 * missing. The side lists and basicView must be filled before CreatePanes runs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
	public class genericPage : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Side lists for the layout; every element is cast to genericTestApi, and a control's
		/// position in its list fixes its pane id (left 1–99, right 101–199, top 201–299, bottom
		/// 301–399).
		/// </summary>
		protected ArrayList leftCtls = new ArrayList();
		protected ArrayList rightCtls = new ArrayList();
		protected ArrayList bottomCtls = new ArrayList();
		protected ArrayList topCtls = new ArrayList();
		/// <summary>
		/// Pane id of the basicView pane, kept apart from the 1–399 range used by the side lists.
		/// </summary>
		private int ID_ONEPAGE_PANE_NUM = 1000;

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private String title;
		public string defaultLayoutString;
		/// <summary>
		/// Control shown alone in the pane with id ID_ONEPAGE_PANE_NUM; most pane methods do
		/// nothing while it is null.
		/// </summary>
		protected genericTestApi basicView;
		private AxXtremeDockingPane.AxDockingPane DockingManager;

		public genericPage()
		{
			InitializeComponent();
		}

		public string Title
		{
			get 
			{ 
				return title;
			}
			set
			{
				title = value;
			}
		}
		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates the docking control and restores its ActiveX state from the resources, then
		/// hooks the attach event that supplies pane contents.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(genericPage));
			this.DockingManager = new AxXtremeDockingPane.AxDockingPane();
			((System.ComponentModel.ISupportInitialize)(this.DockingManager)).BeginInit();
			this.SuspendLayout();
			// 
			// DockingManager
			// 
			this.DockingManager.Enabled = true;
			this.DockingManager.Location = new System.Drawing.Point(120, 64);
			this.DockingManager.Name = "DockingManager";
			this.DockingManager.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DockingManager.OcxState")));
			this.DockingManager.Size = new System.Drawing.Size(24, 24);
			this.DockingManager.TabIndex = 0;
			this.DockingManager.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.DockingManager_AttachPaneEvent);
			// 
			// genericPage
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.DockingManager);
			this.Name = "genericPage";
			this.Size = new System.Drawing.Size(264, 140);
			((System.ComponentModel.ISupportInitialize)(this.DockingManager)).EndInit();
			this.ResumeLayout(false);

		}
		
		/// <summary>
		/// Close all sub APIs of this page.
		/// </summary>
		public virtual void Close()
		{
			// Closes basicView first, then every control of the left, right, top and bottom lists
			// in that order.
			if(basicView != null)
				basicView.Close();
			int i=0;
			for(i = 0; i < leftCtls.Count; i++)
			{
				((genericTestApi)leftCtls[i]).Close();
			}
			for(i = 0; i < rightCtls.Count; i++)
			{
				((genericTestApi)rightCtls[i]).Close();
			}
			for(i = 0; i < topCtls.Count; i++)
			{
				((genericTestApi)topCtls[i]).Close();
			}
			for(i = 0; i < bottomCtls.Count; i++)
			{
				((genericTestApi)bottomCtls[i]).Close();
			}
		}

		/// <summary>
		/// Serializes the current pane arrangement so that setLayoutString or LoadMultiPaneView can
		/// restore it later.
		/// </summary>
		public virtual string getLayoutString()
		{
			return DockingManager.SaveStateToString();
		}

		/// <summary>
		/// Set layout data of all the controls on this page
		/// </summary>
		public virtual void setLayoutString(string lo)
		{
			// An empty string leaves the current layout unchanged; otherwise every pane is closed
			// before the saved state is loaded, so that no old panes remain.
			if(lo.Length > 0)
			{
				DockingManager.CloseAll();
				DockingManager.LoadStateFromString(lo);
				DockingManager.RedrawPanes();
				DockingManager.Refresh();
			}
		}

		/// <summary>
		/// Raised when a pane needs its contents; the pane id is decoded back to a list and an
		/// index. For example, id 203 gives topCtls[2]. Ids 100, 200 and 300 match no branch, so
		/// such a pane gets no handle.
		/// </summary>
		protected void DockingManager_AttachPaneEvent(object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e)
		{
			int id = e.item.Id;
			if(id == ID_ONEPAGE_PANE_NUM)
			{
				e.item.Handle = basicView.Handle.ToInt32();
				return;
			}
			if(id<100 && id >0)
			{
				e.item.Handle = ((genericTestApi)leftCtls[id-1]).Handle.ToInt32();
				e.item.Title = ((genericTestApi)leftCtls[id-1]).testApiTitle;
			}
			if(id>100 && id <200)
			{
				e.item.Handle = ((genericTestApi)rightCtls[id-101]).Handle.ToInt32();
				e.item.Title = ((genericTestApi)rightCtls[id-101]).testApiTitle;
			}
			if(id>200 && id <300)
			{
				e.item.Handle = ((genericTestApi)topCtls[id-201]).Handle.ToInt32();
				e.item.Title = ((genericTestApi)topCtls[id-201]).testApiTitle;
			}
			if(id>300 && id <400)
			{
				e.item.Handle = ((genericTestApi)bottomCtls[id-301]).Handle.ToInt32();
				e.item.Title = ((genericTestApi)bottomCtls[id-301]).testApiTitle;
			}
		}

		protected void CreatePanes()
		{
			if(basicView != null)
			{
				// The basicView pane is created and closed at once, so it is registered under its
				// id but stays hidden until LoadBasicView selects it.
				XtremeDockingPane.Pane ctl = DockingManager.CreatePane(ID_ONEPAGE_PANE_NUM, basicView.Width, basicView.Height, XtremeDockingPane.DockingDirection.DockTopOf, null);
				ctl.Options = XtremeDockingPane.PaneOptions.PaneNoCloseable | XtremeDockingPane.PaneOptions.PaneNoCaption;
				ctl.Close();
			}
			CreateMultiPanes();

			// These options are set after all panes are created, followed by a refresh so the new
			// layout is drawn.
			DockingManager.Options.ShowCaptionMaximizeButton = true;
			DockingManager.Options.HideGroupOnButtonClick = true;
			DockingManager.Options.HideClient = true;
			DockingManager.Refresh();
		}

		public void LoadBasicView()
		{
			if(basicView != null)
			{
				// Closes every pane, then shows only the basicView pane, creating it if FindPane
				// cannot locate it.
				DockingManager.CloseAll();
				XtremeDockingPane.Pane test = DockingManager.FindPane(ID_ONEPAGE_PANE_NUM);
				if(test != null)
				{
					test.Selected = true;
				}
				else
				{
					MessageBox.Show("Create new pane for basicView.");
					XtremeDockingPane.Pane ctl = DockingManager.CreatePane(ID_ONEPAGE_PANE_NUM, basicView.Width, basicView.Height, XtremeDockingPane.DockingDirection.DockTopOf, null);
					ctl.Options = XtremeDockingPane.PaneOptions.PaneNoCloseable | XtremeDockingPane.PaneOptions.PaneNoCaption;
				}
				DockingManager.Refresh();
			}
		}

		public virtual void LoadMultiPaneView(string layoutString)
		{
			if(basicView != null)
			{
				DockingManager.CloseAll();
				// Unlike setLayoutString, this runs only when basicView is set and does not skip
				// an empty layout string.
				DockingManager.LoadStateFromString(layoutString);
			}
		}

		private void CreateMultiPanes()
		{
			XtremeDockingPane.Pane ctl = null;
			XtremeDockingPane.Pane newPane = null;
			int controlCnt = 0;
			int idx;

			/* Left */
			controlCnt = 0;
			// The first left control docks to the left of the frame; each later one docks below
			// the previous pane and is attached to it, forming one chain. The right and bottom
			// lists follow the same pattern.
			for(idx = 0; idx < leftCtls.Count; idx++)
			{
				genericTestApi testApi = (genericTestApi)leftCtls[idx];
				if(idx==0)
				{
					ctl = DockingManager.CreatePane(idx+1, testApi.Width, testApi.Height, XtremeDockingPane.DockingDirection.DockLeftOf, null);
					newPane = ctl;
				}
				else
				{
					ctl = DockingManager.CreatePane(idx+1, testApi.Width, testApi.Height, XtremeDockingPane.DockingDirection.DockBottomOf, newPane);
					ctl.AttachTo(newPane);
					newPane = ctl;
				}
				ctl.Title = testApi.testApiTitle;
				ctl.Options = XtremeDockingPane.PaneOptions.PaneNoCloseable;
			}

			/* Right */
			controlCnt = controlCnt+idx;
			newPane = null;
			for(idx = 0; idx < rightCtls.Count; idx++)
			{
				genericTestApi testApi = (genericTestApi)rightCtls[idx];
				if(idx==0)
				{
					ctl = DockingManager.CreatePane(idx+101, testApi.Width, testApi.Height, XtremeDockingPane.DockingDirection.DockRightOf, null);
					newPane = ctl;
				}
				else
				{
					ctl = DockingManager.CreatePane(idx+101, testApi.Width, testApi.Height, XtremeDockingPane.DockingDirection.DockBottomOf, newPane);
					ctl.AttachTo(newPane);
					newPane = ctl;
				}
				ctl.Title = testApi.testApiTitle;
				ctl.Options = XtremeDockingPane.PaneOptions.PaneNoCloseable;
			}

			/* Top */
			newPane = null;
			controlCnt = controlCnt+idx;
			// newPane is never assigned in this loop and stays null, so AttachTo is skipped and
			// each top pane docks on its own at the top of the frame.
			for(idx = 0; idx < topCtls.Count; idx++)
			{
				genericTestApi testApi = (genericTestApi)topCtls[idx];
				ctl = DockingManager.CreatePane(idx+201, testApi.Width, testApi.Height, XtremeDockingPane.DockingDirection.DockTopOf, newPane);
				if(newPane != null)
					ctl.AttachTo(newPane);
				ctl.Title = testApi.testApiTitle;
				ctl.Options = XtremeDockingPane.PaneOptions.PaneNoCloseable;
			}

			/* Bottom */
			controlCnt = controlCnt+idx;
			newPane = null;
			for(idx = 0; idx < bottomCtls.Count; idx++)
			{
				genericTestApi testApi = (genericTestApi)bottomCtls[idx];
				if(idx==0)
				{
					ctl = DockingManager.CreatePane(idx+301, testApi.Width, testApi.Height, XtremeDockingPane.DockingDirection.DockBottomOf, null);
					newPane = ctl;
				}
				else
				{
					ctl = DockingManager.CreatePane(idx+301, testApi.Width, testApi.Height, XtremeDockingPane.DockingDirection.DockTopOf, newPane);
					ctl.AttachTo(newPane);
					newPane = ctl;
				}
				ctl.Title = testApi.testApiTitle;
				ctl.Options = XtremeDockingPane.PaneOptions.PaneNoCloseable;
			}

			controlCnt = controlCnt+idx;
			// With exactly one side pane in total, that pane's options are replaced by
			// PaneNoCaption alone. For example, one left control and three empty lists give
			// controlCnt 1.
			if(controlCnt == 1 && ctl != null)
				ctl.Options = XtremeDockingPane.PaneOptions.PaneNoCaption;
		}

		/// <summary>
		/// Looks up each expected pane id and recreates any that are missing, docked to its side of
		/// the frame without chaining. The last pane created is then selected.
		/// </summary>
		public void CheckAPIsPane()
		{
			XtremeDockingPane.Pane ctl = null;
			int idx;
			genericTestApi testApi;
			for(idx = 0; idx < leftCtls.Count; idx++)
			{
				if(DockingManager.FindPane(idx+1) == null)
				{
					testApi = (genericTestApi)leftCtls[idx];
					ctl = DockingManager.CreatePane(idx+1, testApi.Width, testApi.Height, XtremeDockingPane.DockingDirection.DockLeftOf, null);
					ctl.Title = testApi.testApiTitle;
					ctl.Options = XtremeDockingPane.PaneOptions.PaneNoCloseable;
				}
			}
			for(idx = 0; idx < rightCtls.Count; idx++)
			{
				if(DockingManager.FindPane(idx+101) == null)
				{
					testApi = (genericTestApi)rightCtls[idx];
					ctl = DockingManager.CreatePane(idx+101, testApi.Width, testApi.Height, XtremeDockingPane.DockingDirection.DockRightOf, null);
					ctl.Title = testApi.testApiTitle;
					ctl.Options = XtremeDockingPane.PaneOptions.PaneNoCloseable;
				}
			}

			for(idx = 0; idx < topCtls.Count; idx++)
			{
				if(DockingManager.FindPane(idx+201) == null)
				{
					testApi = (genericTestApi)topCtls[idx];
					ctl = DockingManager.CreatePane(idx+201, testApi.Width, testApi.Height, XtremeDockingPane.DockingDirection.DockTopOf, null);
					ctl.Title = testApi.testApiTitle;
					ctl.Options = XtremeDockingPane.PaneOptions.PaneNoCloseable;
				}
			}
			for(idx = 0; idx < bottomCtls.Count; idx++)
			{
				if(DockingManager.FindPane(idx+301) == null)
				{
					testApi = (genericTestApi)bottomCtls[idx];
					ctl = DockingManager.CreatePane(idx+301, testApi.Width, testApi.Height, XtremeDockingPane.DockingDirection.DockBottomOf, null);
					ctl.Title = testApi.testApiTitle;
					ctl.Options = XtremeDockingPane.PaneOptions.PaneNoCloseable;
				}
			}
			if(ctl != null)
				ctl.Selected = true;
		}
	}
}
