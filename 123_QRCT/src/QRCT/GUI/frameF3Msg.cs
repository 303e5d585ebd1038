/*
 * Builds a page titled "F3 Message" that holds an F3 message logging page inside a tab control.
 * The constructor creates the logging page, makes the tab control its parent, adds it as a tab by
 * its window handle, and selects that tab. Two resize handlers keep the tab control the same size
 * as the page and repaint it after each size change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QCN;
using xoogler;
using xoogler.strings;
using Global;
using xoogler.protocols;
using Airborn;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for frameF3Msg.
	/// </summary>
	public class frameF3Msg : QRCT.GUI.genericPage
	{
		private System.ComponentModel.IContainer components;
		private AxXtremeSuiteControls.AxTabControl tabControl;

        /// <summary>
        /// Position index passed to InsertItem for the logging tab.
        /// </summary>
        int f3PageNum = 1;

		public frameF3Msg()
		{
			InitializeComponent();
            this.Title = "F3 Message";
			
			// Create instance of F3 message logging page
			pageQMSF3MessageLogging page = new pageQMSF3MessageLogging();
			// Parent is set before Handle is read below, so the window handle given to the tab
			// control belongs to a child of the tab control.
			page.Parent = this.tabControl;

			// Insert F3 message logging page in TabControl
			XtremeSuiteControls.TabControlItem item = this.tabControl.InsertItem(this.f3PageNum, "F3 Message Logging", page.Handle.ToInt32(), 0);
            // Selecting the new tab makes the logging page visible when the page first shows.
            item.Selected = true;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
      
		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frameF3Msg));
            this.tabControl = new AxXtremeSuiteControls.AxTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("tabControl.OcxState")));
            this.tabControl.Size = new System.Drawing.Size(600, 272);
            this.tabControl.TabIndex = 1;
            this.tabControl.SizeChanged += new System.EventHandler(this.tabControl_SizeChanged);
            // 
            // frameF3Msg
            // 
            this.Controls.Add(this.tabControl);
            this.Name = "frameF3Msg";
            this.Size = new System.Drawing.Size(600, 560);
            this.Resize += new System.EventHandler(this.frameF3Msg_Resize);
            this.Controls.SetChildIndex(this.tabControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private void frameF3Msg_Resize(object sender, System.EventArgs e)
		{				
			// Overrides the designer size of 600x272, so the tab control fills the whole page.
			this.tabControl.Width = this.Width;
			this.tabControl.Height = this.Height;
		}

		private void tabControl_SizeChanged(object sender, System.EventArgs e)
		{
            // Repaints the tab control after each size change.
            this.tabControl.Refresh();			
		}
	}
}
