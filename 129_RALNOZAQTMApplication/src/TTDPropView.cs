/*
 * Shows the properties of the selected test in a docked PropertyGrid and forwards each value edit
 * to a single delegate set by the owner. Setting CurrentNode binds the grid, then applies the
 * security rules that make it read-only or disabled. For folders it may swap in a linked-folder
 * wrapper and expand the loop condition entry. Property-update test messages refresh the grid, and
 * focus changes are reported to HelpUtility.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using RALNOZA.QTMInterface;
using RALNOZA.QsprTestObjects.Tests;
using RALNOZA.QsprTestObjects.Tests.Base;
using RALNOZA.QsprTestObjects.Parameters;
using RALNOZA.QTMApplication.Utilities;
using RALNOZA.QTMSecurity;


namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Summary description for TTDPropView.
    /// </summary>
    public class TTDPropView : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.PropertyGrid gridTTDProp;
        private System.ComponentModel.Container components;

        protected OnPropChangedDelegate propChangedDel;

        public TTDPropView()
        {
            InitializeComponent();
            // Focus changes are published through HelpUtility.CurrentFocusedControl: PropertyView
            // while focused, None after leaving.
            this.GotFocus += new EventHandler(TTDPropView_GotFocus);
            this.LostFocus += new EventHandler(TTDPropView_LostFocus);
        }

        private void TTDPropView_LostFocus(object sender, EventArgs e)
        {
            HelpUtility.CurrentFocusedControl = HelpUtility.FocusedControl.None;
        }

        private void TTDPropView_GotFocus(object sender, EventArgs e)
        {
            HelpUtility.CurrentFocusedControl = HelpUtility.FocusedControl.PropertyView;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
					components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
			this.gridTTDProp = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// gridTTDProp
			// 
			this.gridTTDProp.BackColor = System.Drawing.SystemColors.ControlLight;
			this.gridTTDProp.CommandsBackColor = System.Drawing.SystemColors.ControlLight;
			this.gridTTDProp.CommandsVisibleIfAvailable = true;
			this.gridTTDProp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridTTDProp.HelpBackColor = System.Drawing.SystemColors.ControlLight;
			this.gridTTDProp.LargeButtons = false;
			this.gridTTDProp.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.gridTTDProp.Location = new System.Drawing.Point(0, 0);
			this.gridTTDProp.Name = "gridTTDProp";
			this.gridTTDProp.Size = new System.Drawing.Size(352, 504);
			this.gridTTDProp.TabIndex = 0;
			this.gridTTDProp.Text = "propertyGrid1";
			this.gridTTDProp.ViewBackColor = System.Drawing.SystemColors.Window;
			this.gridTTDProp.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.gridTTDProp.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.gridTTDPropChanged);
			// 
			// TTDPropView
			// 
			this.Controls.Add(this.gridTTDProp);
			this.Name = "TTDPropView";
			this.Size = new System.Drawing.Size(352, 504);
			this.Load += new System.EventHandler(this.TTDPropView_Load);
			this.ResumeLayout(false);

        }

        private void TTDPropView_Load(object sender, System.EventArgs e)
        {
        
        }

        /// <summary>
        /// Write-only and holds one delegate; setting it again replaces the previous one rather
        /// than adding to it.
        /// </summary>
        public OnPropChangedDelegate PropertyChangedDel
        {
            set { propChangedDel = value; }
        }

        private void gridTTDPropChanged(object s, PropertyValueChangedEventArgs e)
        {
            string lblName = e.ChangedItem.Label;
         
            // Nothing is forwarded until the owner has set PropertyChangedDel.
            if (propChangedDel != null) propChangedDel(e);

        }

        public BaseTest CurrentNode
        {
            set
            {
                // Re-enabled on every set so that a disable from an earlier node or from
                // EnableControls does not carry over. The value must not be null, since its
                // Properties is read below.
                gridTTDProp.Enabled = true;

                //not critical, but lock this for client software
                if (QSecurity.LockedQGroup)
                    TypeDescriptor.AddAttributes(value.Properties, new Attribute[] { new ReadOnlyAttribute(true) });

                // The ReadOnly attribute is added before this binding so the grid picks it up when
                // it builds its rows.
                gridTTDProp.SelectedObject = value.Properties;
                

                //readonly support, check for engineer, and tech mode
                if (!QSecurity.IsEngineer && !QSecurity.IsTechnician)
                    gridTTDProp.Enabled = false;

                //special case-set read only for linked folders if link node is set to true
                if (value is FolderTest)
                {
                    // A link root that is not itself a link node shows a LinkedFolderPropView
                    // built from the folder instead of its own properties. A link root that is a
                    // link node stays bound but disabled. Folders that are not link roots keep the
                    // normal binding.
                    FolderTest node = (FolderTest)value;
                    if (node.FolderProperties.LinkRoot)
                    {
                        if (!node.Properties.LinkNode)
                        {
                            LinkedFolderPropView newV = new LinkedFolderPropView(node);
                            gridTTDProp.SelectedObject = newV;
                        }
                        else
                            gridTTDProp.Enabled = false;
                    }

                    //customize property grid to show current loop condition for loops
                    ExpandItem("Loop Details", "CurrentLoopCondition");

                }
            }


        }

        public void OnMsgFromTest(TestMsgType msgType, string strTestFullPath, TestResult Result)
        {
            switch (msgType)
            {
                
                case TestMsgType.TM_STATUS_UPDATE:
                    break;
                case TestMsgType.TM_PROPERTY_UPDATE:
                    // Re-reads every shown value from the bound object; status updates and other
                    // message kinds leave the grid unchanged.
                    gridTTDProp.Refresh();
                    break;
            }
        }

     
        /// <summary>
        /// Expands the property grid child item, given category 
        /// </summary>
        /// <param name="CategoryLabel">The category of where the property child belongs</param>
        /// <param name="childLabel">The label of the child item to be expanded</param>
        private void ExpandItem(string CategoryLabel, string childLabel)
        {
            // The item tree is reached through the selected item, climbing parents until the root,
            // and then the top-level categories are searched.
            GridItem g = gridTTDProp.SelectedGridItem;

            while (g.GridItemType != GridItemType.Root)
                g = g.Parent; //we need the ROOT grid item

            foreach (GridItem item in g.GridItems)
            { 
                //expand the given category first
                if (item.Label == CategoryLabel)
                {
                    // Labels are compared exactly, and only the first matching child in a matching
                    // category is expanded. A missing category or child leaves the grid as it was.
                    foreach (GridItem item2 in item.GridItems)
                    {
                        //expand the given child label now
                        if (item2.Label == childLabel)
                        {
                            item2.Expanded = true;
                            break;
                        }
                    }
                    
                }
            }

        }
        #region new


        public void EnableControls(bool enable) 
        {
            // Overrides the state set by CurrentNode until the next node is assigned, which
            // re-enables the grid.
            gridTTDProp.Enabled = enable;

        }

        #endregion new
    }
}
