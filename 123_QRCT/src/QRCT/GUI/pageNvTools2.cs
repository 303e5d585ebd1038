using System.Windows.Forms;
using System.ComponentModel;

namespace QRCT.GUI
{
	/// <summary>
	/// Tab page hosting the NV tool pages.
	/// </summary>
	public class pageNvTools2 : genericTestApi
	{
		private System.ComponentModel.IContainer components;
		private AxXtremeSuiteControls.AxTabControl tabControl;
		/// <summary>
		/// Tab positions for the three pages; each value is the index passed to InsertItem, so they
		/// must stay distinct and in display order starting at zero.
		/// </summary>
		private int NVToolActionEnum = 0;
		private int DiffQcnPageNum = 1;
		private int DiffQcnV2PageNum = 2;

		public pageNvTools2()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			testApiTitle = "NV Tools";

			// Create a new tab control 
			pageNvToolAction pageNvToolAction = new pageNvToolAction();
			pageDiffQcns pageDiffQcns = new pageDiffQcns();
			pageDiffQcnsV2 pageDiffQcnsV2 = new pageDiffQcnsV2();

			// Each page is parented to the tab control before its handle is read below, so the tab
			// item binds to a window that already lives under the control.
			pageNvToolAction.Parent = tabControl;
			pageDiffQcns.Parent = tabControl;
			pageDiffQcnsV2.Parent = tabControl;
			
			// The page's window handle is passed as the item's child handle, letting the tab
			// control show and hide that page as the tab changes.
			XtremeSuiteControls.TabControlItem enumItem = tabControl.InsertItem((int)NVToolActionEnum, pageNvToolAction.testApiTitle, (int)pageNvToolAction.Handle, 0);
			tabControl.InsertItem((int)DiffQcnPageNum, pageDiffQcns.testApiTitle, (int)pageDiffQcns.Handle, 0);
			tabControl.InsertItem((int)DiffQcnV2PageNum, pageDiffQcnsV2.testApiTitle, (int)pageDiffQcnsV2.Handle, 0);
			// Only the first item is kept so the action page can be selected once all three tabs
			// exist.
			enumItem.Selected = true;
		}

		/// <summary> 
		/// Clean up any resources being used.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pageNvTools2));
			this.tabControl = new AxXtremeSuiteControls.AxTabControl();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Location = new System.Drawing.Point(8, 8);
			this.tabControl.Name = "tabControl";
			this.tabControl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("tabControl.OcxState")));
			this.tabControl.Size = new System.Drawing.Size(740, 700);
			this.tabControl.TabIndex = 1;
			// 
			// pageNvTools2
			// 
			this.Controls.Add(this.tabControl);
			this.Name = "pageNvTools2";
			this.Size = new System.Drawing.Size(689, 649);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
	
}
