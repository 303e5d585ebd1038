/*
 * Shows the details of one selected test in a docked user control: a header label with the test's
 * name and a single tab page holding two views stacked on top of each other. InitializeComponent
 * builds the layout and hosts an Infragistics dock manager on this control. The CurrentNode setter
 * picks which stacked view is in front, renames the tab and hands the test to the views.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RALNOZA.Data.QTM;
using RALNOZA.Data.QTM.DataBases;

namespace RALNOZA.QTMApplication
{
	/// <summary>
	/// This implements the Properties Window to show the information on a tree
	/// node
	/// </summary>
    public class PropertiesWindow : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Panel panelProperties;
        private System.Windows.Forms.TabControl tabPropControl;
        private System.Windows.Forms.TabPage tabPropTreeView;
        private Infragistics.Win.Misc.UltraLabel lblFullPath;
        private Infragistics.Win.UltraWinDock.UltraDockManager ultraDockManager1;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _PropertiesWindowUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _PropertiesWindowUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _PropertiesWindowUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _PropertiesWindowUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.AutoHideControl _PropertiesWindowAutoHideControl;
        /// <summary>
        /// Both views fill the same tab page, so only the one last brought to front is visible.
        /// </summary>
        private TTDLoopView ttdLoopView;
        private TTDParamView ttdParamView;
        /// <summary>
        /// Owns the dock manager (it is created with this container), so disposing it releases the
        /// dock manager too.
        /// </summary>
        private System.ComponentModel.IContainer components;
		/// <summary>
		/// Properties window constructor
		/// </summary>
		public PropertiesWindow()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			this.panelProperties = new System.Windows.Forms.Panel();
			this.tabPropControl = new System.Windows.Forms.TabControl();
			this.tabPropTreeView = new System.Windows.Forms.TabPage();
			this.ttdParamView = new TTDParamView();
			this.ttdLoopView = new TTDLoopView();
			this.lblFullPath = new Infragistics.Win.Misc.UltraLabel();
			this.ultraDockManager1 = new Infragistics.Win.UltraWinDock.UltraDockManager( this.components );
			this._PropertiesWindowUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._PropertiesWindowUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._PropertiesWindowUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._PropertiesWindowUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._PropertiesWindowAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
			this.panelProperties.SuspendLayout();
			this.tabPropControl.SuspendLayout();
			this.tabPropTreeView.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.ultraDockManager1 ) ).BeginInit();
			this.SuspendLayout();
			// 
			// panelProperties
			// 
			this.panelProperties.Controls.Add( this.tabPropControl );
			this.panelProperties.Controls.Add( this.lblFullPath );
			this.panelProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelProperties.DockPadding.All = 2;
			this.panelProperties.Location = new System.Drawing.Point( 2, 2 );
			this.panelProperties.Name = "panelProperties";
			this.panelProperties.Size = new System.Drawing.Size( 476, 530 );
			this.panelProperties.TabIndex = 0;
			// 
			// tabPropControl
			// 
			this.tabPropControl.Controls.Add( this.tabPropTreeView );
			this.tabPropControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPropControl.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.tabPropControl.Location = new System.Drawing.Point( 2, 24 );
			this.tabPropControl.Name = "tabPropControl";
			this.tabPropControl.SelectedIndex = 0;
			this.tabPropControl.Size = new System.Drawing.Size( 472, 504 );
			this.tabPropControl.TabIndex = 0;
			// 
			// tabPropTreeView
			// 
			this.tabPropTreeView.Controls.Add( this.ttdLoopView );
			this.tabPropTreeView.Controls.Add( this.ttdParamView );
			this.tabPropTreeView.Location = new System.Drawing.Point( 4, 22 );
			this.tabPropTreeView.Name = "tabPropTreeView";
			this.tabPropTreeView.Size = new System.Drawing.Size( 464, 478 );
			this.tabPropTreeView.TabIndex = 0;
			this.tabPropTreeView.Text = "Parameter View";
			// 
			// ttdParamView
			// 
			this.ttdParamView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ttdParamView.Location = new System.Drawing.Point( 0, 0 );
			this.ttdParamView.Name = "ttdParamView";
			this.ttdParamView.Size = new System.Drawing.Size( 464, 478 );
			this.ttdParamView.TabIndex = 1;
			// 
			// ttdLoopView
			// 
			this.ttdLoopView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ttdLoopView.Location = new System.Drawing.Point( 0, 0 );
			this.ttdLoopView.Name = "ttdLoopView";
			this.ttdLoopView.Size = new System.Drawing.Size( 464, 478 );
			this.ttdLoopView.TabIndex = 0;
			// 
			// lblFullPath
			// 
			appearance3.ForeColor = System.Drawing.Color.Black;
			appearance3.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance3.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.lblFullPath.Appearance = appearance3;
			this.lblFullPath.BackColor = System.Drawing.SystemColors.Control;
			this.lblFullPath.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFullPath.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			appearance4.FontData.BoldAsString = "True";
			appearance4.ForeColor = System.Drawing.Color.Crimson;
			this.lblFullPath.HotTrackAppearance = appearance4;
			this.lblFullPath.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.lblFullPath.Location = new System.Drawing.Point( 2, 2 );
			this.lblFullPath.Name = "lblFullPath";
			this.lblFullPath.Size = new System.Drawing.Size( 472, 22 );
			this.lblFullPath.TabIndex = 1;
			// 
			// ultraDockManager1
			// 
			this.ultraDockManager1.HostControl = this;
			// 
			// _PropertiesWindowUnpinnedTabAreaLeft
			// 
			this._PropertiesWindowUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this._PropertiesWindowUnpinnedTabAreaLeft.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this._PropertiesWindowUnpinnedTabAreaLeft.Location = new System.Drawing.Point( 2, 2 );
			this._PropertiesWindowUnpinnedTabAreaLeft.Name = "_PropertiesWindowUnpinnedTabAreaLeft";
			this._PropertiesWindowUnpinnedTabAreaLeft.Owner = this.ultraDockManager1;
			this._PropertiesWindowUnpinnedTabAreaLeft.Size = new System.Drawing.Size( 0, 530 );
			this._PropertiesWindowUnpinnedTabAreaLeft.TabIndex = 1;
			// 
			// _PropertiesWindowUnpinnedTabAreaRight
			// 
			this._PropertiesWindowUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
			this._PropertiesWindowUnpinnedTabAreaRight.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this._PropertiesWindowUnpinnedTabAreaRight.Location = new System.Drawing.Point( 478, 2 );
			this._PropertiesWindowUnpinnedTabAreaRight.Name = "_PropertiesWindowUnpinnedTabAreaRight";
			this._PropertiesWindowUnpinnedTabAreaRight.Owner = this.ultraDockManager1;
			this._PropertiesWindowUnpinnedTabAreaRight.Size = new System.Drawing.Size( 0, 530 );
			this._PropertiesWindowUnpinnedTabAreaRight.TabIndex = 2;
			// 
			// _PropertiesWindowUnpinnedTabAreaTop
			// 
			this._PropertiesWindowUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
			this._PropertiesWindowUnpinnedTabAreaTop.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this._PropertiesWindowUnpinnedTabAreaTop.Location = new System.Drawing.Point( 2, 2 );
			this._PropertiesWindowUnpinnedTabAreaTop.Name = "_PropertiesWindowUnpinnedTabAreaTop";
			this._PropertiesWindowUnpinnedTabAreaTop.Owner = this.ultraDockManager1;
			this._PropertiesWindowUnpinnedTabAreaTop.Size = new System.Drawing.Size( 476, 0 );
			this._PropertiesWindowUnpinnedTabAreaTop.TabIndex = 3;
			// 
			// _PropertiesWindowUnpinnedTabAreaBottom
			// 
			this._PropertiesWindowUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._PropertiesWindowUnpinnedTabAreaBottom.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this._PropertiesWindowUnpinnedTabAreaBottom.Location = new System.Drawing.Point( 2, 532 );
			this._PropertiesWindowUnpinnedTabAreaBottom.Name = "_PropertiesWindowUnpinnedTabAreaBottom";
			this._PropertiesWindowUnpinnedTabAreaBottom.Owner = this.ultraDockManager1;
			this._PropertiesWindowUnpinnedTabAreaBottom.Size = new System.Drawing.Size( 476, 0 );
			this._PropertiesWindowUnpinnedTabAreaBottom.TabIndex = 4;
			// 
			// _PropertiesWindowAutoHideControl
			// 
			this._PropertiesWindowAutoHideControl.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this._PropertiesWindowAutoHideControl.Location = new System.Drawing.Point( 0, 0 );
			this._PropertiesWindowAutoHideControl.Name = "_PropertiesWindowAutoHideControl";
			this._PropertiesWindowAutoHideControl.Owner = this.ultraDockManager1;
			this._PropertiesWindowAutoHideControl.TabIndex = 5;
			// 
			// PropertiesWindow
			// 
			this.Controls.Add( this.panelProperties );
			this.Controls.Add( this._PropertiesWindowAutoHideControl );
			this.Controls.Add( this._PropertiesWindowUnpinnedTabAreaTop );
			this.Controls.Add( this._PropertiesWindowUnpinnedTabAreaBottom );
			this.Controls.Add( this._PropertiesWindowUnpinnedTabAreaLeft );
			this.Controls.Add( this._PropertiesWindowUnpinnedTabAreaRight );
			this.DockPadding.All = 2;
			this.Name = "PropertiesWindow";
			this.Size = new System.Drawing.Size( 480, 534 );
			this.Load += new System.EventHandler( this.PropertiesWindow_Load );
			this.panelProperties.ResumeLayout( false );
			this.tabPropControl.ResumeLayout( false );
			this.tabPropTreeView.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.ultraDockManager1 ) ).EndInit();
			this.ResumeLayout( false );

		}
		#endregion

		/// <summary>
		/// Wired to Load, but the handler does nothing.
		/// </summary>
		private void PropertiesWindow_Load( object sender, System.EventArgs e )
		{
		}

		/// <summary>
		/// The Current Node in the Execution Light Dock Tree for Properties
		/// </summary>
		public BaseTest CurrentNode
		{
			set
			{	
			    // A null value throws here, before any view is touched.
			    lblFullPath.Text = value.Properties.TestName;
			    if( value is FolderTest )
			    {
			        tabPropTreeView.Text = "Scenario View";
			        // Bringing the loop view forward hides the parameter view beneath it in the
			        // same tab page.
			        ttdLoopView.BringToFront();
			        ttdLoopView.CurrentTest = value;			     
			        // Returns early, so the parameter view keeps whatever test it last showed.
			        return;
			    }
			    else
			    {
			        tabPropTreeView.Text = "Parameter View";
			        ttdParamView.BringToFront();
			        ttdParamView.Test = value;
			        ttdParamView.Parameters = value.Properties.Parameters;
			        ttdParamView.ReadOnly = true;
			        // The loop view gets the test in both branches, so it is current when a later
			        // folder test brings it forward.
			        ttdLoopView.CurrentTest = value;
			    }
			}
		}
	}
}
